using System;
using Quaretix.InShop.DatabaseLayer;

namespace Quaretix.InShop.Designer.SQLFS
{
    /// <summary>
    /// Souborový systém uložený v databázi (tabulka SQLFile)
    /// </summary>
    public class SQLFileSystem
    {
        private DBEngine _dbEngine;

        /// <summary>
        /// Vytvoření instance
        /// </summary>
        /// <param name="dbEngine">Databáze</param>
        public SQLFileSystem(DBEngine dbEngine)
        {
            // The engine is shared and is only stored here.
            _dbEngine = dbEngine;
        }

        /// <summary>
        /// Okamžité smazání souboru
        /// </summary>
        /// <param name="fileID">ID souboru</param>
        public void DeleteFileImmediately(Guid fileID)
        {
            // The Guid is bound as text, so it matches IDs stored from Guid.ToString(). A missing
            // ID deletes nothing.
            _dbEngine.ExecuteNonQuery("DELETE FROM SQLFile WHERE ID = @p0", fileID);
        }
    }
}
