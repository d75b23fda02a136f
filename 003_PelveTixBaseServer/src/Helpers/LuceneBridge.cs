using Lucene.Net.Analysis;
using Directory = Lucene.Net.Store.Directory;
using Lucene.Net.Util;
using LuceneIndex = Lucene.Net.Index;
using LuceneSearch = Lucene.Net.Search;

namespace PelveTix.Base.Server.Helpers
{
    // The search and advanced filter helpers call the Lucene.Net 3 API, while the served Lucene.Net
    // is 4.8. These classes give them the 3.x forms they use (the version constants, an index writer
    // opened with a create flag and optimised, the index-exists check, a searcher over a directory,
    // the query parsers) on top of 4.8; these classes take the place of the Lucene classes of the
    // same names within PelveTix.Base.Server.Helpers.

    /// <summary>
    /// Lucene 3's IndexWriter forms on Lucene 4.8: create true starts a new index, false appends.
    /// </summary>
    public class IndexWriter : LuceneIndex.IndexWriter
    {
        public IndexWriter(Directory directory, Analyzer analyzer, bool create, MaxFieldLength maxFieldLength)
            : base(directory, new LuceneIndex.IndexWriterConfig(LuceneVersion.LUCENE_48, analyzer)
            {
                OpenMode = create ? LuceneIndex.OpenMode.CREATE : LuceneIndex.OpenMode.APPEND
            })
        {
        }

        /// <summary>
        /// Merges the index down to one segment.
        /// </summary>
        public void Optimize()
        {
            ForceMerge(1);
        }

        /// <summary>
        /// Lucene 4 keeps no field length limit; the only limit the callers ask for is none.
        /// </summary>
        public sealed class MaxFieldLength
        {
            public static readonly MaxFieldLength UNLIMITED = new MaxFieldLength();

            private MaxFieldLength()
            {
            }
        }
    }

    /// <summary>
    /// Lucene 3's IndexReader.IndexExists on Lucene 4.8.
    /// </summary>
    public static class IndexReader
    {
        public static bool IndexExists(Directory directory)
        {
            return LuceneIndex.DirectoryReader.IndexExists(directory);
        }
    }

    /// <summary>
    /// Lucene 3's searcher over a directory on Lucene 4.8: it opens a reader of the directory and
    /// closes it when disposed. Lucene 4 readers are always read-only.
    /// </summary>
    public class IndexSearcher : LuceneSearch.IndexSearcher, IDisposable
    {
        private readonly LuceneIndex.IndexReader _reader;

        public IndexSearcher(Directory directory, bool readOnly = true)
            : this(LuceneIndex.DirectoryReader.Open(directory))
        {
        }

        private IndexSearcher(LuceneIndex.IndexReader reader)
            : base(reader)
        {
            _reader = reader;
        }

        public void Dispose()
        {
            _reader.Dispose();
        }
    }
    /// <summary>
    /// Lucene 3's QueryParsers.MultiFieldQueryParser, which Lucene 4.8 keeps in the Classic query
    /// parser package.
    /// </summary>
    public class MultiFieldQueryParser : Lucene.Net.QueryParsers.Classic.MultiFieldQueryParser
    {
        public MultiFieldQueryParser(LuceneVersion matchVersion, string[] fields, Analyzer analyzer)
            : base(matchVersion, fields, analyzer)
        {
        }
    }

    /// <summary>
    /// Lucene 3's QueryParsers.QueryParser, of which the callers use the static Escape; Lucene 4.8
    /// keeps it in the Classic query parser package.
    /// </summary>
    public class QueryParser : Lucene.Net.QueryParsers.Classic.QueryParser
    {
        protected QueryParser(LuceneVersion matchVersion, string field, Analyzer analyzer)
            : base(matchVersion, field, analyzer)
        {
        }
    }
}

namespace Lucene.Net.Util
{
    /// <summary>
    /// Lucene 3's Version constants, as Lucene 4.8's LuceneVersion values.
    /// </summary>
    public static class Version
    {
        public const LuceneVersion LUCENE_30 = LuceneVersion.LUCENE_30;
    }
}
