/*
 * Backs the admin settings pages. Most public methods first check the developer policy, then open
 * a scope and resolve SettingAdministrationService to read definitions, stored values, tenants or
 * users, or to save. Stored definitions are merged with the in-memory context setting list, so
 * settings known only in memory still appear. Details builds on List and Save builds on Details,
 * so the authorization check runs again at each step of that chain. The two optional context
 * setting services are only needed for the translation-area lookup.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.DependencyInjection;
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using System.Security.Claims;
using PelveTix.Base.Core.Models.Settings;
using PelveTix.Base.Core.Services.Setting;
using PelveTix.Shared.Core.Definitions;
using PelveTix.Shared.Core.Definitions.Settings;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Core.Models.Settings;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Server.Helpers;
using PelveTix.Shared.Server.Services;
using PelveTix.Shared.Server.Services.ContextSettings;
using PelveTix.Base.Server.Code.Assemblys;

namespace PelveTix.Base.Server.Areas.Admin.WebAppServices;

public class SettingAdministrationWebAppService
{
    /// <summary>
    /// Each call opens its own DI scope and resolves SettingAdministrationService from it, so the
    /// scoped service never outlives one request to this class.
    /// </summary>
    private IServiceScopeFactory _scopeFactory;
    private IAuthorizationService _authorization;
    private IContextSettingListManager _memory;
    private IAssemblyService _assemblies;
    private IEnumerable<ISettingDataType> _levels;
    /// <summary>
    /// Null when the five-argument constructor is used; GetEntitySettingsTranslationAreaJsonAsync
    /// then throws.
    /// </summary>
    private IContextSettingService? _contextSettingService;
    private ISettingDataTypeValidateParamFactory? _settingDataTypeValidateParamFactory;

    public SettingAdministrationWebAppService(
        IServiceScopeFactory scopeFactory,
        IAuthorizationService authorization,
        IContextSettingListManager memory,
        IAssemblyService assemblies,
        IEnumerable<ISettingDataType> levels,
        IContextSettingService contextSettingService,
        ISettingDataTypeValidateParamFactory settingDataTypeValidateParamFactory)
    {
        _scopeFactory = scopeFactory;
        _authorization = authorization;
        _memory = memory;
        _assemblies = assemblies;
        _levels = levels;
        _contextSettingService = contextSettingService;
        _settingDataTypeValidateParamFactory = settingDataTypeValidateParamFactory;
    }

    /// <summary>
    /// Leaves both context setting services null; the null! only suppresses nullability warnings.
    /// </summary>
    public SettingAdministrationWebAppService(
        IServiceScopeFactory scopeFactory,
        IAuthorizationService authorization,
        IContextSettingListManager memory,
        IAssemblyService assemblies,
        IEnumerable<ISettingDataType> levels)
        : this(scopeFactory, authorization, memory, assemblies, levels, null!, null!)
    {
    }

    /// <summary>
    /// Throws UnauthorizedAccessException unless the user meets the PelveTix_Base_Policy_Developer
    /// policy, so the caller stops before any data is read or written.
    /// </summary>
    private async Task AuthorizeAsync(ClaimsPrincipal user)
    {
        var access = await _authorization.AuthorizeAsync(user, "PelveTix_Base_Policy_Developer");
        if (!access.Succeeded)
        {
            throw new UnauthorizedAccessException("You do not have permission to administer entity settings.");
        }
    }

    public async Task<List<SettingAdminDefinition>> ListAsync(ClaimsPrincipal user)
    {
        await AuthorizeAsync(user);
        using var scope = _scopeFactory.CreateScope();
        var definitions = await scope.ServiceProvider
            .GetRequiredService<SettingAdministrationService>()
            .DefinitionsAsync();
        // ToList takes a snapshot of the memory list before the loop. Each memory entry is matched
        // to a stored definition by exact name, and an entry with no match becomes a new
        // definition built from the memory data.
        foreach (var entry in _memory.GetAll().ToList())
        {
            var item = definitions
                .FirstOrDefault(x => x.Name == entry.SettingName);
            if (item == null)
            {
                item = new SettingAdminDefinition
                {
                    Name = entry.SettingName,
                    Description = entry.Description,
                    Module = entry.ModuleName,
                    Category = entry.CategoryName,
                    DataType = entry.DataType,
                    AssemblyQualifiedName = entry.Type?.AssemblyQualifiedName
                };
                definitions.Add(item);
            }

            // Matched and newly added items alike are flagged as in memory, with the memory data
            // type and the number of memory values (0 when the list is null).
            item.InMemory = true;
            item.MemoryDataType = entry.DataType;
            item.MemoryValues = entry.SettingValues?.Count ?? 0;
        }
        return definitions
            .OrderBy(x => x.Name)
            .ToList();
    }

    public async Task<SettingAdminDetails> DetailsAsync(ClaimsPrincipal user, string name)
    {
        // Going through ListAsync applies authorization and the memory merge. SingleOrDefault
        // throws if two definitions share the name, and an unknown name gives the
        // InvalidOperationException below.
        var definitions = await ListAsync(user);
        var definition = definitions.SingleOrDefault(x => x.Name == name)
            ?? throw new InvalidOperationException("The setting no longer exists.");
        using var scope = _scopeFactory.CreateScope();
        var database = await scope.ServiceProvider
            .GetRequiredService<SettingAdministrationService>()
            .ValuesAsync(definition);
        var details = new SettingAdminDetails
        {
            Definition = definition,
            Database = database
        };
        // Memory values come straight from the memory entry, not from the merged definition;
        // ToArray copies them into an array before they are projected.
        var entry = _memory.Get(name);
        if (entry != null)
        {
            details.Memory = [.. entry.SettingValues.ToArray().Select(x =>
            {
                var item = new SettingAdminValue();
                // Level holds the setting data type id of the value.
                item.Level = x.SettingDataTypeId;
                item.EntityId = x.EntityId;
                item.EntityId2 = x.EntityId2;
                item.IsDefault = x.IsDefault;
                // JSON and translation settings already hold their text, so it is passed through.
                // Other types are serialized for display. A JSON value whose data is not a string
                // becomes null.
                item.Json = entry.DataType is SharedSettingDataType.Json or SharedSettingDataType.Translation
                    ? x.Data as string
                    : SharedInstanceHelper.SerializeObject(x.Data);
                return item;
            })];
        }
        return details;
    }

    public async Task<List<SettingAdminChoice>> TenantsAsync(ClaimsPrincipal user)
    {
        // Authorizes, then passes the call to the scoped administration service.
        await AuthorizeAsync(user);
        using var scope = _scopeFactory.CreateScope();
        return await scope.ServiceProvider
            .GetRequiredService<SettingAdministrationService>()
            .TenantsAsync();
    }

    public async Task<List<SettingAdminChoice>> UsersAsync(ClaimsPrincipal user, string search)
    {
        // The search text is passed on unchanged; filtering happens in the administration service.
        await AuthorizeAsync(user);
        using var scope = _scopeFactory.CreateScope();
        return await scope.ServiceProvider
            .GetRequiredService<SettingAdministrationService>()
            .UsersAsync(search);
    }

    public async Task<string?> ActiveTenantAsync(ClaimsPrincipal user, string userId)
    {
        await AuthorizeAsync(user);
        using var scope = _scopeFactory.CreateScope();
        return await scope.ServiceProvider
            .GetRequiredService<SettingAdministrationService>()
            .ActiveTenantAsync(userId);
    }

    public async Task<List<SettingAdminChoice>> ModulesAsync(ClaimsPrincipal user)
    {
        await AuthorizeAsync(user);
        // Keeps assembly names shaped PelveTix.<module>.Server and cuts off the 9-character prefix
        // and 7-character suffix, so PelveTix.Base.Server becomes Base. Names are de-duplicated
        // and sorted, and each choice is built with the module name for both arguments.
        return _assemblies
            .GetServerAssemblys()
            .Select(x => x.GetName().Name ?? string.Empty)
            .Where(x => x.StartsWith("PelveTix.", StringComparison.Ordinal) && x.EndsWith(".Server", StringComparison.Ordinal))
            .Select(x => x[9..^7])
            .Distinct()
            .Select(x => x)
            .OrderBy(x => x)
            .Select(x => new SettingAdminChoice(x, x))
            .ToList();
    }

    /// <summary>
    /// Read without an authorization check.
    /// </summary>
    public string ExecutingModule => _assemblies.GetExecutingModuleName();

    public SettingAdminPreview Preview(
        IEnumerable<SettingAdminValue> values,
        SharedSettingDataType type,
        SettingAdminContext context)
    {
        // Passes the registered setting data types as the levels the preview is resolved against;
        // unlike the other data methods, this one does no authorization check.
        return SettingAdministrationPreview.Build(values, type, context, _levels);
    }

    public async Task<string> GetEntitySettingsTranslationAreaJsonAsync(
        ClaimsPrincipal user,
        string? activeTenantId)
    {
        await AuthorizeAsync(user);
        // With no active tenant there is nothing to resolve, so an empty string is returned after
        // authorization.
        if (string.IsNullOrWhiteSpace(activeTenantId))
        {
            return string.Empty;
        }
        if (_contextSettingService == null || _settingDataTypeValidateParamFactory == null)
        {
            throw new InvalidOperationException("Explicit context settings services are required to resolve Entity Settings translations.");
        }
        // The lookup parameters combine the user's claims, the active tenant and the executing
        // module name.
        var dto = _settingDataTypeValidateParamFactory.Create(
                user,
                activeTenantId,
                _assemblies.GetExecutingModuleName());
        // Reads the translation-area JSON of the EntitySettings translation setting; a null result
        // becomes an empty string.
        var result = _contextSettingService
            .GetSettingTranslationAreaJsonValue(
                PelveTix.Shared.Core.Definitions.SharedSettingsDefinition.Translation.EntitySettings.Key,
                dto,
                true);
        return result ?? string.Empty;
    }

    public async Task SaveAsync(
        ClaimsPrincipal user,
        string name,
        SettingAdminEdit edit,
        bool delete = false)
    {
        await AuthorizeAsync(user);
        // DetailsAsync authorizes again and throws if the name no longer exists, so saving a
        // removed setting fails before any write.
        var details = await DetailsAsync(user, name);
        if (!delete && details.Definition.DataType == SharedSettingDataType.Translation)
        {
            // The merge result is not used; any exception it throws for the edited translation
            // JSON stops the save before the write.
            TranslationJsonMerger.Merge([edit.Json]);
        }
        using var scope = _scopeFactory.CreateScope();
        await scope.ServiceProvider
            .GetRequiredService<SettingAdministrationService>()
            .SaveAsync(name, edit, delete);
    }
}
