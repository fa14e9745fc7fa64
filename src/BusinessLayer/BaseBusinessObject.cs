using System;
using Quaretix.InShop.DatabaseLayer;

namespace Quaretix.InShop.BusinessLayer
{
    /// <summary>
    /// Základ obchodních objektů
    /// </summary>
    public class BaseBusinessObject
    {
        /// <summary>
        /// Databáze, do které objekt patří
        /// </summary>
        protected DBEngine _dbEngine;

        /// <summary>
        /// Vytvoření instance
        /// </summary>
        /// <param name="dbEngine">Databáze</param>
        /// <param name="uniqueID">ID objektu</param>
        public BaseBusinessObject(DBEngine dbEngine, Guid uniqueID)
        {
            // The engine is shared with other objects and is only stored here.
            _dbEngine = dbEngine;
            // UniqueID can only be set here. Queries use it as the owner ID and to exclude this
            // object's own row.
            UniqueID = uniqueID;
        }

        /// <summary>
        /// ID objektu
        /// </summary>
        public Guid UniqueID { get; private set; }
    }
}
