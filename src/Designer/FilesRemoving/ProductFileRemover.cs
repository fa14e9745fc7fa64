/*
 * Deletes stored picture and thumbnail files for Product objects from the SQL file system,
 * skipping files whose ID the product reports as ambiguous. Whole-object removal goes through the
 * inherited loop over picture infos, filtered by the CanRemoveFile override. RemovePicture deletes
 * a single file ID after checking it against the given picture kind.
 */
using System;
using Quaretix.InShop.Designer;
using Quaretix.InShop.DatabaseLayer;
using Quaretix.InShop.BusinessLayer;
using Quaretix.InShop.Designer.SQLFS;
using Quaretix.InShop.BusinessLayer.FileRemoving;
using Quaretix.InShop.BusinessLayer.BusinessCore;

namespace Quaretix.InShop.Designer.FilesRemoving
{
    /// <summary>
    /// Remover files for product
    /// </summary>
    internal class ProductFileRemover : ISObjectBaseFileRemover, IProductPictureRemover
    {
        /// <summary>
        /// Vytvoření instance
        /// </summary>
        /// <param name="dbEngine">Databáze</param>
        public ProductFileRemover(DBEngine dbEngine) : base(dbEngine) { }
        #region IFileRemover Members

        /// <summary>
        /// Remove all picture files related to owner business object
        /// implements IFileRemover
        /// </summary>
        /// <param name="owner">Business object</param>
        /// <returns>Return true if files was removed</returns>
        public override bool RemoveFiles(BaseBusinessObject owner)
        {
            // Only this one-argument overload checks for Product. The Reason overload and the
            // async method are inherited unchanged and accept any ISObjectBase.
            if (owner is Product) return base.RemoveFiles(owner);
            return false;
        }

        protected override bool CanRemoveFile(BaseBusinessObject owner, PictureInfo pInfo)
        {
            bool ret = true;
            
            // PICTURES and THUMBS, in any letter case, are guarded by the ambiguity check on the
            // product's IDPicture or IDThumbnail. Other properties always pass, and a non-Product
            // owner leaves ret true.
            if (pInfo.Property.ToUpper() == "PICTURES" ||
                pInfo.Property.ToUpper() == "THUMBS")
            {
                Product product = owner as Product;
                if (product != null)
                {
                    if (pInfo.Property.ToUpper() == "PICTURES")
                        ret = !product.IsAmbiguousPictureID(product.IDPicture);
                    else ret = !product.IsAmbiguousThumbnailID(product.IDThumbnail);
                }
            }
            return ret;
        }

        #endregion

        #region IProductPictureRemover members

        private bool CanRemoveFile(Product product, string fileID, EnumProductPicture type)
        {
            // Defaults to false, so any picture kind other than Picture or Thumbnail is never
            // deleted.
            bool ret = false;
            switch (type)
            {
                case EnumProductPicture.Picture:
                    ret = !product.IsAmbiguousPictureID(fileID);
                    break;
                case EnumProductPicture.Thumbnail:
                    ret = !product.IsAmbiguousThumbnailID(fileID);
                    break;
            }
            return ret;
        }

        public void RemovePicture(Product product, string fileID, EnumProductPicture type)
        {
            if (string.IsNullOrEmpty(fileID)) return;
            if (CanRemoveFile(product, fileID, type))
            {
                // Exceptions, such as a malformed Guid string or a failed delete, are discarded
                // without notice.
                try
                {
                    SQLFileSystem fs = new SQLFileSystem(_dbEngine);
                    fs.DeleteFileImmediately(new Guid(fileID));
                }
                catch (Exception) { }
            }
        }

        #endregion
    }
}
