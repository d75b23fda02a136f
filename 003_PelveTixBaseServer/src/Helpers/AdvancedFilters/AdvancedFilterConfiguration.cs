/*
 * Keeps a filesystem Lucene index of filter items. It adds, updates and deletes documents keyed by
 * their non-analyzed "Id" field, then checks each write by searching through the filter service.
 * Every write path takes the static _lock, opens the index folder, writes, and in a finally block
 * optimises, commits and disposes the writer and directory. If the check does not show the
 * expected result, or throws, the item is queued on the Lucene update service for a retry.
 * HandleDocument marks an item executed only when that check passes. The write paths open their
 * writers with create=false, so CreateIndex has to have made the index first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lucene.Net.Analysis;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.Search;
using Lucene.Net.Store;
using Lucene.Net.Util;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using PelveTix.Base.Core.Services.AdvancedFilter;
using PelveTix.Shared.Core.Helpers.Search;
using Directory = Lucene.Net.Store.Directory;
using Version = Lucene.Net.Util.Version;

namespace PelveTix.Base.Server.Helpers.AdvancedFilters
{
    public class AdvancedFilterConfiguration : IAdvancedFilterConfiguration
    {
        /// <summary>
        /// A static lock shared by every instance. It serialises index writes and their check
        /// searches within the process. C# locks are re-entrant, so DocumentExists taking it again
        /// inside a write method cannot deadlock.
        /// </summary>
        public static object _lock = new object();
        
        private readonly ILogger _logger;
        private readonly AdvancedFilterSettings _advancedFilterSettings;
        private readonly LuceneCharacterHelper _advancedFilterCharacterHelper;
        private readonly IAdvancedFilterService _advancedFilterService;
        private readonly AdvancedFilterLuceneUpdateService _advancedFilterLuceneUpdateService;
        
        public AdvancedFilterConfiguration(ILoggerFactory loggerFactory, AdvancedFilterSettings advancedFilterSettings, LuceneCharacterHelper advancedFilterCharacterHelper, 
            IAdvancedFilterService advancedFilterService, AdvancedFilterLuceneUpdateService advancedFilterLuceneUpdateService)
        {
            _advancedFilterSettings = advancedFilterSettings;
            _advancedFilterCharacterHelper = advancedFilterCharacterHelper;
            _advancedFilterService = advancedFilterService;
            _advancedFilterLuceneUpdateService = advancedFilterLuceneUpdateService;
            _logger = loggerFactory.CreateLogger(GetType().Name);
        }

        public Analyzer GetAnalyzer()
        {
            // Returns a new Lucene 3.0 StandardAnalyzer on each call. Every writer this class
            // opens uses it.
            return new StandardAnalyzer(Version.LUCENE_30);
        }

        /// <summary>
        /// Sends the item to the matching write method by crud type. A crud type other than Add,
        /// Update or Delete leaves success false, so nothing is marked executed.
        /// </summary>
        public void HandleDocument(AdvancedFilterItem item, LuceneCrudType crudType, LuceneEntityType luceneEntityType)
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
                // The queue entry is marked executed by EntityId alone, and only after the write
                // has been confirmed by a search.
                _advancedFilterLuceneUpdateService.SetAsExecuted(item.EntityId);
            }
        }
        
        public bool AddDocument(AdvancedFilterItem item, LuceneEntityType luceneType)
        {
            // Passing a null writer makes the main overload open, commit and close its own writer.
            return AddDocument(item, luceneType, null);
        }
        
        /// <summary>
        /// If the caller passes a writer, this method neither commits nor disposes it, because the
        /// caller owns that writer. With a null writer it opens one on the index folder and
        /// finishes it in the finally block.
        /// </summary>
        public bool AddDocument(AdvancedFilterItem item, LuceneEntityType luceneType, IndexWriter writer = null)
        {
            lock (_lock)
            {
                IndexWriter indexWriter;
                FSDirectory index = null;
                if (writer == null)
                {
                    var indexDir = new DirectoryInfo(_advancedFilterSettings.AdvancedFilterIndexFolder);
                    index = FSDirectory.Open(indexDir);
                    var analyzer = GetAnalyzer();
                    indexWriter = new IndexWriter(index, analyzer, false, IndexWriter.MaxFieldLength.UNLIMITED);
                }
                else
                {
                    indexWriter = writer;
                }
                
                try
                {
                    var document = CreateDocument(item);
                    indexWriter.AddDocument(document);
                }
                catch (Exception ex)
                {
                    // A failed add is only logged here. The check below then fails to find the
                    // document and queues the item.
                    _logger.LogError(ex, ex.Message);
                }
                finally
                {
                    // Optimize merges segments and Commit makes the change visible to readers
                    // opened later. Both run only for a writer this method opened itself.
                    if (writer == null)
                    {
                        indexWriter.Optimize();
                        indexWriter.Commit();
                        indexWriter.Dispose();
                        index.Dispose();
                    }
                }

                // The return value comes from searching the index, not from whether the write
                // threw.
                return DocumentExists(item, LuceneCrudType.Add, luceneType);
            }
        }

        /// <summary>
        /// Searches the given entity type within the item's tenant for the item's EntityId. For
        /// Delete, success means no result carries that EntityId. For Add and Update, success means
        /// at least one result does. A null result, the wrong outcome or an exception queues the
        /// item with the crud type and returns false.
        /// </summary>
        private bool DocumentExists(AdvancedFilterItem item, LuceneCrudType crud, LuceneEntityType type)
        {
            lock (_lock)
            {
                List<AdvancedFilterSearchResult> search;
                try
                {
                    search = _advancedFilterService.Search(type, new List<AdvancedFilterSearchItem>()
                    {
                        new AdvancedFilterSearchItem()
                        {
                            Entity = type,
                            Has = true,
                            Term = item.EntityId
                        }
                    }, item.TenantId);

                    if (search == null)
                    {
                        AddToLuceneQueue(item, crud, type);
                        return false;
                    }
                    
                    if (crud == LuceneCrudType.Delete)
                    {
                        // Example: deleting "42" passes when none of the results has EntityId
                        // "42". Results with other ids do not count.
                        if (search.Any(x => x.EntityId == item.EntityId))
                        {
                            AddToLuceneQueue(item, crud, type);
                            return false;
                        }
                    }
                    else
                    {
                        if (!search.Any(x => x.EntityId == item.EntityId))
                        {
                            AddToLuceneQueue(item, crud, type);
                            return false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, ex.Message);
                    AddToLuceneQueue(item, crud, type);

                    return false;
                }
                
                return true;
            }
        }

        private void AddToLuceneQueue(AdvancedFilterItem item, LuceneCrudType crud, LuceneEntityType type)
        {
            // The queued entry carries the entity id, type and crud type. Its message includes the
            // whole item serialised to JSON, which helps diagnose a retry.
            _advancedFilterLuceneUpdateService.AddIfNotExists(new AdvancedFilterLuceneUpdateService.AddSaveParam()
            {
                EntityId = item.EntityId,
                EntityType = type,
                LuceneCrudType = crud,
                ErrorMessage = $"LUCENE - AdvancedFilter - Item needs to run again: {JsonConvert.SerializeObject(item)} WITH CRUD: {crud.ToString()}"
            });
        }
        
        /// <summary>
        /// Replaces the document for an existing id. Lucene's UpdateDocument deletes every document
        /// whose Id term matches and then adds the new one, so if no document matches it acts as an
        /// add.
        /// </summary>
        public bool UpdateDocument(AdvancedFilterItem item, LuceneEntityType type)
        {
            lock (_lock)
            {
                try
                {
                    var indexDir = new System.IO.DirectoryInfo(_advancedFilterSettings.AdvancedFilterIndexFolder);
                    FSDirectory index = FSDirectory.Open(indexDir);
                    IndexWriter writer = new IndexWriter(index, GetAnalyzer(), false, IndexWriter.MaxFieldLength.UNLIMITED);

                    try
                    {
                        Document document = CreateDocument(item);

                        // Id is indexed NOT_ANALYZED, so this Term matches the stored id exactly,
                        // with no tokenising or lowercasing.
                        writer.UpdateDocument(new Term("Id", item.EntityId), document);
                    }
                    catch (Exception ex)
                    {
                        // A write error queues the item and returns false. The finally block below
                        // still commits and disposes the writer before the method returns.
                        _logger.LogError(ex, ex.Message);
                        AddToLuceneQueue(item, LuceneCrudType.Update, type);
                        return false;
                    }
                    finally
                    {
                        writer.Optimize();
                        writer.Commit();
                        writer.Dispose();
                        index.Dispose();
                    }

                    // A write error is queued in the catch above; a completed write is verified
                    // here, so a failed update is queued rather than lost.
                    return DocumentExists(item, LuceneCrudType.Update, type);
                }
                catch (Exception ex)
                {
                    // Catches failures while opening the directory or writer, and exceptions
                    // thrown from the inner finally. The check still runs and queues the item if
                    // the document is not there.
                    _logger.LogError(ex, ex.Message);

                    return DocumentExists(item, LuceneCrudType.Update, type);
                }
            }
        }
        
        /// <summary>
        /// Deletes every document whose Id term equals entityId. It then checks the result with an
        /// item built only from the id and tenant, so a queued retry carries just those values.
        /// </summary>
        public bool DeleteDocument(string entityId, string tenantId, LuceneEntityType luceneType)
        {
            lock (_lock)
            {
                var indexDir = new System.IO.DirectoryInfo(_advancedFilterSettings.AdvancedFilterIndexFolder);
                FSDirectory index = FSDirectory.Open(indexDir);
                IndexWriter writer = new IndexWriter(index, GetAnalyzer(), false, IndexWriter.MaxFieldLength.UNLIMITED);

                try
                {
                    writer.DeleteDocuments(new Term("Id", entityId));
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, ex.Message);
                }
                finally
                {
                    writer.Optimize();
                    writer.Commit();
                    writer.Dispose();
                    index.Dispose();
                }

                return DocumentExists(new AdvancedFilterItem() {EntityId = entityId, SearchContent = entityId, TenantId = tenantId}, LuceneCrudType.Delete, luceneType);
            }
        }

        /// <summary>
        /// Builds a document with five stored fields. Id is not analyzed so exact-term updates and
        /// deletes can find it. The other fields are analyzed for searching, and SearchContent and
        /// ParentId first go through the character helper. A null field value makes the Lucene
        /// Field constructor throw, and the callers catch and log that.
        /// </summary>
        private Document CreateDocument(AdvancedFilterItem item)
        {
            var document = new Document();
            document.Add(new Field("Id", item.EntityId, Field.Store.YES, Field.Index.NOT_ANALYZED));
            document.Add(new Field("SearchContent", _advancedFilterCharacterHelper.ReplaceNormalCharactersToForeign(item.SearchContent), Field.Store.YES, Field.Index.ANALYZED));
            document.Add(new Field("EntityType", item.EntityType, Field.Store.YES, Field.Index.ANALYZED));
            document.Add(new Field("TenantId", item.TenantId, Field.Store.YES, Field.Index.ANALYZED));
            document.Add(new Field("ParentId", _advancedFilterCharacterHelper.ReplaceNormalCharactersToForeign(item.ParentId), Field.Store.YES, Field.Index.ANALYZED));

            return document;
        }
        
        public void DeleteAll()
        {
            var indexDir = new DirectoryInfo(_advancedFilterSettings.AdvancedFilterIndexFolder);
            FSDirectory index = FSDirectory.Open(indexDir);
            // create=true replaces any existing index in the folder with an empty one.
            IndexWriter writer = new IndexWriter(index, GetAnalyzer(), true, IndexWriter.MaxFieldLength.UNLIMITED);
            writer.Optimize();
            writer.Commit();
            writer.Dispose();
        }

        /// <summary>
        /// Creates the folder if it is missing, and writes an empty index only when none exists
        /// yet. If an index already exists, writer stays null and the finally block does nothing.
        /// </summary>
        public void CreateIndex()
        {
            lock (_lock)
            {
                var indexDir = new DirectoryInfo(_advancedFilterSettings.AdvancedFilterIndexFolder);
            
                if (!indexDir.Exists)
                {
                    indexDir.Create();
                }
            
                FSDirectory index = FSDirectory.Open(indexDir);
                IndexWriter writer = null;
                // Checks for an existing index before anything is written, so an existing index is
                // never overwritten.
                var indexExists = IndexReader.IndexExists(index);

                try
                {
                    if (!indexExists)
                    {
                        writer = new IndexWriter(index, GetAnalyzer(), true, IndexWriter.MaxFieldLength.UNLIMITED);
                    }
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, ex.Message);
                }
                finally
                {
                    if (writer != null)
                    {
                        writer.Optimize();
                        writer.Commit();
                        writer.Dispose();
                    }
                }
            }
        }
    }
}
