using System;
using Quaretix.InShop.DatabaseLayer;

namespace Quaretix.InShop.BusinessLayer
{
    /// <summary>
    /// Produkt (řádek tabulky Product)
    /// </summary>
    public class Product : ISObjectBase
    {
        /// <summary>
        /// Vytvoření instance
        /// </summary>
        /// <param name="dbEngine">Databáze</param>
        /// <param name="uniqueID">ID produktu</param>
        public Product(DBEngine dbEngine, Guid uniqueID) : base(dbEngine, uniqueID) { }

        /// <summary>
        /// ID obrázku produktu (vlastnost "Pictures")
        /// </summary>
        public string IDPicture
        {
            // Stored under "Pictures" in the picture dictionary, so it shows up in
            // GetPictureInfos.
            get { return GetPictureID("Pictures"); }
            set { SetPictureID("Pictures", value); }
        }

        /// <summary>
        /// ID náhledu produktu (vlastnost "Thumbs")
        /// </summary>
        public string IDThumbnail
        {
            get { return GetPictureID("Thumbs"); }
            set { SetPictureID("Thumbs", value); }
        }

        /// <summary>
        /// Zda má obrázek i jiný produkt
        /// </summary>
        public bool IsAmbiguousPictureID(string pictureID)
        {
            // Only the IDPicture column of Product is checked. A Level row or a thumbnail column
            // using the same file is not counted.
            return IsAmbiguousFileID("Product", "IDPicture", pictureID);
        }

        /// <summary>
        /// Zda má náhled i jiný produkt
        /// </summary>
        public bool IsAmbiguousThumbnailID(string thumbnailID)
        {
            // Only the IDThumbnail column of Product is checked.
            return IsAmbiguousFileID("Product", "IDThumbnail", thumbnailID);
        }
    }
}
