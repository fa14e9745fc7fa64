using Quaretix.InShop.BusinessLayer.BusinessCore;

namespace Quaretix.InShop.BusinessLayer.FileRemoving
{
    /// <summary>
    /// Mazání jednoho obrázku produktu
    /// </summary>
    public interface IProductPictureRemover
    {
        /// <summary>
        /// Smazání obrázku či náhledu, který jiný produkt nepoužívá
        /// </summary>
        void RemovePicture(Product product, string fileID, EnumProductPicture type);
    }
}
