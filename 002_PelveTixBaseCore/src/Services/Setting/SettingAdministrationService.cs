/*
 * Backs the settings administration editor from the database. It lists live setting definitions
 * and their values, supplies tenant and user choices for picking an entity, and writes edits back.
 * Definitions, values, users and tenant selections are soft-deleted through DeletedUtc, and
 * queries on them skip rows where it is set. Reads use AsNoTracking, while SaveAsync loads tracked
 * rows so that the single SaveChangesAsync at its end writes them. Values reach the editor with
 * their original JSON and ModifiedUtc, which SaveAsync compares against the stored row.
 * DisplayJson and SaveAsync pair up: string-typed values are unwrapped for display and wrapped
 * again when saved.
 */
using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Base.Core.Data.Entities.AuthSync;
using PelveTix.Base.Core.Data.Entities.Setting;
using PelveTix.Base.Core.Models.Settings;
using PelveTix.Shared.Core.Definitions;
using PelveTix.Shared.Core.Helpers;

namespace PelveTix.Base.Core.Services.Setting;

/// <summary>
/// Database-backed back end for the administration settings editor.
/// </summary>
public class SettingAdministrationService
{
    private readonly IStorage _storage;

    public SettingAdministrationService(IStorage storage)
    {
        _storage = storage;
    }

    /// <summary>
    /// Returns all live database definitions without reading the value payloads.
    /// </summary>
    public async Task<List<SettingAdminDefinition>> DefinitionsAsync()
    {
        // DatabaseValues counts only live values inside the projection, so the value JSON payloads
        // are not loaded here.
        return await _storage.SettingEntityDefinitions
            .AsNoTracking()
            .Where(x => x.DeletedUtc == null)
            .OrderBy(x => x.SettingName)
            .Select(x => new SettingAdminDefinition
            {
                Id = x.SettingEntityDefinitionId,
                Name = x.SettingName,
                Description = x.Description,
                Module = x.ModuleName,
                Category = x.CategoryName,
                DataType = x.DataType,
                AssemblyQualifiedName = x.AssemblyQualifiedName,
                DatabaseValues = x.SettingEntityValues.Count(v => v.DeletedUtc == null),
            })
            .ToListAsync();
    }

    /// <summary>
    /// Returns every live value for one definition.
    /// </summary>
    public async Task<List<SettingAdminValue>> ValuesAsync(SettingAdminDefinition definition)
    {
        // A definition without an Id has no stored rows, so an empty list is returned without a
        // query.
        if (definition.Id == null)
            return [];

        // Rows are materialised before the projection because DisplayJson runs in memory, and
        // OriginalJson keeps the stored text unchanged for the concurrency check in SaveAsync.
        return
        [
            .. (await _storage.SettingEntityValues
            .AsNoTracking()
            .Where(x => x.SettingEntityDefinitionId == definition.Id && x.DeletedUtc == null)
            .ToListAsync())
            .Select(x => new SettingAdminValue
            {
                Id = x.SettingEntityValueId,
                Level = x.SettingEntityDataTypeId,
                EntityId = x.EntityId,
                EntityId2 = x.EntityId2,
                Json = DisplayJson(x.JsonData, definition.DataType),
                OriginalJson = x.JsonData,
                ModifiedUtc = x.ModifiedUtc,
                IsDefault = x.SettingEntityDataTypeId == "SDT_DEFAULT",
            })
        ];
    }

    /// <summary>
    /// Keeps plain strings readable while delegating structured data to JSON.
    /// </summary>
    public static string DisplayJson(string json, SharedSettingDataType type)
    {
        // Non-string types are shown exactly as stored. String and translation values are stored
        // as JSON string literals, so the stored "\"abc\"" is shown as abc.
        if (type is not (SharedSettingDataType.String or SharedSettingDataType.Translation))
            return json;

        // The stored "abc" becomes abc, and a stored JSON null becomes the text null. Text that is
        // not a JSON string, such as 42, throws and is shown as stored.
        try
        {
            return JsonSerializer.Deserialize<string>(json) ?? "null";
        }
        catch (JsonException)
        {
            return json;
        }
    }

