using System.Threading.Tasks;

namespace Quaretix.InShop.BusinessLayer.FileRemoving
{
    /// <summary>
    /// Mazání souborů obchodního objektu
    /// </summary>
    public interface IFileRemover
    {
        /// <summary>
        /// Smazání souborů objektu
        /// </summary>
        /// <returns>Zda byly soubory mazány</returns>
        bool RemoveFiles(BaseBusinessObject owner);

        /// <summary>
        /// Smazání souborů objektu s udáním důvodu
        /// </summary>
        /// <returns>Zda byly soubory mazány</returns>
        bool RemoveFiles(BaseBusinessObject owner, string Reason);

        /// <summary>
        /// Asynchronní smazání souborů objektu s udáním důvodu
        /// </summary>
        /// <returns>Zda byly soubory mazány</returns>
        Task<bool> RemoveFilesAsync(BaseBusinessObject owner, string Reason);
    }
}
