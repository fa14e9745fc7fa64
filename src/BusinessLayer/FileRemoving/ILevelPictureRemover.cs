using Quaretix.InShop.BusinessLayer.BusinessCore;

namespace Quaretix.InShop.BusinessLayer.FileRemoving
{
    /// <summary>
    /// Mazání jednoho obrázku úrovně
    /// </summary>
    public interface ILevelPictureRemover
    {
        /// <summary>
        /// Smazání obrázku či náhledu, který jiná úroveň nepoužívá
        /// </summary>
        void RemovePicture(Level level, string fileID, EnumProductPicture type);

        /// <summary>
        /// Smazání obrázku či náhledu, který jiná úroveň nepoužívá, s udáním důvodu
        /// </summary>
        void RemovePicture(Level level, string fileID, EnumProductPicture type, string Reason);
    }
}
