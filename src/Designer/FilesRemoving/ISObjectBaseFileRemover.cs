using System;
using Quaretix.InShop.DatabaseLayer;
using Quaretix.InShop.BusinessLayer;
using Quaretix.InShop.Designer.SQLFS;
using Quaretix.InShop.BusinessLayer.FileRemoving;

namespace Quaretix.InShop.Designer.FilesRemoving
{
    /// <summary>
    /// Základní třída pro mazání obrázků souvisejících s XML ISObjectBase
    /// </summary>
    internal class ISObjectBaseFileRemover : IFileRemover
    {
        /// <summary>
        /// Databázové připojení
        /// </summary>
        protected DBEngine _dbEngine;

        /// <summary>
        /// Vytvoření instance třídy
        /// </summary>
        /// <param name="dbEngine">Databázové připojení</param>
        public ISObjectBaseFileRemover(DBEngine dbEngine)
        {
            _dbEngine = dbEngine;
        }

        #region IFileRemover Members

        /// <summary>
        /// Remove all picture files related to owner business object
        /// implements IFileRemover
        /// </summary>
        /// <param name="owner">Business object</param>
        /// <returns>Return true if files was removed</returns>
        public virtual bool RemoveFiles(BaseBusinessObject owner)
        {
            return RemoveFiles(owner, string.Empty);
        }

        /// <summary>
        /// Remove all picture files related to owner business object
        /// implements IFileRemover
        /// </summary>
        /// <param name="owner">Business object</param>
        /// <returns>Return true if files was removed</returns>
        public virtual async System.Threading.Tasks.Task<bool> RemoveFilesAsync(BaseBusinessObject owner, string Reason)
        {
            // Runs synchronously, so the returned task is already completed.
            return RemoveFiles(owner, Reason);
        }

        /// <summary>
        /// Remove all picture files related to owner business object
        /// implements IFileRemover
        /// </summary>
        /// <param name="owner">Business object</param>
        /// <param name="Reason">Reason to remove files</param>
        /// <returns>Return true if files was removed</returns>
        public virtual bool RemoveFiles(BaseBusinessObject owner, string Reason)
        {
            // A null owner, or one that is not an ISObjectBase, gives false without touching
            // storage.
            if (owner is ISObjectBase)
            {
                ISObjectBase isObject = owner as ISObjectBase;
                PictureInfo[] picInfos = isObject.GetPictureInfos();

                if ((picInfos != null) && (picInfos.Length > 0))
                {
                    SQLFileSystem sqlFileSystem = new SQLFileSystem(_dbEngine);

                    foreach (PictureInfo pInfo in picInfos)
                    {
                        // Entries without an ID are skipped instead of reaching the Guid
                        // constructor.
                        if (!string.IsNullOrEmpty(pInfo.PictureID))
                        {
                            if (CanRemoveFile(owner, pInfo))
                                RemoveFile(sqlFileSystem, pInfo);
                        }
                    }
                    // True means the owner listed pictures, not that any were deleted. Skipped or
                    // vetoed entries still count.
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Remove file described by pictureInfo
        /// </summary>
        /// <param name="sqlFileSystem">SQL filesystem</param>
        /// <param name="pInfo">Picture info</param>
        protected virtual void RemoveFile(SQLFileSystem sqlFileSystem, PictureInfo pInfo)
        {
            // PictureID must be GUID text. Otherwise the Guid constructor throws, the loop in
            // RemoveFiles stops, and later files stay.
            sqlFileSystem.DeleteFileImmediately(new Guid(pInfo.PictureID));
        }

        /// <summary>
        /// Hook for subclasses; the base class allows every file.
        /// </summary>
        protected virtual bool CanRemoveFile(BaseBusinessObject owner, PictureInfo pInfo)
        {
            return true;
        }

        #endregion
    }
}
