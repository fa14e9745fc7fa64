namespace Quaretix.InShop.BusinessLayer
{
    /// <summary>
    /// Atributy URL reference v jednom jazyce
    /// </summary>
    public class URLReferenceLangAttrs
    {
        /// <summary>
        /// Jména souborů v jazyce oddělená středníkem
        /// </summary>
        public string FileList { get; set; }

        /// <summary>
        /// Jazyk
        /// </summary>
        public Language Language { get; set; }
    }
}
