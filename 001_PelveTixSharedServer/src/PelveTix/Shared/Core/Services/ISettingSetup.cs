/*
 * Contract each module implements to supply shared settings: default values plus per-user and
 * per-tenant values, each built with the service provider. Modules are sortable through
 * IConfigSortable.
 */
using System;
using System.Collections.Generic;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Shared.Core.Configuration;

namespace PelveTix.Shared.Core.Services;

public interface ISettingSetup : IConfigSortable
{
    IEnumerable<SharedSettingWithDefaultValue> GetSharedSettingsWithDefaultObjectValue(IServiceProvider serviceProvider);

    IEnumerable<SharedSettingWithValue> GetUserSharedSettings(IServiceProvider serviceProvider, IEnvironmentHandler environmentHandler);

    IEnumerable<SharedSettingWithValue> GetTenantSharedSettings(IServiceProvider serviceProvider, IEnvironmentHandler environmentHandler);
}

public enum SharedSettingActionType
{
    Add,
    // Other names the code reads for the action before them.
    Insert = Add,
    /// <summary>
    /// Aliases share Add's value 0, so ToString on that value may give any of the three names.
    /// </summary>
    InsertIfNotExist = Add,

    /// <summary>
    /// Takes 1, one past InsertIfNotExist; UpdateIfExistOrInsert is an alias with the same value.
    /// </summary>
    AddOrUpdate,
    UpdateIfExistOrInsert = AddOrUpdate
}
