using System.Threading.Tasks;

namespace Quaretix.InShop.BusinessLayer.FileRemoving
{
    /// <summary>
    /// Mazání souborů URL reference
    /// </summary>
    public interface IURLReferenceFileRemover : IFileRemover
    {
        /// <summary>
        /// Smazání souboru reference daného jména
        /// </summary>
        /// <returns>Zda byl soubor smazán</returns>
        bool RemoveFile(URLReference reference, string fileName);

        /// <summary>
        /// Asynchronní smazání souboru reference daného jména
        /// </summary>
        /// <returns>Zda byl soubor smazán</returns>
        Task<bool> RemoveFileAsync(URLReference reference, string fileName);
    }
}
