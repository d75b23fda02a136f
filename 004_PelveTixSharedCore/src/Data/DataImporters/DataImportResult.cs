using System;
using System.Collections.Generic;

namespace PelveTix.Shared.Core.Data.DataImporters
{
    /// <summary>
    /// Counts and errors from one import job. The job name is required, and an empty name throws in
    /// the constructor.
    /// </summary>
    public class DataImportResult
    {
        public DataImportResult(string nameOfImportJob)
        {
            if (string.IsNullOrEmpty(nameOfImportJob)) throw new Exception("DataImportResult failure. Name of job is missing!");
            NameOfImportJob = nameOfImportJob;

            Exceptions = new List<Exception>();
            Logg = new List<string>();
        }

        public string NameOfImportJob { get; set; }
        public int AddedItems { get; set; }
        public int ModifiedItems { get; set; }
        public int DeletedItems { get; set; }

        /// <summary>
        /// Sums every kind of change. For example, 2 added, 1 modified and 0 deleted gives 3.
        /// </summary>
        public int TotalItems => AddedItems + ModifiedItems + DeletedItems;
        public List<Exception> Exceptions { get; set; }
        public List<string> Logg { get; set; }

        /// <summary>
        /// Success depends only on recorded exceptions, not on whether anything changed.
        /// </summary>
        public bool IsSuccessful => Exceptions.Count == 0;
        /// <summary>
        /// True when at least one item was added, modified or deleted.
        /// </summary>
        public bool IsDirty => TotalItems > 0;
    }
}
