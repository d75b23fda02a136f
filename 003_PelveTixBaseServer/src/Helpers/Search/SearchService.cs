/*
 * Runs tenant-limited Lucene queries over a search index folder and queues ids that are missing
 * between two lists. Search takes SearchConfiguration._lock, opens a new directory, analyzer and
 * read-only searcher on every call, and disposes all of them in a finally block. CheckAndReport
 * logs the ids found in the master list but not in the check list, and queues each one on the
 * search Lucene update service.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.QueryParsers;
using Lucene.Net.Search;
using Lucene.Net.Store;
using Lucene.Net.Util;
using PelveTix.Base.Core.Services;
using PelveTix.Shared.Core.Helpers.Search;
using PelveTix.Base.Core.Data.Entities;
using static PelveTix.Base.Core.Services.SearchLuceneUpdateService;
using Microsoft.Extensions.Logging;
using Version = Lucene.Net.Util.Version;

namespace PelveTix.Base.Server.Helpers.Search
{
    public class SearchService : ISearchService
    {
        private readonly SearchLuceneUpdateService _searchLuceneUpdateService;
        private readonly SearchSettings _searchSettings;
        private readonly LuceneCharacterHelper _advancedFilterCharacterHelper;
        private readonly ILogger _logger;
        
        public SearchService(ILoggerFactory loggerFactory, SearchLuceneUpdateService searchLuceneUpdateService, SearchSettings searchSettings, LuceneCharacterHelper advancedFilterCharacterHelper)
        {
            // The logger category is the fixed string "AdvancedFilterService", not this type's
            // name.
            _logger = loggerFactory.CreateLogger($"AdvancedFilterService");
            _searchLuceneUpdateService = searchLuceneUpdateService;
            _searchSettings = searchSettings;
            _advancedFilterCharacterHelper = advancedFilterCharacterHelper;
        }

        public List<SearchResult> Search(string text, string tenantId, int limit = 2000, bool exactMatch = false)
        {
            lock (SearchConfiguration._lock)
            {
                var analyzer = new StandardAnalyzer(Version.LUCENE_30);
                var index = FSDirectory.Open(new System.IO.DirectoryInfo(_searchSettings.SearchIndexFolder));
                IndexSearcher searcher = null;
                try
                {
                var parser = new MultiFieldQueryParser(Version.LUCENE_30, new string[] {"SearchContent"}, analyzer);
                parser.AllowLeadingWildcard = true;
                var escapedTenantId = QueryParser.Escape(tenantId ?? string.Empty);
                // Colons are removed, the text is lowercased, and the remaining query-syntax
                // characters are escaped, so user text cannot change the query's structure. The
                // tenant id is escaped the same way, and a null tenant becomes empty.
                var escapedText = string.IsNullOrEmpty(text) ? text : QueryParser.Escape(text.Replace(":", string.Empty).ToLower());
                // The query takes one of three shapes. exactMatch gives a phrase query, other
                // non-empty text gives a *text* wildcard (which needs AllowLeadingWildcard), and
                // empty text matches on tenant only. Example: text "Ab", tenant "t1", not exact
                // gives +(SearchContent:*ab*) +(TenantId:t1).
                var query = parser.Parse(exactMatch && !string.IsNullOrEmpty(text)
                    ? $"+(SearchContent:\"{escapedText}\")  +(TenantId:{escapedTenantId})"
                    : !string.IsNullOrEmpty(text)
                        ? $"+(SearchContent:*{escapedText}*)  +(TenantId:{escapedTenantId})"
                        : $"+(TenantId:{escapedTenantId})");
                searcher = new IndexSearcher(index, true);
                // At most limit hits are returned, 2000 by default.
                TopDocs hits = searcher.Search(query, limit);
                int resultsCount = hits.ScoreDocs.Length;
                Console.WriteLine("Found {0} results", resultsCount);
                var list = new List<SearchResult>();
                for (int i = 0; i < resultsCount; i++)
                {
                    ScoreDoc scoreDoc = hits.ScoreDocs[i];
                    var score = (float) scoreDoc.Score;
                    int docId = scoreDoc.Doc;
                    Lucene.Net.Documents.Document doc = searcher.Doc(docId);
                    list.Add(new SearchResult()
                    {
                        EntityId = doc.Get("Id"),
                        EntityName = doc.Get("Name"),
                        EntityType = doc.Get("EntityType"),
                        SearchContent = doc.Get("SearchContent"),
                        Score = score
                    });
                }
                
                // Results are ordered by score, highest first, before Distinct is applied.
                return list.OrderByDescending(x => x.Score).Distinct().ToList();
                }
                finally
                {
                    if (searcher != null) searcher.Dispose();
                    index.Dispose();
                    analyzer.Dispose();
                }
            }
        }
        
        /// <summary>
        /// Example: master {1,2} and check {2} log one error naming id 1 and queue 1 with the given
        /// crud type. The tenant id only appears in the log message, and the queued entry has no
        /// error message.
        /// </summary>
        public void CheckAndReport(List<string> masterIds, string masterSource, List<string> checkIds, string checkSource, string tenantId, LuceneEntityType entityType, LuceneCrudType crud)
        {
            var masterNotInCheckIds = masterIds.Where(x => !checkIds.Contains(x)).Select(x => x).ToList();
            if (masterNotInCheckIds.Any())
            {
                _logger.LogError($"{entityType} - {checkSource} is missing some ids according to {masterSource} in tenantId: {tenantId}. Ids are: {string.Join(",", masterNotInCheckIds)}");
                
                foreach (var masterNotInCheckId in masterNotInCheckIds)
                {
                    _searchLuceneUpdateService.AddIfNotExists(new AddSaveParam()
                    {
                        EntityId = masterNotInCheckId,
                        LuceneCrudType = crud,
                        EntityType = entityType,
                    });
                }
            }
        }
    }
}
