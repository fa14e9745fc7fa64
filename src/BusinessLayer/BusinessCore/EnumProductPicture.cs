namespace Quaretix.InShop.BusinessLayer.BusinessCore
{
    /// <summary>
    /// Druh obrázku produktu či úrovně
    /// </summary>
    public enum EnumProductPicture
    {
        /// <summary>
        /// Obrázek
        /// </summary>
        Picture,
        /// <summary>
        /// Náhled
        /// </summary>
        Thumbnail
    }
}
