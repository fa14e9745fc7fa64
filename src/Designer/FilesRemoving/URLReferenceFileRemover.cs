using System;
using System.Collections.Generic;

using Quaretix.InShop.BusinessLayer;
using Quaretix.InShop.BusinessLayer.FileRemoving;
using Quaretix.InShop.DatabaseLayer;
using Quaretix.InShop.Designer.SQLFS;

namespace Quaretix.InShop.Designer.FilesRemoving
{
    /// <summary>
    /// Filerovat URL referece
    /// </summary>
    internal class URLReferenceFileRemover : IURLReferenceFileRemover
    {
        private DBEngine _dbEngine;

        /// <summary>
        /// Vytvoření instance
        /// </summary>
        /// <param name="dbEngine">Databáze</param>
        public URLReferenceFileRemover(DBEngine dbEngine)
        {
            _dbEngine = dbEngine;
        }

        #region IFileRemover Members

        /// <summary>
        /// Remove all picture files related to owner business object
        /// implements IFileRemover
        /// </summary>
        /// <param name="owner">Business object</param>
        /// <returns>Return true if files was removed</returns>
		public bool RemoveFiles(BaseBusinessObject owner)
		{
            return RemoveFiles(owner, string.Empty);
        }
        #endregion

        /// <summary>
        /// Remove all picture files related to owner business object
        /// implements IFileRemover
        /// </summary>
        /// <param name="owner">Business object</param>
        /// <returns>Return true if files was removed</returns>
        public async System.Threading.Tasks.Task<bool> RemoveFilesAsync(BaseBusinessObject owner, string Reason)
        {
            // Runs synchronously, so the returned task is already completed.
            return RemoveFiles(owner, Reason);
        }

        /// <summary>
        /// Remove all picture files related to owner business object
        /// implements IFileRemover
        /// </summary>
        /// <param name="owner">Business object</param>
        /// <param name="Reason">Reason to remove files</param>
        /// <returns>Return true if files was removed</returns>
        public bool RemoveFiles(BaseBusinessObject owner, string Reason)
		{
			// Null owners and other types give false.
			if (owner is URLReference)
			{
				URLReference urlReference = owner as  URLReference;
                URLReference.EnumUrlReferenceType UrlReferenceType = (URLReference.EnumUrlReferenceType)urlReference.ReferenceType;
                if (UrlReferenceType != URLReference.EnumUrlReferenceType.gallery) // Galerii mazat nebudeme - z galerie si da uzivatel uzit jen nektere obrazky - zbytek by byl mazan zbytecne
				{
					// Non-gallery references return true even when no stored file was found.
					return this.DeleteAllFiles(urlReference);
				}
			}
			return false;
		}

		/// <summary>
		/// Odstranit soubory
		/// </summary>
		/// <param name="reference">Reference, jejíž soubory se odstraňují</param>
		/// <returns></returns>
		private bool DeleteAllFiles(URLReference reference)
		{
			List<string> lguids = getSQLFileGuids(reference);            

            SQLFileSystem sqlFileSystem = new SQLFileSystem(_dbEngine);
            foreach (string guid in lguids)
            {
                // A non-GUID entry throws here and stops the loop. Files deleted before it stay
                // deleted.
                sqlFileSystem.DeleteFileImmediately(new Guid(guid));
            }

            return true;
		}

        /// <summary>
        /// Collects stored-file GUIDs for the reference. A given onlyFileName replaces the file
        /// lists, so only that one name is resolved.
        /// </summary>
        private List<string> getSQLFileGuids(URLReference reference, string onlyFileName = null)
        {
            List<string> lguids = new List<string>();
            string[] sa = null;

            if (reference.LangInDependent)
            {
                // Precedence is onlyFileName, then the semicolon-separated FileList, then
                // URLAddress as the single name. For example, FileList "a.jpg;b.jpg" gives two
                // lookups.
                if (onlyFileName != null)
                    sa = new string[] { onlyFileName };
                else if (!string.IsNullOrEmpty(reference.FileList))
                    sa = reference.FileList.Split(new char[] { ';' });
                else
                    sa = new string[] { reference.URLAddress };

                // Split keeps empty entries, so a trailing ';' adds an empty name that is looked
                // up too. Names without a stored file add nothing.
                foreach (string fileName in sa)
                {

                    string guid = ISObjectBase.ReadGuidLangInDep(_dbEngine, reference, fileName);
                    if (!string.IsNullOrEmpty(guid)) lguids.Add(guid);
                }

            }
            else
            {
                // One lookup per language and name. Languages with an empty FileList are skipped
                // unless onlyFileName is set; then every language is searched.
                for (int i = 0; i < reference.URLReferenceLangAttrs.Count; i++)
                {
                    URLReferenceLangAttrs urlReferenceLangAttrs = reference.URLReferenceLangAttrs[i];
                    if (onlyFileName != null || !string.IsNullOrEmpty(urlReferenceLangAttrs.FileList))
                    {
                        string[] saLang = onlyFileName != null ? new string[] { onlyFileName } : urlReferenceLangAttrs.FileList.Split(new char[] { ';' });
                        foreach (string fileName in saLang)
                        {
                            string guid = ISObjectBase.ReadGuidLangDep(_dbEngine, reference, fileName, urlReferenceLangAttrs.Language.UniqueID);
                            if (!string.IsNullOrEmpty(guid)) lguids.Add(guid);
                        }
                    }
                }
            }

            return lguids;
        }


        #region IURLReferenceFileRemover Members

        /// <summary>
        /// Runs synchronously, so the returned task is already completed.
        /// </summary>
        public async System.Threading.Tasks.Task<bool> RemoveFileAsync(URLReference reference, string fileName)
        {
            return RemoveFile(reference, fileName);
        }

        public bool RemoveFile(URLReference reference, String fileName)
        {
            bool ret = false;

            // Galleries are left alone here as well.
            URLReference.EnumUrlReferenceType UrlReferenceType = (URLReference.EnumUrlReferenceType)reference.ReferenceType;
            if (UrlReferenceType != URLReference.EnumUrlReferenceType.gallery)
			{
                SQLFileSystem sqlFileSystem = new SQLFileSystem(_dbEngine);
                foreach (string guid in getSQLFileGuids(reference, fileName))
                {
                    sqlFileSystem.DeleteFileImmediately(new Guid(guid));
                    // True only if at least one matching GUID was found and deleted. A gallery, or
                    // a name with no stored file, gives false.
                    ret = true;
                }
			}


            return ret;
        }
        #endregion
    }
}
