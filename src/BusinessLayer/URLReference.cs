using System;
using System.Collections.Generic;
using Quaretix.InShop.DatabaseLayer;

namespace Quaretix.InShop.BusinessLayer
{
    /// <summary>
    /// URL reference a její soubory
    /// </summary>
    public class URLReference : BaseBusinessObject
    {
        /// <summary>
        /// Typ reference
        /// </summary>
        public enum EnumUrlReferenceType
        {
            /// <summary>
            /// Odkaz na soubor či adresu
            /// </summary>
            link,
            /// <summary>
            /// Galerie obrázků
            /// </summary>
            gallery
        }

        /// <summary>
        /// Vytvoření instance
        /// </summary>
        /// <param name="dbEngine">Databáze</param>
        /// <param name="uniqueID">ID reference</param>
        public URLReference(DBEngine dbEngine, Guid uniqueID) : base(dbEngine, uniqueID)
        {
            // Callers add language attributes to this list without a null check. The other
            // properties keep their defaults: ReferenceType 0 (link) and LangInDependent false, so
            // files are looked up per language.
            URLReferenceLangAttrs = new List<URLReferenceLangAttrs>();
        }

        /// <summary>
        /// Typ reference (hodnota EnumUrlReferenceType)
        /// </summary>
        public int ReferenceType { get; set; }

        /// <summary>
        /// Zda jsou soubory společné všem jazykům
        /// </summary>
        public bool LangInDependent { get; set; }

        /// <summary>
        /// Jména souborů oddělená středníkem
        /// </summary>
        public string FileList { get; set; }

        /// <summary>
        /// Adresa reference
        /// </summary>
        public string URLAddress { get; set; }

        /// <summary>
        /// Atributy reference v jednotlivých jazycích
        /// </summary>
        public List<URLReferenceLangAttrs> URLReferenceLangAttrs { get; private set; }
    }
}
