/*
 * Orders, validates and logs items that implement IConfigSortable, and maps each
 * ConfigSortableType to the ordering its items use. The two sorting methods return new lists
 * sorted by GetSortOrder. GetItemInHighestOrder takes the last element, so it returns the highest
 * order only when given an ascending list. Validate reads the name, module name and sort order and
 * sends each failure through HandleError, which logs and may throw. Each overload that takes a
 * ConfigSortableType turns it into a string and calls the string overload, and all action messages
 * are built by GetLogMessage and written at Debug level.
 */
using Microsoft.Extensions.Logging;
using PelveTix.Auth.Contract.ConfigEntities.Importers;
using PelveTix.Auth.Contract.Definitions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PelveTix.Shared.Core.Helpers;

public static class SharedConfigSortableHelper
{
  /// <summary>
  /// Returns a new list sorted ascending by sort order and leaves the input unchanged; null gives
  /// null. Through interface covariance the type test passes only when T is a reference type
  /// implementing IConfigSortable, so a List of any other T throws. OrderBy is stable, so items
  /// with equal orders keep their input order: orders 2, 1, 2 on A, B, C give B, A, C.
  /// </summary>
  public static List<T> GetItemsInExecutionOrder<T>(this List<T> configSortableInputItems)
  {
    if (configSortableInputItems == null)
    {
      return null;
    }

    if (configSortableInputItems is IEnumerable<IConfigSortable>)
    {
      var items = ((IEnumerable<IConfigSortable>)configSortableInputItems).OrderBy(x => x.GetSortOrder()).ToList();
      var returnList = new List<T>();
      foreach (var item in items)
      {
        var toAdd = (T)item;
        returnList.Add(toAdd);
      }

      return returnList;
    }

    throw new System.Exception("Not supporting IConfigSortable");
  }

  /// <summary>
  /// Works like GetItemsInExecutionOrder but puts the highest sort order first. OrderByDescending
  /// is also stable, so orders 2, 1, 2 on A, B, C give A, C, B.
  /// </summary>
  public static List<T> GetItemsInDescendingOrder<T>(this List<T> configSortableInputItems)
  {
    if (configSortableInputItems == null)
    {
      return null;
    }

    if (configSortableInputItems is IEnumerable<IConfigSortable>)
    {
      var items = ((IEnumerable<IConfigSortable>)configSortableInputItems).OrderByDescending(x => x.GetSortOrder()).ToList();
      var returnList = new List<T>();
      foreach (var item in items)
      {
        var toAdd = (T)item;
        returnList.Add(toAdd);
      }

      return returnList;
    }

    throw new System.Exception("Not supporting IConfigSortable");
  }

  /// <summary>
  /// Does no sorting and no null check, only returning the last element, so the input must already
  /// be ascending, as GetItemsInExecutionOrder returns it. An empty list makes Last throw
  /// InvalidOperationException.
  /// </summary>
  public static T GetItemInHighestOrder<T>(this List<T> configSortableInputItems)
  {
    return configSortableInputItems.Last();
  }

  /// <summary>
  /// AppConfigDefinition maps to HighestOrderWithMerge, four types map to Descending and sixteen
  /// map to Ascending. Any value without a case here throws, so each ConfigSortableType that is
  /// used needs an entry.
  /// </summary>
  public static ConfigSortableOrder GetSortableOrderByType(ConfigSortableType type)
  {
    // Undefined is never returned, because each case assigns a value and default throws.
    ConfigSortableOrder sortableOrder = ConfigSortableOrder.Undefined;

    switch (type)
    {
      case ConfigSortableType.AppConfigDefinition:
        sortableOrder = ConfigSortableOrder.HighestOrderWithMerge;
        break;
      case ConfigSortableType.CustomConfigImportExporter:
      case ConfigSortableType.TenantConfigDefinition:
      case ConfigSortableType.UserConfigDefinition:
      case ConfigSortableType.FileTransformationExecutor:
        sortableOrder = ConfigSortableOrder.Descending;
        break;

      case ConfigSortableType.StartupConfigureService:
      case ConfigSortableType.StartupConfigureApplication:
      case ConfigSortableType.ApplicationConfigImporter:
      case ConfigSortableType.TenantConfigImporter:
      case ConfigSortableType.UserConfigImporter:
      case ConfigSortableType.DatabaseResolver:
      case ConfigSortableType.DatabaseUpdateConfigure:
      case ConfigSortableType.DependencyResolver:
      case ConfigSortableType.AuthInMemoryTestData:
      case ConfigSortableType.FoundationDataInjector:
      case ConfigSortableType.DemoDataSetup:
      case ConfigSortableType.RoutingDefinition:
      case ConfigSortableType.SettingSetup:
      case ConfigSortableType.ImpersonateFilter:
      case ConfigSortableType.RegisterUserAppendProvider:
      case ConfigSortableType.BackgroundJob:
        sortableOrder = ConfigSortableOrder.Ascending;

        break;
      default:
        throw new Exception($"{type} is not supported.");
    }

    return sortableOrder;
  }

