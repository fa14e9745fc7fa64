using System;
using Quaretix.InShop.DatabaseLayer;

namespace Quaretix.InShop.BusinessLayer
{
    /// <summary>
    /// Úroveň (řádek tabulky Level)
    /// </summary>
    public class Level : ISObjectBase
    {
        /// <summary>
        /// Vytvoření instance
        /// </summary>
        /// <param name="dbEngine">Databáze</param>
        /// <param name="uniqueID">ID úrovně</param>
        public Level(DBEngine dbEngine, Guid uniqueID) : base(dbEngine, uniqueID) { }

        /// <summary>
        /// ID obrázku úrovně (vlastnost "Pictures")
        /// </summary>
        public string IDPicture
        {
            // "Pictures" and "Thumbs" are the same keys Product uses, so a remover sees both kinds
            // in GetPictureInfos.
            get { return GetPictureID("Pictures"); }
            set { SetPictureID("Pictures", value); }
        }

        /// <summary>
        /// ID náhledu úrovně (vlastnost "Thumbs")
        /// </summary>
        public string IDThumbnail
        {
            get { return GetPictureID("Thumbs"); }
            set { SetPictureID("Thumbs", value); }
        }

        /// <summary>
        /// Zda má obrázek i jiná úroveň
        /// </summary>
        public bool IsAmbiguousPictureID(string pictureID)
        {
            // Only the IDPicture column of Level is checked. A file used as a thumbnail, or by a
            // Product row, does not count as shared.
            return IsAmbiguousFileID("Level", "IDPicture", pictureID);
        }

        /// <summary>
        /// Zda má náhled i jiná úroveň
        /// </summary>
        public bool IsAmbiguousThumbnailID(string thumbnailID)
        {
            // Only the IDThumbnail column of Level is checked, not IDPicture or the Product table.
            return IsAmbiguousFileID("Level", "IDThumbnail", thumbnailID);
        }
    }
}
