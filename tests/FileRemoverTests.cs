/*
 * Tests the removers that ManagerFileRemover hands out. xUnit creates a new instance for every
 * fact, so each test gets its own in-memory SQLite database built from the schema script. Helpers
 * add SQLFile rows and Product or Level rows that point at them, and Exists reports whether a file
 * row survived. The facts cover which remover each type gets and the deletion of every picture
 * property. They check that a picture still used in the same column of another row of the same
 * table is kept. They also cover URL reference files deleted by name, per language or
 * language-independent, with galleries left alone.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Quaretix.InShop.BusinessLayer;
using Quaretix.InShop.BusinessLayer.BusinessCore;
using Quaretix.InShop.BusinessLayer.FileRemoving;
using Quaretix.InShop.DatabaseLayer;
using Quaretix.InShop.Designer.FilesRemoving;
using Xunit;

namespace Quaretix.InShop.Tests
{
    /// <summary>
    /// Mazače souborů nad databází SQLite ze schématu knihovny, získané jako je získává obchodní vrstva
    /// </summary>
    public class FileRemoverTests
    {
        /// <summary>
        /// This ISObjectBase subclass is neither Product nor Level, so it shows which remover a
        /// plain picture-bearing type receives.
        /// </summary>
        private class OtherObject : ISObjectBase
        {
            public OtherObject(DBEngine dbEngine) : base(dbEngine, Guid.NewGuid()) { }
        }

        private DBEngine _db = new DBEngine("Data Source=:memory:");
        private IGetFileRemover _manager;

        public FileRemoverTests()
        {
            _db.ExecuteNonQuery(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "DatabaseLayer", "Schema.sql")));
            _manager = new ManagerFileRemover(_db);
        }

        /// <summary>
        /// A null languageID is bound as DBNull, which stores a NULL LanguageID, the case
        /// ReadGuidLangInDep looks for.
        /// </summary>
        private string AddFile(Guid ownerID, string fileName = "file", Guid? languageID = null)
        {
            string id = Guid.NewGuid().ToString();
            _db.ExecuteNonQuery("INSERT INTO SQLFile (ID, OwnerID, FileName, LanguageID) VALUES (@p0, @p1, @p2, @p3)", id, ownerID, fileName, languageID);
            return id;
        }

        private bool Exists(string id)
        {
            // SQLite returns COUNT(*) as a long, hence the cast.
            return (long)_db.ExecuteScalar("SELECT COUNT(*) FROM SQLFile WHERE ID = @p0", id) > 0;
        }

        /// <summary>
        /// Each row gets a fresh random ID that never equals the tested object's UniqueID, so
        /// IsAmbiguousFileID counts it as another row. Only "Product" or "Level" is passed as the
        /// table name.
        /// </summary>
        private void AddRow(string table, string idPicture, string idThumbnail)
        {
            _db.ExecuteNonQuery("INSERT INTO " + table + " (ID, IDPicture, IDThumbnail) VALUES (@p0, @p1, @p2)", Guid.NewGuid(), idPicture, idThumbnail);
        }

        [Fact]
        public void GetFileRemover_ChoosesRemoverByType()
        {
            IFileRemover productRemover = _manager.GetFileRemover(typeof(Product));
            IFileRemover isRemover = _manager.GetFileRemover(typeof(ISObjectBase));

            Assert.IsAssignableFrom<IProductPictureRemover>(productRemover);
            Assert.IsAssignableFrom<ILevelPictureRemover>(_manager.GetFileRemover(typeof(Level)));
            // The test expects the remover for ISObjectBase to be neither picture remover. It also
            // expects the same instance for a subclass and for repeated requests, and null for an
            // unrelated type.
            Assert.False(isRemover is IProductPictureRemover || isRemover is ILevelPictureRemover);
            Assert.Same(isRemover, _manager.GetFileRemover(typeof(OtherObject)));
            Assert.IsAssignableFrom<IURLReferenceFileRemover>(_manager.GetFileRemover(typeof(URLReference)));
            Assert.Null(_manager.GetFileRemover(typeof(string)));
            Assert.Same(productRemover, _manager.GetFileRemover(typeof(Product)));
        }

        [Fact]
        public async Task ISObjectRemover_DeletesEachPictureAndSkipsEmptyID()
        {
            OtherObject owner = new OtherObject(_db);
            string logo = AddFile(owner.UniqueID);
            string banner = AddFile(owner.UniqueID);
            string foreign = AddFile(Guid.NewGuid());
            owner.SetPictureID("Logo", logo);
            // An empty ID is stored next to a real one. The call is still expected to return true,
            // so empty IDs are skipped rather than failing.
            owner.SetPictureID("Empty", string.Empty);
            IFileRemover remover = _manager.GetFileRemover(owner.GetType());

            Assert.True(remover.RemoveFiles(owner));
            Assert.False(Exists(logo));
            owner.SetPictureID("Banner", banner);
            Assert.True(await remover.RemoveFilesAsync(owner, "reason"));
            Assert.False(Exists(banner));
            // The foreign file has a different owner and was never set as a picture, so it must
            // survive.
            Assert.True(Exists(foreign));
            // An object with no picture properties yields false, and so does a URLReference, which
            // is not an ISObjectBase.
            Assert.False(remover.RemoveFiles(new OtherObject(_db), "reason"));
            Assert.False(remover.RemoveFiles(new URLReference(_db, Guid.NewGuid())));
        }

        [Fact]
        public void ProductRemover_KeepsPictureSharedWithAnotherProduct()
        {
            Product product = new Product(_db, Guid.NewGuid());
            product.IDPicture = AddFile(product.UniqueID);
            product.IDThumbnail = AddFile(product.UniqueID);
            // Another Product row shares the thumbnail and a Level row shares the picture. Only
            // same-table sharing keeps a file, so the picture should go and the thumbnail stay.
            AddRow("Product", null, product.IDThumbnail);
            AddRow("Level", product.IDPicture, null);
            IFileRemover remover = _manager.GetFileRemover(product.GetType());

            // A Level given to the product remover returns false and deletes nothing.
            Assert.False(remover.RemoveFiles(new Level(_db, Guid.NewGuid()) { IDPicture = product.IDPicture }));
            Assert.True(Exists(product.IDPicture));
            Assert.True(remover.RemoveFiles(product));
            Assert.False(Exists(product.IDPicture));
            Assert.True(Exists(product.IDThumbnail));
        }

        [Fact]
        public void ProductPictureRemover_DeletesUnlessSameKindIsShared()
        {
            Product product = new Product(_db, Guid.NewGuid());
            string picture = AddFile(product.UniqueID);
            string thumbnail = AddFile(product.UniqueID);
            // The extra row stores the files crosswise: the thumbnail in IDPicture and the picture
            // in IDThumbnail.
            AddRow("Product", thumbnail, picture);
            IProductPictureRemover remover = (IProductPictureRemover)_manager.GetFileRemover(typeof(Product));

            // The picture ID appears only in the IDThumbnail column, so removing it as a thumbnail
            // keeps it. Empty and non-GUID IDs are expected to be ignored without throwing.
            remover.RemovePicture(product, picture, EnumProductPicture.Thumbnail);
            remover.RemovePicture(product, string.Empty, EnumProductPicture.Picture);
            remover.RemovePicture(product, "not a guid", EnumProductPicture.Picture);
            Assert.True(Exists(picture));
            // As a picture it has no other IDPicture reference, so it is deleted.
            remover.RemovePicture(product, picture, EnumProductPicture.Picture);
            Assert.False(Exists(picture));
            Assert.True(Exists(thumbnail));
        }

        [Fact]
        public void LevelRemover_KeepsPictureSharedWithAnotherLevel()
        {
            Level level = new Level(_db, Guid.NewGuid());
            level.IDPicture = AddFile(level.UniqueID);
            level.IDThumbnail = AddFile(level.UniqueID);
            // This mirrors the product test. A Level row shares the picture and a Product row
            // holds the thumbnail, so the picture stays and the thumbnail goes.
            AddRow("Level", level.IDPicture, null);
            AddRow("Product", null, level.IDThumbnail);
            IFileRemover remover = _manager.GetFileRemover(level.GetType());

            Assert.False(remover.RemoveFiles(new Product(_db, Guid.NewGuid()) { IDThumbnail = level.IDThumbnail }, "reason"));
            Assert.True(Exists(level.IDThumbnail));
            Assert.True(remover.RemoveFiles(level));
            Assert.True(Exists(level.IDPicture));
            Assert.False(Exists(level.IDThumbnail));
        }

        [Fact]
        public void LevelPictureRemover_DeletesUnlessSameKindIsShared()
        {
            Level level = new Level(_db, Guid.NewGuid());
            string picture = AddFile(level.UniqueID);
            string thumbnail = AddFile(level.UniqueID);
            // The thumbnail is shared only through Level.IDThumbnail.
            AddRow("Level", null, thumbnail);
            ILevelPictureRemover remover = (ILevelPictureRemover)_manager.GetFileRemover(typeof(Level));

            remover.RemovePicture(level, thumbnail, EnumProductPicture.Thumbnail, "reason");
            Assert.True(Exists(thumbnail));
            // Removed as a picture, it is checked against the IDPicture column, where no other row
            // has it, so it is deleted.
            remover.RemovePicture(level, thumbnail, EnumProductPicture.Picture);
            Assert.False(Exists(thumbnail));
            remover.RemovePicture(level, picture, EnumProductPicture.Picture, "reason");
            Assert.False(Exists(picture));
        }

        [Fact]
        public async Task URLReferenceRemover_DeletesListedFilesButNotOfGallery()
        {
            URLReference reference = new URLReference(_db, Guid.NewGuid()) { LangInDependent = true, FileList = "a.pdf;b.pdf" };
            string a = AddFile(reference.UniqueID, "a.pdf");
            string b = AddFile(reference.UniqueID, "b.pdf");
            // The foreign file has the same name but another owner, so the OwnerID filter keeps
            // it.
            string foreign = AddFile(Guid.NewGuid(), "a.pdf");
            IFileRemover remover = _manager.GetFileRemover(reference.GetType());

            // For a gallery, RemoveFiles returns false and leaves the files in place.
            reference.ReferenceType = (int)URLReference.EnumUrlReferenceType.gallery;
            Assert.False(remover.RemoveFiles(reference));
            Assert.True(Exists(a));
            reference.ReferenceType = (int)URLReference.EnumUrlReferenceType.link;
            Assert.True(remover.RemoveFiles(reference));
            Assert.False(Exists(a) || Exists(b));
            Assert.True(Exists(foreign));

            // This reference has a URLAddress but no FileList; the file named after the address is
            // expected to be deleted.
            URLReference address = new URLReference(_db, Guid.NewGuid()) { LangInDependent = true, URLAddress = "page.html" };
            string page = AddFile(address.UniqueID, "page.html");
            Assert.True(await remover.RemoveFilesAsync(address, "reason"));
            Assert.False(Exists(page));
        }

        [Fact]
        public async Task URLReferenceFileRemover_DeletesOneFileInEachLanguage()
        {
            Language czech = new Language { UniqueID = Guid.NewGuid() };
            Language english = new Language { UniqueID = Guid.NewGuid() };
            URLReference reference = new URLReference(_db, Guid.NewGuid());
            reference.URLReferenceLangAttrs.Add(new URLReferenceLangAttrs { FileList = "x.pdf;y.pdf", Language = czech });
            reference.URLReferenceLangAttrs.Add(new URLReferenceLangAttrs { FileList = "x.pdf", Language = english });
            string cs = AddFile(reference.UniqueID, "x.pdf", czech.UniqueID);
            string en = AddFile(reference.UniqueID, "x.pdf", english.UniqueID);
            // The files cover four cases: x.pdf in two languages, x.pdf with a NULL LanguageID,
            // and y.pdf listed only for Czech.
            string noLanguage = AddFile(reference.UniqueID, "x.pdf");
            string other = AddFile(reference.UniqueID, "y.pdf", czech.UniqueID);
            IURLReferenceFileRemover remover = (IURLReferenceFileRemover)_manager.GetFileRemover(typeof(URLReference));

            reference.ReferenceType = (int)URLReference.EnumUrlReferenceType.gallery;
            Assert.False(remover.RemoveFile(reference, "x.pdf"));
            Assert.True(Exists(cs));
            reference.ReferenceType = (int)URLReference.EnumUrlReferenceType.link;
            // A language-dependent reference removes x.pdf in each listed language and keeps the
            // row with no language.
            Assert.True(await remover.RemoveFileAsync(reference, "x.pdf"));
            Assert.False(Exists(cs) || Exists(en));
            Assert.True(Exists(noLanguage) && Exists(other));
            // A name with no matching file returns false.
            Assert.False(remover.RemoveFile(reference, "none.pdf"));
            Assert.True(remover.RemoveFiles(reference));
            Assert.False(Exists(other));
            // Once the reference is language-independent, the lookup targets the row whose
            // LanguageID is NULL.
            reference.LangInDependent = true;
            Assert.True(remover.RemoveFile(reference, "x.pdf"));
            Assert.False(Exists(noLanguage));
        }
    }
}