  public static void Validate(ILogger logger, ConfigSortableType type, IConfigSortable configSortableService, bool throwExceptionIfValidateError = true)
  {
    Validate(logger, type.ToString(), configSortableService, throwExceptionIfValidateError);
  }
  /// <summary>
  /// Checks the name, then the module name, then the sort order. When throwExceptionIfValidateError
  /// is true the first failure throws and later checks do not run. When it is false each failure is
  /// only logged and the method returns normally.
  /// </summary>
  public static void Validate(ILogger logger, string type, IConfigSortable configSortableService, bool throwExceptionIfValidateError = true)
  {
    var name = configSortableService.GetName();
    var sortOrder = configSortableService.GetSortOrder();
    var typeString = type.ToString();
    var moduleName = configSortableService.GetModuleName();

    if (string.IsNullOrEmpty(name))
    {
      var errorMessage = typeString + " can't be configured since no valid Name! Empty or null.";

      HandleError(logger, throwExceptionIfValidateError, errorMessage);
    }

    if (string.IsNullOrEmpty(moduleName))
    {
      var errorMessage = typeString + " can't be configured since no valid Module Name! Empty or null.";

      HandleError(logger, throwExceptionIfValidateError, errorMessage);
    }

    // The sort order must be above zero. The check is skipped when the name is empty, so a
    // nameless service reports one error, not two. Example: type BackgroundJob, name "Jobs" and
    // order 0 give "BackgroundJob: Jobs can't be configured! Please set a sort order larger than
    // zero!".
    if (sortOrder <= 0 && !string.IsNullOrEmpty(name))
    {
      var errorMessage = typeString + ": " + name + " can't be configured! Please set a sort order larger than zero!";
      HandleError(logger, throwExceptionIfValidateError, errorMessage);
    }
  }

  public static void LogUpdated(ILogger logger, ConfigSortableType type, IConfigSortable configSortableService)
  {
    LogUpdated(logger, type.ToString(), configSortableService);
  }
  public static void LogUpdated(ILogger logger, string type, IConfigSortable configSortableService)
  {
    Log(logger, type, configSortableService, ConfigSortableAction.Updated);
  }

  public static void LogFinished(ILogger logger, ConfigSortableType type, IConfigSortable configSortableService)
  {
    LogFinished(logger, type.ToString(), configSortableService);
  }
  public static void LogFinished(ILogger logger, string type, IConfigSortable configSortableService)
  {
    Log(logger, type, configSortableService, ConfigSortableAction.Finished);
  }

  public static void LogConfigured(ILogger logger, ConfigSortableType type, IConfigSortable configSortableService)
  {
    LogConfigured(logger, type.ToString(), configSortableService);
  }
  public static void LogConfigured(ILogger logger, string type, IConfigSortable configSortableService)
  {
    Log(logger, type, configSortableService, ConfigSortableAction.Configured);
  }

  /// <summary>
  /// This LogSkipped overload is the only logging helper here written as an extension method on
  /// ILogger; the others take the logger as an ordinary first argument.
  /// </summary>
  public static void LogSkipped(this ILogger logger, ConfigSortableType type, IConfigSortable configSortableService)
  {
    LogSkipped(logger, type.ToString(), configSortableService);
  }
  public static void LogSkipped(ILogger logger, string type, IConfigSortable configSortableService)
  {
    Log(logger, type, configSortableService, ConfigSortableAction.Skipped);
  }

  public static void LogRegistered(ILogger logger, ConfigSortableType type, IConfigSortable configSortableService)
  {
    LogRegistered(logger, type.ToString(), configSortableService);
  }
  public static void LogRegistered(ILogger logger, string type, IConfigSortable configSortableService)
  {
    Log(logger, type, configSortableService, ConfigSortableAction.Registered);
  }

  public static void LogInjected(ILogger logger, ConfigSortableType type, IConfigSortable configSortableService)
  {
    LogInjected(logger, type.ToString(), configSortableService);
  }
  public static void LogInjected(ILogger logger, string type, IConfigSortable configSortableService)
  {
    Log(logger, type, configSortableService, ConfigSortableAction.Injected);
  }