    /// <summary>
    /// Returns active tenants for the structured tenant editor.
    /// </summary>
    public async Task<List<SettingAdminChoice>> TenantsAsync()
    {
        // Tenants are not filtered here, so inactive ones are listed too, with a marker in their
        // label, for example Main (T1) — inactive.
        return await _storage.AllowedTenants
            .AsNoTracking()
            .OrderBy(x => x.Description)
            .Select(x => new SettingAdminChoice(
                x.TenantId,
                x.Description + " (" + x.TenantId + ")" + (x.IsActive ? "" : " — inactive")))
            .ToListAsync();
    }

    /// <summary>
    /// Searches synchronised and legacy users using visible identifiers.
    /// </summary>
    public async Task<List<SettingAdminChoice>> UsersAsync(string search)
    {
        // Searches shorter than two characters after trimming return nothing.
        if (string.IsNullOrWhiteSpace(search) || search.Trim().Length < 2)
            return [];

        search = search.Trim();

        // Each source is capped at 50 rows, so the merge below can start with up to 100 entries.
        var synced = await _storage.AuthUsers
            .AsNoTracking()
            .Where(x => x.DeletedUtc == null && (x.UserId.Contains(search) || x.DisplayName.Contains(search)))
            .OrderBy(x => x.DisplayName)
            .Select(x => new SettingAdminChoice(x.UserId, x.DisplayName + " (" + x.UserId + ")"))
            .Take(50)
            .ToListAsync();

        var local = await _storage.AuthLocalSimpleUsers
            .AsNoTracking()
            .Where(x => x.DeletedUtc == null && (x.UserId.Contains(search) || x.DisplayName.Contains(search)))
            .OrderBy(x => x.DisplayName)
            .Select(x => new SettingAdminChoice(x.UserId, x.DisplayName + " (" + x.UserId + ")"))
            .Take(50)
            .ToListAsync();

        // DistinctBy keeps the first occurrence, so a user found in both tables keeps its
        // synchronised label. The merged list is sorted by label and cut back to 50.
        return synced
            .Concat(local)
            .DistinctBy(x => x.Id)
            .OrderBy(x => x.Label)
            .Take(50)
            .ToList();
    }

    /// <summary>
    /// Returns the user's selected tenant, or null when no selection is stored.
    /// </summary>
    public async Task<string?> ActiveTenantAsync(string? userId)
    {
        if (string.IsNullOrWhiteSpace(userId))
            return null;

        // When several live selections exist, the most recently modified one is used.
        return await _storage.UserTenantSelections
            .AsNoTracking()
            .Where(x => x.UserId == userId && x.DeletedUtc == null)
            .OrderByDescending(x => x.ModifiedUtc)
            .Select(x => x.TenantId)
            .FirstOrDefaultAsync();
    }

