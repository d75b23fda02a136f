/*
 * A sortable import and export of a custom config file named without extension. Import takes JSON
 * text, Export returns a result, and each direction has its own enabled flag.
 */
using PelveTix.Auth.Contract.ConfigEntities.Importers;
using PelveTix.Auth.Contract.Definitions;

namespace PelveTix.Shared.Core.Services
{
    public interface ICustomConfigImportExporter : IConfigSortable
    {
        public string FileNameWithoutExtension { get; }
        public DataImportResult Import(string jsonData);
        public DataExportResult Export();
        public bool ImportEnabled { get; }
        public bool ExportEnabled { get; }
    }

}
