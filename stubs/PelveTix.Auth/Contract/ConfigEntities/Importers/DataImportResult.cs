// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.
using System;
using System.Collections.Generic;
using PelveTix.Auth.Contract.Definitions;

namespace PelveTix.Auth.Contract.ConfigEntities.Importers
{
    /// <summary>
    /// Counts, log lines and errors of one importer's run. The importer is required.
    /// </summary>
    public class DataImportResult
    {
        public DataImportResult(IConfigSortable importer)
        {
            Importer = importer ?? throw new ArgumentNullException(nameof(importer));
        }

        public IConfigSortable Importer { get; }
        public int AddedItems { get; set; }
        public int ModifiedItems { get; set; }
        public int DeletedItems { get; set; }
        public int TotalItems => AddedItems + ModifiedItems + DeletedItems;
        public List<Exception> Exceptions { get; set; } = new List<Exception>();
        public List<string> Logg { get; set; } = new List<string>();

        /// <summary>
        /// True when no exception was recorded, whether or not anything changed.
        /// </summary>
        public bool IsSuccessful => Exceptions == null || Exceptions.Count == 0;

        /// <summary>
        /// True when at least one item was added, modified or deleted.
        /// </summary>
        public bool IsDirty => TotalItems > 0;
    }

    /// <summary>
    /// The data one exporter produced, with its log lines and errors. The exporter is required.
    /// </summary>
    public class DataExportResult
    {
        public DataExportResult(IConfigSortable exporter)
        {
            Exporter = exporter ?? throw new ArgumentNullException(nameof(exporter));
        }

        public IConfigSortable Exporter { get; }
        public string Data { get; set; }
        public List<Exception> Exceptions { get; set; } = new List<Exception>();
        public List<string> Logg { get; set; } = new List<string>();
    }
}
