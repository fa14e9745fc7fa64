using System;
using System.Collections.Generic;
using Quaretix.InShop.DatabaseLayer;

namespace Quaretix.InShop.BusinessLayer
{
    /// <summary>
    /// Obchodní objekt s obrázkovými vlastnostmi
    /// </summary>
    public class ISObjectBase : BaseBusinessObject
    {
        /// <summary>
        /// Maps a picture property name to its file ID. Each property has one entry, and setting it
        /// again replaces the old ID.
        /// </summary>
        private Dictionary<string, string> _pictureIDs = new Dictionary<string, string>();

        /// <summary>
        /// Vytvoření instance
        /// </summary>
        /// <param name="dbEngine">Databáze</param>
        /// <param name="uniqueID">ID objektu</param>
        public ISObjectBase(DBEngine dbEngine, Guid uniqueID) : base(dbEngine, uniqueID) { }

        /// <summary>
        /// Nastavení ID souboru obrázkové vlastnosti
        /// </summary>
        public void SetPictureID(string property, string pictureID)
        {
            // Null or empty IDs are stored as given. Removers skip them.
            _pictureIDs[property] = pictureID;
        }

        /// <summary>
        /// ID souboru obrázkové vlastnosti, nebo null
        /// </summary>
        public string GetPictureID(string property)
        {
            string pictureID;
            // TryGetValue leaves the value null when the property was never set, so an unknown
            // property returns null.
            _pictureIDs.TryGetValue(property, out pictureID);
            return pictureID;
        }

        /// <summary>
        /// Seznam obrázkových vlastností objektu
        /// </summary>
        public PictureInfo[] GetPictureInfos()
        {
            List<PictureInfo> picInfos = new List<PictureInfo>();
            // Dictionary enumeration order is unspecified, so callers must not rely on the order
            // of the result.
            foreach (KeyValuePair<string, string> pair in _pictureIDs)
            {
                picInfos.Add(new PictureInfo(pair.Key, pair.Value));
            }
            return picInfos.ToArray();
        }

        /// <summary>
        /// Zda má soubor ve sloupci column tabulky table i jiný řádek než tento objekt
        /// </summary>
        protected bool IsAmbiguousFileID(string table, string column, string fileID)
        {
            // Only the values are bound as parameters. Table and column become part of the SQL
            // text, so they must be plain identifiers.
            string sql = "SELECT COUNT(*) FROM " + table + " WHERE " + column + " = @p0 AND ID <> @p1";
            // SQLite returns COUNT(*) as a 64-bit integer, hence the cast to long. Example: one
            // other row with the same file and a different ID gives 1, so the result is true.
            return (long)_dbEngine.ExecuteScalar(sql, fileID, UniqueID) > 0;
        }

        /// <summary>
        /// ID souboru vlastníka reference daného jména, nezávislého na jazyce
        /// </summary>
        /// <returns>ID souboru, nebo null</returns>
        public static string ReadGuidLangInDep(DBEngine dbEngine, BaseBusinessObject reference, string fileName)
        {
            // LanguageID = NULL never matches in SQL, so IS NULL is needed to find
            // language-independent files.
            string sql = "SELECT ID FROM SQLFile WHERE OwnerID = @p0 AND FileName = @p1 AND LanguageID IS NULL";
            // Returns null when no row matches. When several rows match, only the first ID is
            // returned.
            return dbEngine.ExecuteScalar(sql, reference.UniqueID, fileName) as string;
        }

        /// <summary>
        /// ID souboru vlastníka reference daného jména v daném jazyce
        /// </summary>
        /// <returns>ID souboru, nebo null</returns>
        public static string ReadGuidLangDep(DBEngine dbEngine, BaseBusinessObject reference, string fileName, Guid languageID)
        {
            string sql = "SELECT ID FROM SQLFile WHERE OwnerID = @p0 AND FileName = @p1 AND LanguageID = @p2";
            return dbEngine.ExecuteScalar(sql, reference.UniqueID, fileName, languageID) as string;
        }
    }
}
