namespace PelveTix.Base.Core.Data.DataImporters;

/// <summary>
/// Interface for data import services
/// </summary>
public interface IDataImporter
{
    /// <summary>
    /// Imports data
    /// </summary>
    void Import();
}
