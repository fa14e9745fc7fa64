/*
 * Deletes stored picture and thumbnail files for Level objects from the SQL file system, skipping
 * any file whose ID the level reports as ambiguous. Whole-object removal runs through the
 * inherited RemoveFiles loop over the object's picture infos, which asks the CanRemoveFile
 * override about each one. RemovePicture deletes a single ID after checking it against the given
 * picture kind. Both paths build a fresh SQLFileSystem on the shared database engine and delete
 * immediately.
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
    internal class LevelFileRemover : ISObjectBaseFileRemover, ILevelPictureRemover
    {
        /// <summary>
        /// Vytvoření instance
        /// </summary>
        /// <param name="dbEngine">Databáze</param>
        public LevelFileRemover(DBEngine dbEngine) : base(dbEngine) { }
        #region IFileRemover Members

        /// <summary>
        /// Remove all picture files related to owner business object
        /// implements IFileRemover
        /// </summary>
        /// <param name="owner">Business object</param>
        /// <returns>Return true if files was removed</returns>
        public override bool RemoveFiles(BaseBusinessObject owner)
        {
            // Dispatches to the two-argument override below, so the Level type check applies here
            // too.
            return RemoveFiles(owner, string.Empty);
        }

        /// <summary>
        /// Remove all picture files related to owner business object
        /// implements IFileRemover
        /// </summary>
        /// <param name="owner">Business object</param>
        /// <returns>Return true if files was removed</returns>
		public override bool RemoveFiles(BaseBusinessObject owner, string Reason)
		{
			// Non-Level owners are refused here even when they are ISObjectBase. For a Level, the
			// base returns true whenever there is at least one picture info, even if every file
			// was skipped.
			if (owner is Level) return base.RemoveFiles(owner, Reason);
			return false;
		}

        protected override bool CanRemoveFile(BaseBusinessObject owner, PictureInfo pInfo)
        {
            bool ret = true;

            // Only the PICTURES and THUMBS properties, in any letter case, are guarded. Files
            // under any other property are always removed. The test uses the level's current
            // IDPicture or IDThumbnail.
            if (pInfo.Property.ToUpper() == "PICTURES" ||
                pInfo.Property.ToUpper() == "THUMBS")
            {
                Level level = owner as Level;
                if (level != null)
                {
                    if (pInfo.Property.ToUpper() == "PICTURES")
                        ret = !level.IsAmbiguousPictureID(level.IDPicture);
                    else ret = !level.IsAmbiguousThumbnailID(level.IDThumbnail);
                }
            }
            return ret;
        }

        #endregion

        #region ILevelPictureRemover members

        private bool CanRemoveFile(Level level, string fileID, EnumProductPicture type)
        {
            // Starts false, so enum values other than Picture and Thumbnail delete nothing.
            bool ret = false;
            switch (type)
            {
                case EnumProductPicture.Picture:
                    ret = !level.IsAmbiguousPictureID(fileID);
                    break;
                case EnumProductPicture.Thumbnail:
                    ret = !level.IsAmbiguousThumbnailID(fileID);
                    break;
            }
            return ret;
        }

        public void RemovePicture(Level level, string fileID, EnumProductPicture type)
        {
            this.RemovePicture(level, fileID, type, string.Empty);
        }

        public void RemovePicture(Level level, string fileID, EnumProductPicture type, string Reason)
        {
            if (string.IsNullOrEmpty(fileID)) return;
            if (CanRemoveFile(level, fileID, type))
            {
                // Any failure, including a fileID that is not a valid Guid, is swallowed, so
                // callers get no signal that nothing was deleted.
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