  public static void Log(ILogger logger, ConfigSortableType type, IConfigSortable configSortableService, ConfigSortableAction configSortableAction, string resultMessage = null)
  {
    Log(logger, type.ToString(), configSortableService, configSortableAction, resultMessage);
  }
  /// <summary>
  /// All action logging ends here at Debug level, so these lines appear only when Debug is enabled
  /// for the logger.
  /// </summary>
  public static void Log(ILogger logger, string type, IConfigSortable configSortableService, ConfigSortableAction configSortableAction, string resultMessage = null)
  {
    var message = GetLogMessage(type, configSortableService, configSortableAction, resultMessage);
    LoggerExtensions.LogDebug(logger, message);
  }

  /// <summary>
  /// double.ToString uses the current culture, so a culture with a decimal comma writes "2,5";
  /// replacing the comma makes the logged value "2.5" there as well.
  /// </summary>
  public static string GetSortOrderAsString(double sortOrder)
  {
    return sortOrder.ToString().Replace(",", ".");
  }

  public static void LogDataImportResult(ILogger logger, ConfigSortableType type, IConfigSortable configSortableService, DataImportResult dataImportResult)
  {
    LogDataImportResult(logger, type.ToString(), configSortableService, dataImportResult);
  }
  /// <summary>
  /// Writes, in this order, a Finished line with the outcome, each Logg line at Debug, each
  /// exception at Error, and a SummedUp line with the counts. Logg and Exceptions are read through
  /// Count, so both must be non-null.
  /// </summary>
  public static void LogDataImportResult(ILogger logger, string type, IConfigSortable configSortableService, DataImportResult dataImportResult)
  {
    string resultMessage;

    if (dataImportResult.IsSuccessful)
    {
      resultMessage = "Success!";
    }
    else
    {
      resultMessage = "Failed!";
    }

    // Outcome: "Failed!" when not successful, "Nothing has changed!" when successful but not
    // dirty, and "Success!" when successful and dirty.
    if (dataImportResult.IsSuccessful && !dataImportResult.IsDirty)
    {
      resultMessage = "Nothing has changed!";
    }

    Log(logger, type, configSortableService, ConfigSortableAction.Finished, resultMessage);

    if (dataImportResult.Logg.Count > 0)
    {
      foreach (var logLine in dataImportResult.Logg)
      {
        logger.LogDebug(logLine);
      }
    }

    if (dataImportResult.Exceptions.Count > 0)
    {
      foreach (var exception in dataImportResult.Exceptions)
      {
        // The text is extended only with messages that exist. With an inner exception it reads
        // "Failed! Exception throwed!, Exception Message: ..., Inner Exception Message: ...". The
        // exception object is passed to LogError as well.
        var message = "Failed! Exception throwed!";
        if (exception.Message != null)
        {
          message += ", Exception Message: " + exception.Message;
          if (exception.InnerException != null && exception.InnerException.Message != null)
          {
            message += ", Inner Exception Message: " + exception.InnerException.Message;
          }
        }

        LoggerExtensions.LogError(logger, exception, message);
      }
    }

    // Example: 2 added, 1 modified and 0 deleted out of 10 give "Summary: added: 2, modified: 1,
    // deleted: 0 (10) items".
    resultMessage = $"Summary: added: {dataImportResult.AddedItems}, modified: {dataImportResult.ModifiedItems}, deleted: {dataImportResult.DeletedItems} ({dataImportResult.TotalItems}) items";
    Log(logger, type, configSortableService, ConfigSortableAction.SummedUp, resultMessage);
  }

  /// <summary>
  /// Example: type "BackgroundJob", name "Cleanup", module "Base", sort order 2.5 and action
  /// Finished give "BackgroundJob: 'Cleanup' has completed action: 'finished', module: 'Base', sort
  /// order: 2.5". A non-empty resultMessage appends ", result: '...'".
  /// </summary>
  public static string GetLogMessage(string type, IConfigSortable configSortableService, ConfigSortableAction configSortableAction, string resultMessage = null)
  {
    var name = configSortableService.GetName();
    var moduleName = configSortableService.GetModuleName();
    var sortOrder = configSortableService.GetSortOrder();
    var action = configSortableAction.ToString().ToLower();

    var baseMessage = type + ": '" + name + "' has completed action: '" + action + "', module: '" + moduleName + "', sort order: " + GetSortOrderAsString(sortOrder);

    if (!string.IsNullOrEmpty(resultMessage))
    {
      baseMessage = baseMessage + ", result: '" + resultMessage + "'";
    }

    return baseMessage;
  }

  /// <summary>
  /// Logs the message at Error level before deciding whether to throw, so a thrown failure is also
  /// in the log.
  /// </summary>
  public static void HandleError(ILogger logger, bool throwExceptionIfValidateError, string errorMessage)
  {
    logger.LogError(errorMessage);
    if (throwExceptionIfValidateError)
    {
      throw new Exception(errorMessage);
    }
  }
}
