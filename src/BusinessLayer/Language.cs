using System;

namespace Quaretix.InShop.BusinessLayer
{
    /// <summary>
    /// Jazyk obchodu
    /// </summary>
    public class Language
    {
        /// <summary>
        /// ID jazyka
        /// </summary>
        public Guid UniqueID { get; set; }
    }
}