    /// <summary>
    /// Saves supported default, module, tenant or user JSON values.
    /// </summary>
    public async Task SaveAsync(string name, SettingAdminEdit edit, bool delete)
    {
        // SingleOrDefaultAsync throws if more than one live definition shares the name.
        var definition = await _storage.SettingEntityDefinitions.SingleOrDefaultAsync(x => x.SettingName == name && x.DeletedUtc == null)
            ?? throw new InvalidOperationException("The definition is not stored in the database. Run the normal settings initialisation first.");
        // The value must belong to this definition and still be live, so an Id taken from another
        // setting is treated as removed.
        var existing = edit.Id == null
            ? null
            : await _storage.SettingEntityValues.SingleOrDefaultAsync(x => x.SettingEntityValueId == edit.Id && x.SettingEntityDefinitionId == definition.SettingEntityDefinitionId && x.DeletedUtc == null);
        if (edit.Id != null && existing == null)
            throw new InvalidOperationException("The value was removed. Refresh the page.");
        // If the stored JSON or ModifiedUtc no longer equals what the editor loaded, another save
        // happened in between, and this edit is refused.
        if (existing != null && (existing.JsonData != edit.OriginalJson || existing.ModifiedUtc != edit.OriginalModifiedUtc))
            throw new InvalidOperationException("The value changed since it was opened. Refresh before saving.");

        if (delete)
        {
            if (existing == null)
                throw new InvalidOperationException("Select a stored value first.");
            // Deletion is soft: DeletedUtc and ModifiedUtc get the same moment, and later value
            // queries skip the row.
            existing.DeletedUtc = existing.ModifiedUtc = DateTime.UtcNow;
        }
        else
        {
            if (edit.Level is not ("SDT_DEFAULT" or "SDT_MODULE" or "SDT_TENANT" or "SDT_USER"))
                throw new InvalidOperationException("This editor supports default, module, tenant and user values.");
            if (!await _storage.SettingEntityDataTypes.AnyAsync(x => x.SettingEntityDataTypeId == edit.Level))
                throw new InvalidOperationException("The selected level has not been registered in the database.");
            // Default values carry no entity. For other levels the entity is trimmed, so " t1 " is
            // stored as t1.
            var entityId = edit.Level == "SDT_DEFAULT" ? null : edit.EntityId?.Trim();
            if (edit.Level != "SDT_DEFAULT" && string.IsNullOrWhiteSpace(entityId))
                throw new InvalidOperationException("Select a module, tenant or user.");
            // EntityId2 is set to null when saving, so an edit that carries one is refused rather
            // than silently losing it.
            if (!string.IsNullOrEmpty(edit.EntityId2))
                throw new InvalidOperationException("Values with a second entity ID require their specialised editor.");
            // Only tenant IDs are checked against a table; module and user IDs are stored as
            // entered.
            if (edit.Level == "SDT_TENANT"
                && !await _storage.AllowedTenants.AnyAsync(x => x.TenantId == entityId))
                throw new InvalidOperationException("Choose a tenant from AllowedTenant.");
            // The row being edited is excluded, so saving an existing value on its own level and
            // entity passes, while a second value for an occupied level and entity is refused.
            if (await _storage.SettingEntityValues.AnyAsync(x =>
                x.SettingEntityDefinitionId == definition.SettingEntityDefinitionId
                && x.DeletedUtc == null
                && x.SettingEntityDataTypeId == edit.Level
                && x.EntityId == entityId
                && x.EntityId2 == null
                && x.SettingEntityValueId != edit.Id))
            {
                throw new InvalidOperationException("A value already exists for this level and entity. Edit it instead.");
            }

            object? value;
            // String and translation definitions take the editor text as the value itself. After
            // serialisation, abc is stored as "abc".
            if (definition.DataType is SharedSettingDataType.String or SharedSettingDataType.Translation)
                value = edit.Json;
            else
            {
                // Parse only rejects malformed JSON with a JsonException before the text reaches
                // SharedInstanceHelper.Create, and the parsed document is disposed straight away.
                using var _ = JsonDocument.Parse(edit.Json);
                value = SharedInstanceHelper.Create(definition.AssemblyQualifiedName, edit.Json);
                if (value == null)
                    throw new InvalidOperationException("The value must match the definition type and cannot be null.");
            }
            var json = SharedInstanceHelper.SerializeObject(value);

            // A new row gets a GUID string Id and CreatedUtc. AddAsync starts tracking it, so the
            // assignments below are saved with the insert.
            if (existing == null)
            {
                existing = new SettingEntityValue
                {
                    SettingEntityValueId = Guid.NewGuid().ToString(),
                    SettingEntityDefinitionId = definition.SettingEntityDefinitionId,
                    CreatedUtc = DateTime.UtcNow,
                };
                await _storage.AddAsync(existing);
            }

            // Level and entity are written for new and existing rows alike, so an edit can move a
            // value to another level or entity.
            existing.SettingEntityDataTypeId = edit.Level;
            existing.EntityId = entityId;
            existing.EntityId2 = null;
            existing.JsonData = json;
            existing.ModifiedUtc = DateTime.UtcNow;
        }

        // A single call writes the delete, update or insert.
        await _storage.SaveChangesAsync();
    }
}
