namespace Quaretix.InShop.BusinessLayer
{
    /// <summary>
    /// Obrázková vlastnost objektu a ID jejího souboru
    /// </summary>
    public class PictureInfo
    {
        /// <summary>
        /// Vytvoření instance
        /// </summary>
        /// <param name="property">Název vlastnosti</param>
        /// <param name="pictureID">ID souboru v SQL souborovém systému</param>
        public PictureInfo(string property, string pictureID)
        {
            // Both values are fixed after construction. PictureID may be null or empty, exactly as
            // stored on the object.
            Property = property;
            PictureID = pictureID;
        }

        /// <summary>
        /// Název vlastnosti
        /// </summary>
        public string Property { get; private set; }

        /// <summary>
        /// ID souboru v SQL souborovém systému
        /// </summary>
        public string PictureID { get; private set; }
    }
}
