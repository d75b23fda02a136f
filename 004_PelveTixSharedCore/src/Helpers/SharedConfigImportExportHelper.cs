/*
 * Reads and writes JSON config data through the injected file handler. A read returns the first
 * entry the handler yields for a base file name, or null when it yields none. A write appends
 * ".json" to the name and turns any exception into false.
 */
using PelveTix.Auth.Contract.SharedInterfaces;

namespace PelveTix.Shared.Core.Helpers;

public class SharedConfigImportExportHelper
{
  public SharedConfigImportExportHelper(IAuthContractJsonConverter jsonConverter, IAuthContractFileHandler fileHandler)
  {
    _jsonConverter = jsonConverter;
    _fileHandler = fileHandler;
  }

  public string ReadJsonDataFromConfigFile(string fileNameWithoutExtension)
  {
    var read = _fileHandler.ReadJsonDataFromFiles(fileNameWithoutExtension);
    if (read.Any())
    {
      return read.ElementAt(0);
    }

    return null;
  }

  /// <summary>
  /// The exception itself is discarded; callers get only false.
  /// </summary>
  public bool WriteJsonDataToConfigFile(string jsonData, string fileNameWithoutExtension)
  {
    try
    {
      var fileName = fileNameWithoutExtension + ".json";
      _fileHandler.WriteJsonDataToFile(jsonData, fileName);
      return true;
    }
    catch
    {
      return false;
    }
  }

  private IAuthContractFileHandler _fileHandler;
  private IAuthContractJsonConverter _jsonConverter;
}
