/*
 * Builds admin lists of settings from two sources: settings registered in memory through the
 * context setting list manager, and settings stored in the database through the storage context.
 * Each public method loads both sources and then merges them. An entry found in both is kept once,
 * as the memory item marked MemoryAndDb, and entries found only in the database are appended after
 * all memory entries. For values, stored JSON is turned back into objects, each entry takes the
 * sort order of its registered data type, and entries equal to the value the current request
 * resolves are flagged as context selected.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using PelveTix.Base.Core.Data;
using PelveTix.Shared.Core.Definitions.Settings;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.Settings;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Server.Services;
using PelveTix.Shared.Server.Helpers;

namespace PelveTix.Base.Server.Areas.Admin.WebAppServices;

public class SettingWebAppService : ISettingWebAppService
{
    private IContextSettingListManager _contextSettingListManager;
    private IStorage _storage;
    /// <summary>
    /// Looked up by Id to copy each data type's SortOrder onto merged value entries.
    /// </summary>
    private IEnumerable<ISettingDataType> _registeredDataTypes;
    
    public SettingWebAppService(
        IContextSettingListManager contextSettingListManager,
        IStorage storage,
        IEnumerable<ISettingDataType> registeredDataTypes,
        ISettingEntityService settingEntityService)
    {
        _contextSettingListManager = contextSettingListManager;
        _storage = storage;
        _registeredDataTypes = registeredDataTypes;
    }

    /// <summary>
    /// A null or empty module name applies no filter; otherwise both sources are filtered before
    /// the merge, which matches definitions by SettingName.
    /// </summary>
    public ServerResponse<List<SettingMergedListDefinitionModel>> GetAllMergedDefinitions(string? moduleName = null)
    {
        var memoryList = GetMemoryDefinitionList(moduleName);
        var dbList = GetDbDefinitionList(moduleName);

        var mergedList = MergeDefinitionLists(memoryList, dbList);

        return new ServerResponse<List<SettingMergedListDefinitionModel>>
        {
            Data = mergedList
        };
    }

    public ServerResponse<List<SettingMergedListValueModel>> GetMergedValues(HttpContext httpContext, string settingName)
    {
        // A missing context or empty setting name returns a response whose Data is null rather
        // than an empty list.
        if (httpContext is null || string.IsNullOrEmpty(settingName))
        {
            return new ServerResponse<List<SettingMergedListValueModel>>
            {
                Data = null
            };
        }

        var memoryList = GetMemoryValueList(settingName);
        var dbList = GetDbValueList(settingName);

        var mergedList = MergeValueLists(memoryList, dbList);

        foreach (var listItem in mergedList)
        {
            // Entries whose data type id has no registered type keep the SortOrder the model
            // starts with.
            var dataType = _registeredDataTypes.FirstOrDefault(x => x.Id == listItem.SettingDataTypeId);
            if (dataType is not null)
            {
                listItem.SortOrder = dataType.SortOrder;
            }
        }

        var userId = httpContext.User.UserId();
        var tenantId = httpContext.GetActiveTenantIdCookie();
        // Null when the request cannot resolve the setting, since lookup failures are swallowed;
        // then no entry is marked selected.
        var contextSettingValue = TryGetSettingEntityContextValue(httpContext, settingName);
        if (contextSettingValue is not null)
        {
            foreach (var listItem in mergedList)
            {
                // Entries match when they have the same data type and the ToString text of both
                // data objects compares equal with string.Compare.
                if (listItem.Data is not null
                    && listItem.SettingDataTypeId == contextSettingValue.SettingDataTypeId
                    && string.Compare(contextSettingValue.Data.ToString(), listItem.Data.ToString()) == 0)
                {
                    // Default values are selected on the data match alone. User and tenant values
                    // must also carry the current user id or active tenant cookie id in either
                    // entity id. Any other data type is never selected.
                    if (contextSettingValue.SettingDataTypeId == "SDT_DEFAULT")
                    {
                        listItem.IsContextSelected = true;
                    }
                    else if (contextSettingValue.SettingDataTypeId == "SDT_USER")
                    {
                        if (listItem.EntityId == userId || listItem.EntityId2 == userId)
                        {
                            listItem.IsContextSelected = true;
                        }
                    }
                    else if (contextSettingValue.SettingDataTypeId == "SDT_TENANT")
                    {
                        if (listItem.EntityId == tenantId || listItem.EntityId2 == tenantId)
                        {
                            listItem.IsContextSelected = true;
                        }
                    }
                }
            }
        }

        // Highest sort order first, so a type with order 20 lists before one with 10. The sort is
        // stable, so ties keep merged order with memory entries first.
        mergedList = mergedList.OrderByDescending(x => x.SortOrder).ToList();

        return new ServerResponse<List<SettingMergedListValueModel>>
        {
            Data = mergedList
        };
    }
    
    /// <summary>
    /// Returns an empty list when the manager has no entry for the name or the entry has no values.
    /// </summary>
    private List<SettingMergedListValueModel> GetMemoryValueList(string settingName)
    {
        var valueList = _contextSettingListManager.Get(settingName);
        if (valueList is not null && valueList.SettingValues is not null)
        {
            var result = valueList.SettingValues.Select(x => new SettingMergedListValueModel()
            {
                SettingName = settingName,
                SettingDataTypeId = x.SettingDataTypeId,
                EntityId = x.EntityId,
                EntityId2 = x.EntityId2,
                Data = x.Data,
                IsDefault = x.IsDefault,
                SettingMergedListType = SettingMergedListType.Memory
            });
            var list = result.ToList();
            return list;
        }
        return new List<SettingMergedListValueModel>();
    }

    private List<SettingMergedListValueModel> GetDbValueList(string settingName)
    {
        // Only non-deleted values whose definition carries this setting name are read. IsDefault
        // is true only for the SDT_DEFAULT data type.
        var result = _storage.SettingEntityValues
            .Where(x => x.SettingEntityDefinition.SettingName == settingName
                && x.DeletedUtc == null)
            .Select(x => new SettingMergedListValueModel
            {
                SettingName = settingName,
                SettingDataTypeId = x.SettingEntityDataTypeId,
                EntityId = x.EntityId,
                EntityId2 = x.EntityId2,
                IsDefault = x.SettingEntityDataTypeId == "SDT_DEFAULT",
                SettingMergedListType = SettingMergedListType.Db,
                DbSpecific = new SettingDbSpecificModel
                {
                    AssemblyQualifiedName = x.SettingEntityDefinition.AssemblyQualifiedName,
                    JsonData = x.JsonData,
                }
            }).ToList();
        // Runs on the rows loaded by ToList, rebuilding each Data object from the stored type name
        // and JSON.
        foreach (var listItem in result)
        {
            listItem.Data = SharedInstanceHelper.Create(listItem.DbSpecific.AssemblyQualifiedName,
            listItem.DbSpecific.JsonData);
        }
        return result;
    }

    /// <summary>
    /// Entries match on data type id, EntityId and EntityId2 together. Example: memory holds
    /// (SDT_USER, u1) and the database holds (SDT_USER, u1) and (SDT_TENANT, t1); the result is the
    /// memory item marked MemoryAndDb followed by the tenant item. The memory item keeps its own
    /// Data and has no DbSpecific.
    /// </summary>
    private List<SettingMergedListValueModel> MergeValueLists(List<SettingMergedListValueModel> memorySettingValueList, List<SettingMergedListValueModel> dbSettingValueList)
    {
        List<SettingMergedListValueModel> result = new();
        foreach (var settingValueListItem in memorySettingValueList)
        {
            var existing = dbSettingValueList.FirstOrDefault(x => x.SettingDataTypeId == settingValueListItem.SettingDataTypeId
                && x.EntityId == settingValueListItem.EntityId
                && x.EntityId2 == settingValueListItem.EntityId2);
            if (existing is not null)
            {
                settingValueListItem.SettingMergedListType = SettingMergedListType.MemoryAndDb;
                // Removes the match from the caller's database list so it is not appended again
                // below. Only the first match is removed, so a second database entry with the same
                // key is still appended.
                dbSettingValueList.Remove(existing);
            }

            result.Add(settingValueListItem);
        }
        foreach (var settingValueListItem in dbSettingValueList)
        {
            result.Add(settingValueListItem);
        }
        return result;
    }

    /// <summary>
    /// Any exception from GetSettingValue is swallowed and yields null.
    /// </summary>
    private SettingEntityContextValue TryGetSettingEntityContextValue(HttpContext httpContext, string settingName)
    {
        SettingEntityContextValue result = null;

        try
        {
            result = httpContext.GetSettingValue(settingName);
        }
        catch
        {
        }
        
        return result;
    }

    /// <summary>
    /// Same merge as MergeValueLists but keyed only by SettingName, and it also removes matches
    /// from the passed database list.
    /// </summary>
    private List<SettingMergedListDefinitionModel> MergeDefinitionLists(List<SettingMergedListDefinitionModel> memorySettingList, List<SettingMergedListDefinitionModel> dbSettingList)
    {
        List<SettingMergedListDefinitionModel> result = new();
        foreach (var settingListItem in memorySettingList)
        {
            var existing = dbSettingList.FirstOrDefault(x => x.SettingName == settingListItem.SettingName);
            if (existing is not null)
            {
                settingListItem.SettingMergedListType = SettingMergedListType.MemoryAndDb;
                dbSettingList.Remove(existing);
            }

            result.Add(settingListItem);
        }
        foreach (var settingListItem in dbSettingList)
        {
            result.Add(settingListItem);
        }
        return result;
    }

    private List<SettingMergedListDefinitionModel> GetMemoryDefinitionList(string? moduleName = null)
    {
        var memoryList = _contextSettingListManager.GetAll();
        // TypeName comes from the registered Type, while database definitions derive it from the
        // stored assembly-qualified name.
        var result = memoryList.Select(x => new SettingMergedListDefinitionModel
        {
            SettingName = x.SettingName,
            Description = x.Description,
            ExampleData = x.ExampleData,
            ModuleName = x.ModuleName,
            CategoryName = x.CategoryName,
            SubCategoryName = x.SubCategoryName,
            AddedDirectlyInMemory = x.AddedDirectlyInMemory,
            TypeName = x.Type.Name,
            SettingMergedListType = SettingMergedListType.Memory,
        });
        // Filters the projected in-memory sequence after GetAll, not the manager itself.
        if (!string.IsNullOrEmpty(moduleName))
        {
            result = result.Where(x => x.ModuleName == moduleName);
        }
        var list = result.ToList();
        return list;
    }

    private List<SettingMergedListDefinitionModel> GetDbDefinitionList(string? moduleName = null)
    {
        // Only definitions without a deletion time are read, with the example JSON kept for
        // conversion after loading.
        var source = _storage.SettingEntityDefinitions.Where(x => x.DeletedUtc == null)
            .Select(x => new SettingMergedListDefinitionModel
            {
                SettingName = x.SettingName,
                Description = x.Description,
                ModuleName = x.ModuleName,
                CategoryName = x.CategoryName,
                SubCategoryName = x.SubCategoryName,
                AddedDirectlyInMemory = false,
                SettingMergedListType = SettingMergedListType.Db,
                DbSpecific = new SettingDbSpecificModel
                {
                    AssemblyQualifiedName = x.AssemblyQualifiedName,
                    JsonData = x.ExampleJsonData,
                }
            });
        // Composed onto the query before ToList, so the module filter is part of the database
        // query.
        if (!string.IsNullOrEmpty(moduleName))
        {
            source = source.Where(x => x.ModuleName == moduleName);
        }

        var list = source.ToList();

        foreach (var dbItem in list)
        {
            // Both the JSON and the type name must be present; otherwise ExampleData and TypeName
            // stay unset.
            if (!string.IsNullOrEmpty(dbItem.DbSpecific.JsonData)
                && !string.IsNullOrEmpty(dbItem.DbSpecific.AssemblyQualifiedName))
            {
                try
                {
                    // A failure in either step is swallowed. If Create succeeds but Type.GetType
                    // returns null, ExampleData is set while TypeName stays unset.
                    dbItem.ExampleData = SharedInstanceHelper.Create(dbItem.DbSpecific.AssemblyQualifiedName,
                        dbItem.DbSpecific.JsonData);
                    dbItem.TypeName = Type.GetType(dbItem.DbSpecific.AssemblyQualifiedName)!.Name;
                }
                catch
                {
                }
            }
        }

        return list;
    }
}
