using Lucene.Net.Analysis;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.Search;
using Lucene.Net.Store;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using PelveTix.Base.Core.Services;
using PelveTix.Shared.Core.Helpers.Search;
using Version = Lucene.Net.Util.Version;
using static PelveTix.Base.Core.Services.SearchLuceneUpdateService;

namespace PelveTix.Base.Server.Helpers.Search
{
    /// <summary>
    /// Keeps the full-text search index (SearchSettings.SearchIndexFolder) in step with the
    /// searchable entities, the same way the advanced filter index is kept: each change is checked
    /// in the index afterwards, and one that did not land is queued for another run.
    /// </summary>
    public class SearchConfiguration : ISearchConfiguration
    {
        /// <summary>
        /// Static, so every instance in the process, and the search service, share one lock for
        /// index writes and reads.
        /// </summary>
        public static object _lock = new object();

        private readonly ILogger _logger;
        private readonly SearchSettings _searchSettings;
        private readonly LuceneCharacterHelper _luceneCharacterHelper;
        private readonly SearchLuceneUpdateService _searchLuceneUpdateService;

        public SearchConfiguration(ILoggerFactory loggerFactory, SearchSettings searchSettings, LuceneCharacterHelper luceneCharacterHelper,
            SearchLuceneUpdateService searchLuceneUpdateService)
        {
            _searchSettings = searchSettings;
            _luceneCharacterHelper = luceneCharacterHelper;
            _searchLuceneUpdateService = searchLuceneUpdateService;
            _logger = loggerFactory.CreateLogger(GetType().Name);
        }

        public Analyzer GetAnalyzer()
        {
            return new StandardAnalyzer(Version.LUCENE_30);
        }

        /// <summary>
        /// The queue entry of the item is marked executed only when the change is found in the
        /// index.
        /// </summary>
        public void HandleDocument(SearchItem item, LuceneCrudType crudType, LuceneEntityType luceneEntityType)
        {
            var success = false;

            if (crudType == LuceneCrudType.Add)
            {
                success = AddDocument(item, luceneEntityType);
            }
            else if (crudType == LuceneCrudType.Update)
            {
                success = UpdateDocument(item, luceneEntityType);
            }
            else if (crudType == LuceneCrudType.Delete)
            {
                success = DeleteDocument(item.EntityId, item.TenantId, luceneEntityType);
            }

            if (success)
            {
                _searchLuceneUpdateService.SetAsExecuted(item.EntityId);
            }
        }

        public bool AddDocument(SearchItem item, LuceneEntityType type)
        {
            return WriteAndCheck(item, LuceneCrudType.Add, type, writer => writer.AddDocument(CreateDocument(item)));
        }

        public bool UpdateDocument(SearchItem item, LuceneEntityType type)
        {
            // Replaces every document whose Id term is the entity id.
            return WriteAndCheck(item, LuceneCrudType.Update, type, writer => writer.UpdateDocument(new Term("Id", item.EntityId), CreateDocument(item)));
        }

        public bool DeleteDocument(string entityId, string tenantId, LuceneEntityType type)
        {
            var item = new SearchItem { EntityId = entityId, TenantId = tenantId };
            return WriteAndCheck(item, LuceneCrudType.Delete, type, writer => writer.DeleteDocuments(new Term("Id", entityId)));
        }

        /// <summary>
        /// Creates the folder and an empty index only when none exists; an existing index is left
        /// untouched.
        /// </summary>
        public void CreateIndex()
        {
            lock (_lock)
            {
                var indexDir = new DirectoryInfo(_searchSettings.SearchIndexFolder);
                if (!indexDir.Exists)
                {
                    indexDir.Create();
                }

                using var index = FSDirectory.Open(indexDir);
                if (!IndexReader.IndexExists(index))
                {
                    using var writer = new IndexWriter(index, GetAnalyzer(), true, IndexWriter.MaxFieldLength.UNLIMITED);
                    writer.Commit();
                }
            }
        }

        /// <summary>
        /// A write that throws is only logged: the check afterwards finds the change missing and
        /// queues the item.
        /// </summary>
        private bool WriteAndCheck(SearchItem item, LuceneCrudType crud, LuceneEntityType type, Action<IndexWriter> write)
        {
            lock (_lock)
            {
                try
                {
                    using var index = FSDirectory.Open(new DirectoryInfo(_searchSettings.SearchIndexFolder));
                    using var writer = new IndexWriter(index, GetAnalyzer(), false, IndexWriter.MaxFieldLength.UNLIMITED);
                    try
                    {
                        write(writer);
                    }
                    finally
                    {
                        writer.Optimize();
                        writer.Commit();
                    }
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, ex.Message);
                }

                var found = DocumentExists(item.EntityId);
                var success = crud == LuceneCrudType.Delete ? found == false : found == true;
                if (!success)
                {
                    _searchLuceneUpdateService.AddIfNotExists(new AddSaveParam
                    {
                        EntityId = item.EntityId,
                        EntityType = type,
                        LuceneCrudType = crud,
                        ErrorMessage = $"LUCENE - Search - Item needs to run again: {JsonConvert.SerializeObject(item)} WITH CRUD: {crud}"
                    });
                }

                return success;
            }
        }

        /// <summary>
        /// Null when the index could not be read.
        /// </summary>
        private bool? DocumentExists(string entityId)
        {
            try
            {
                using var index = FSDirectory.Open(new DirectoryInfo(_searchSettings.SearchIndexFolder));
                using var searcher = new IndexSearcher(index, true);
                return searcher.Search(new TermQuery(new Term("Id", entityId)), 1).TotalHits > 0;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, ex.Message);
                return null;
            }
        }

        private Document CreateDocument(SearchItem item)
        {
            var document = new Document();
            // Id is not analysed so the Id term of update, delete and the check matches it exactly.
            document.Add(new Field("Id", item.EntityId, Field.Store.YES, Field.Index.NOT_ANALYZED));
            document.Add(new Field("Name", item.EntityName ?? string.Empty, Field.Store.YES, Field.Index.NO));
            document.Add(new Field("SearchContent", _luceneCharacterHelper.ReplaceNormalCharactersToForeign(item.SearchContent), Field.Store.YES, Field.Index.ANALYZED));
            document.Add(new Field("EntityType", item.EntityType ?? string.Empty, Field.Store.YES, Field.Index.ANALYZED));
            document.Add(new Field("TenantId", item.TenantId, Field.Store.YES, Field.Index.ANALYZED));

            return document;
        }
    }
}
