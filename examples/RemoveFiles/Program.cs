/*
 * Runs a console demo of file removal on an in-memory SQLite database. It applies the schema and
 * creates a product, a level and a URL reference, each with SQLFile rows it owns. It then gets a
 * remover from ManagerFileRemover by each object's runtime type. Finally it prints what
 * RemoveFiles returned and which file names that owner still has.
 */
using System;
using System.IO;
using Quaretix.InShop.BusinessLayer;
using Quaretix.InShop.BusinessLayer.FileRemoving;
using Quaretix.InShop.DatabaseLayer;
using Quaretix.InShop.Designer.FilesRemoving;

namespace Quaretix.InShop.Examples
{
    /// <summary>
    /// Ukázka: obchodní vrstva maže soubory smazaného produktu, úrovně a URL reference
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// A single open connection is used because an in-memory SQLite database exists only while
        /// its connection stays open.
        /// </summary>
        private static DBEngine _dbEngine = new DBEngine("Data Source=:memory:");

        private static string AddFile(BaseBusinessObject owner, string fileName)
        {
            string id = Guid.NewGuid().ToString();
            // DBEngine binds the owner's Guid as text, so later OwnerID lookups by UniqueID match.
            // LanguageID is left out of this insert.
            _dbEngine.ExecuteNonQuery("INSERT INTO SQLFile (ID, OwnerID, FileName) VALUES (@p0, @p1, @p2)", id, owner.UniqueID, fileName);
            return id;
        }

        /// <summary>
        /// Spuštění ukázky
        /// </summary>
        public static void Main()
        {
            _dbEngine.ExecuteNonQuery(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "DatabaseLayer", "Schema.sql")));

            Product product = new Product(_dbEngine, Guid.NewGuid());
            product.IDPicture = AddFile(product, "product.jpg");
            product.IDThumbnail = AddFile(product, "shared-thumbnail.jpg");
            // A second Product row with a new ID points at the same thumbnail, so
            // Product.IsAmbiguousThumbnailID counts that thumbnail as shared.
            _dbEngine.ExecuteNonQuery("INSERT INTO Product (ID, IDThumbnail) VALUES (@p0, @p1)", Guid.NewGuid(), product.IDThumbnail);

            Level level = new Level(_dbEngine, Guid.NewGuid());
            level.IDPicture = AddFile(level, "level.jpg");
            level.IDThumbnail = AddFile(level, "level-thumbnail.jpg");

            // The semicolon-separated names here match the FileName values inserted for this
            // reference just below.
            URLReference reference = new URLReference(_dbEngine, Guid.NewGuid()) { LangInDependent = true, FileList = "manual.pdf;prices.pdf" };
            AddFile(reference, "manual.pdf");
            AddFile(reference, "prices.pdf");

            IGetFileRemover manager = new ManagerFileRemover(_dbEngine);
            foreach (BaseBusinessObject obj in new BaseBusinessObject[] { product, level, reference })
            {
                bool removed = manager.GetFileRemover(obj.GetType()).RemoveFiles(obj);
                object left = _dbEngine.ExecuteScalar("SELECT group_concat(FileName, ', ') FROM SQLFile WHERE OwnerID = @p0", obj.UniqueID);
                Console.WriteLine("{0}: RemoveFiles returned {1}; files left: {2}", obj.GetType().Name, removed, left as string ?? "none");
            }
        }
    }
}
