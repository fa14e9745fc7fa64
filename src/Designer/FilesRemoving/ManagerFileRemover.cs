/*
 * Hands out the file remover suited to a business object type, creating each remover on first
 * request and reusing it afterwards on the same database engine.
 */
using System;
using Quaretix.InShop.DatabaseLayer;
using Quaretix.InShop.BusinessLayer;
using Quaretix.InShop.BusinessLayer.FileRemoving;

namespace Quaretix.InShop.Designer.FilesRemoving
{
    public class ManagerFileRemover : IGetFileRemover
    {
        /// <summary>
        /// Each cache field is filled lazily by GetFileRemover and stays null until its type is
        /// first requested.
        /// </summary>
        private IFileRemover _productRemover;
        private IFileRemover _levelRemover;
        private IFileRemover _isRemover;
        private IFileRemover _urlFileRemover;

        private DBEngine _dbEngine;
        public ManagerFileRemover(DBEngine dbEngine)
        {
            _dbEngine = dbEngine;
        }

        #region IGetFileRemover Members

        /// <summary>
        /// Return approciate remover for type
        /// </summary>
        /// <param name="type">Business object type</param>
        /// <returns>If remover not found return null</returns>
        public IFileRemover GetFileRemover(Type type)
        {
            // Product and Level are matched by exact type and checked before the ISObjectBase
            // test, so they get their specialized removers. A subclass of Product or Level falls
            // through to the later tests instead.
            if (type == typeof(Product))
            {
                if (_productRemover == null)
                    _productRemover = new ProductFileRemover(_dbEngine);
                return _productRemover;
            }
            else if (type == typeof(Level))
            {
                if (_levelRemover == null)
                    _levelRemover = new LevelFileRemover(_dbEngine);
                return _levelRemover;
            }
            else if (type == typeof(ISObjectBase) || type.IsSubclassOf(typeof(ISObjectBase)))
            {
                if (_isRemover == null)
                    _isRemover = new ISObjectBaseFileRemover(_dbEngine);
                return _isRemover;
            }
			else if (type == typeof(URLReference))
			{
				if (_urlFileRemover == null)
					_urlFileRemover = new URLReferenceFileRemover(_dbEngine);
				return _urlFileRemover;
			}
            // Any other type yields null, so callers must handle a missing remover.
            return null;
        }

        #endregion
    }
}
