using System;

namespace Quaretix.InShop.BusinessLayer.FileRemoving
{
    /// <summary>
    /// Výběr mazače souborů podle typu objektu
    /// </summary>
    public interface IGetFileRemover
    {
        /// <summary>
        /// Mazač souborů pro typ obchodního objektu
        /// </summary>
        /// <returns>Mazač, nebo null</returns>
        IFileRemover GetFileRemover(Type type);
    }
}
