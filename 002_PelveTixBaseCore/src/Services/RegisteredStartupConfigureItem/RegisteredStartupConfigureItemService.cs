/*
 * Keeps the stored registry of startup configure items in step with the full list in a save model.
 * SaveAsync derives an id for each item, throws on an invalid or duplicate item, adds ids not seen
 * before, updates or revives changed rows, and soft-deletes every active stored row the model no
 * longer lists. Changes are staged until a single SaveChangesAsync at the end, which runs only if
 * something changed, and the result counts added, modified and deleted items.
 */
using Microsoft.EntityFrameworkCore;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Shared.Core.Models.RegisteredStartupConfigureItem;
using PelveTix.Shared.Core.Services;

namespace PelveTix.Base.Core.Services.RegisteredStartupConfigureItem;

public class RegisteredStartupConfigureItemService : IRegisteredStartupConfigureItemService
{
    private readonly IStorage _storage;
    private readonly IDateTimeProvider _dateTimeProvider;

    public RegisteredStartupConfigureItemService(IStorage storage, IDateTimeProvider dateTimeProvider)
    {
        _storage = storage;
        _dateTimeProvider = dateTimeProvider;
    }


    public async Task<RegisteredStartupConfigureItemSaveResult> SaveAsync(RegisteredStartupConfigureSaveModel model, CancellationToken cancellationToken = default)
    {
        var result = new RegisteredStartupConfigureItemSaveResult();

        // Soft-deleted rows are loaded too, so a previously deleted item with the same id is
        // matched and revived rather than added again.
        var allStartupConfigureItems = _storage.RegisteredStartupConfigureItems.ToList();

        var savedConfigureItemIds = new List<string>();
        var processedIds = new List<string>();
        var modified = false;

        foreach (var startupConfigureItem in model.Items)
        {
            // Checked once per item, so cancelling stops the loop before any save happens.
            cancellationToken.ThrowIfCancellationRequested();

            // ModuleName is compared ignoring case, so "base" or "BASE" must also keep SortOrder
            // below 10: 9 passes and 10 throws. Any exception in this loop ends the call before
            // SaveChangesAsync, so items staged earlier are not saved by this call.
            if (startupConfigureItem.ModuleName.ToLower() == ("Base").ToLower() && startupConfigureItem.SortOrder >= 10)
            {
                throw new Exception("Illegal use of SortOrder in registered startup configure items. Base items must have sort order less than 10! Name: " +
                                    startupConfigureItem.Name);
            }

            if (startupConfigureItem.ConfigSortableType == Shared.Core.Helpers.ConfigSortableType.DemoDataSetup)
            {
                if (startupConfigureItem.StartMode == Shared.Core.Types.ConfigStartModeType.None)
                {
                    throw new Exception("Illegal use of StartMode in registered startup configure items. DemoDataSetup items can't use 'None' as startup. Please use 'Auto', 'Manual' or 'Inactivated' instead! Name: " +
                        startupConfigureItem.Name);
                }
            }

            // Each part is uppercased with its underscores removed. Type DemoDataSetup, module
            // "Base" and name "my_item" give "DEMODATASETUP_BASE_MYITEM", so "my_item" and
            // "MyItem" in the same module and type map to one id.
            string configType = startupConfigureItem.ConfigSortableType.ToString().ToUpper().Replace("_", "");
            string moduleName = startupConfigureItem.ModuleName.ToUpper().Replace("_", "");
            string name = startupConfigureItem.Name.ToUpper().Replace("_", "");

            var id = $"{configType}_{moduleName}_{name}";

            // A second item in the model that maps to an id already seen throws, even when it
            // differs only in case or underscores.
            if (!processedIds.Any(x => x == id))
            {
                processedIds.Add(id);
            }
            else
            {
                throw new Exception("Illegal use of naming-convension in registered startup configure items. 'Name' in combination with 'ModuleName' cannot be same! Name: " +
                            startupConfigureItem.Name + ", Module: " + startupConfigureItem.ModuleName);
            }

            var existingStratConfig =
                allStartupConfigureItems.FirstOrDefault(x => x.RegisteredStartupConfigureItemId == id);

            // New items are not added to savedConfigureItemIds. They cannot be in
            // allStartupConfigureItems, which was loaded before the loop, so the delete pass never
            // reaches them.
            if (existingStratConfig == null)
            {
                await _storage.AddAsync(new Data.Entities.RegisteredStartupConfigureItem
                {
                    RegisteredStartupConfigureItemId = id,
                    ModuleName = startupConfigureItem.ModuleName,
                    Name = startupConfigureItem.Name,
                    ConfigSortableType = startupConfigureItem.ConfigSortableType,
                    ConfigSortableOrder = startupConfigureItem.ConfigSortableOrder,
                    SortOrder = startupConfigureItem.SortOrder,
                    Description = startupConfigureItem.Description,
                    StartMode = startupConfigureItem.StartMode,
                    NameSpace = startupConfigureItem.NameSpace,
                    SubType = startupConfigureItem.SubType,
                    CreatedUtc = _dateTimeProvider.Now(),
                    ModifiedUtc = _dateTimeProvider.Now(),
                    DeletedUtc = null
                }, cancellationToken);

                modified = true;
                result.NumberOfAddedItems++;
                continue;
            }

            {
                // ModuleName, Name and ConfigSortableType are neither compared nor updated, so a
                // change only in their case or underscores keeps the same id and leaves the stored
                // spelling as it was. A soft-deleted row counts as changed and is revived.
                if (existingStratConfig.ConfigSortableOrder != startupConfigureItem.ConfigSortableOrder
                        || existingStratConfig.SortOrder != startupConfigureItem.SortOrder
                        || existingStratConfig.Description != startupConfigureItem.Description
                        || existingStratConfig.StartMode != startupConfigureItem.StartMode
                        || existingStratConfig.NameSpace != startupConfigureItem.NameSpace
                        || existingStratConfig.SubType != startupConfigureItem.SubType
                        || existingStratConfig.DeletedUtc != null)
                {
                    existingStratConfig.ConfigSortableOrder = startupConfigureItem.ConfigSortableOrder;
                    existingStratConfig.SortOrder = startupConfigureItem.SortOrder;
                    existingStratConfig.Description = startupConfigureItem.Description;
                    existingStratConfig.StartMode = startupConfigureItem.StartMode;
                    existingStratConfig.NameSpace = startupConfigureItem.NameSpace;
                    existingStratConfig.SubType = startupConfigureItem.SubType;
                    existingStratConfig.DeletedUtc = null;
                    existingStratConfig.ModifiedUtc = _dateTimeProvider.Now();

                    modified = true;
                    result.NumberOfModifiedItems++;
                }

                // Recorded whether or not the row changed, so unchanged items stay active through
                // the delete pass below.
                savedConfigureItemIds.Add(existingStratConfig.RegisteredStartupConfigureItemId);
            }
        }

        // Mark all items that has not been saved as deleted
        foreach (var startupConfigureItem in allStartupConfigureItems)
        {
            // Rows that are already soft-deleted keep their original DeletedUtc and are not
            // counted again.
            if (startupConfigureItem.DeletedUtc == null && !savedConfigureItemIds.Any(x => x.Equals(startupConfigureItem.RegisteredStartupConfigureItemId)))
            {
                startupConfigureItem.DeletedUtc = _dateTimeProvider.Now();
                modified = true;
                result.NumberOfDeletedItems++;
            }
        }

        // Save
        if (modified)
        {
            // Nothing is written when every item matched its stored row; the counts are returned
            // either way.
            await _storage.SaveChangesAsync(cancellationToken);
        }

        return result;
    }
}
