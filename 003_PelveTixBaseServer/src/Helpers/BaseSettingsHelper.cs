/*
 * Turns application menu settings into a ThemeSetting, and turns a ThemeSetting into
 * shared-setting records for one entity. CreateThemeSettingFromAppSetting copies the menu fields.
 * ApplyThemeSettings passes each theme property to AddValueToList. AddValueToList skips null
 * values and replaces an earlier record with the same setting name and entity ids, so the newest
 * non-null value wins.
 */
using PelveTix.Base.Server.Models;
using PelveTix.Shared.Core.Definitions;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.Services;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PelveTix.Base.Server.Helpers;

public class BaseSettingsHelper
{
    /// <summary>
    /// When appSettings or its MenuSettings is null, this returns an empty ThemeSetting rather than
    /// null. Callers can therefore pass the result straight to ApplyThemeSettings.
    /// </summary>
    public static ThemeSetting CreateThemeSettingFromAppSetting(AppSettings appSettings)
    {
        if (appSettings?.MenuSettings != null)
        {
            var themeSetting = new ThemeSetting()
            {
                MenuLogoTypePath = appSettings.MenuSettings.Logotype,
                MenuSmallLogoTypePath = appSettings.MenuSettings.SmallLogotype,
                MenuSystemName = appSettings.MenuSettings.SystemName,
                MenuEnableProfilePhoto = appSettings.MenuSettings.EnableProfilePhoto,
                MenuBackgroundColor = appSettings.MenuSettings.BackgroundColor,
                MenuBackgroundImagePath = appSettings.MenuSettings.BackgroundImage
            };

            // When the app setting is null or empty, SkinBodyCssClass stays unset. Otherwise the
            // fixed "custom-override-skin" class is appended after a space, so "dark" becomes
            // "dark custom-override-skin".
            if (!string.IsNullOrEmpty(appSettings.SkinBodyCssClass))
            {
                themeSetting.SkinBodyCssClass = appSettings.SkinBodyCssClass + " custom-override-skin";
            }
            return themeSetting;
        }
        else
            return new ThemeSetting();
    }
    /// <summary>
    /// Every theme property is keyed by entityId with a null second entity id. A null themeSetting
    /// adds nothing. A property whose value is null leaves any existing record for that key
    /// untouched.
    /// </summary>
    public static void ApplyThemeSettings(List<SharedSettingWithValue> list, ThemeSetting themeSetting, string entityId, SharedSettingActionType actionType = SharedSettingActionType.Add)
    {
        // The list must be non-null even when themeSetting is null, because this check runs first.
        if (list == null)
            throw new ArgumentNullException(nameof(list));

        if (themeSetting != null)
        {
            AddValueToList(
               list,
               SharedSettingsDefinition.Theme.MenuLogoTypePath.Key,
               entityId, null,
               themeSetting.MenuLogoTypePath,
               actionType
            );
            AddValueToList(
                list,
                SharedSettingsDefinition.Theme.MenuSmallLogoTypePath.Key,
                entityId, null,
                themeSetting.MenuSmallLogoTypePath,
                actionType
            );
            AddValueToList(
                list,
                SharedSettingsDefinition.Theme.MenuSystemName.Key,
                entityId, null,
                themeSetting.MenuSystemName,
                actionType
            );
            AddValueToList(
                list,
                SharedSettingsDefinition.Theme.MenuEnableProfilePhoto.Key,
                entityId, null,
                themeSetting.MenuEnableProfilePhoto,
                actionType
            );
            AddValueToList(
                list,
                SharedSettingsDefinition.Theme.MenuBackgroundColor.Key,
                entityId, null,
                themeSetting.MenuBackgroundColor,
                actionType
            );
            AddValueToList(
                list,
                SharedSettingsDefinition.Theme.MenuBackgroundImagePath.Key,
                entityId, null,
                themeSetting.MenuBackgroundImagePath,
                actionType
            );
            AddValueToList(
                list,
                SharedSettingsDefinition.Theme.MenuProfilePhotoPath.Key,
                entityId, null,
                themeSetting.MenuProfilePhotoPath,
                actionType
            );
            AddValueToList(
                list,
                SharedSettingsDefinition.Theme.SkinBodyCssClass.Key,
                entityId, null,
                themeSetting.SkinBodyCssClass,
                actionType
            );
        }
    }

    /// <summary>
    /// Upserts one record matched by settingsName, entityId and entityId2. The replacement is
    /// appended at the end of the list rather than put back in the old position.
    /// </summary>
    public static void AddValueToList(
        List<SharedSettingWithValue> list, string settingsName, string entityId, string entityId2, object value, SharedSettingActionType actionType
    )
    {
        // A null value is a no-op, so it cannot clear a setting already in the list.
        if (value != null)
        {
            // Only the first match is removed. If the list already held several records for the
            // same key, the later ones stay alongside the new record.
            var lastItem = list.FirstOrDefault(x =>
                x.SettingName == settingsName
                && x.EntityId == entityId
                && x.EntityId2 == entityId2
            );
            if (lastItem != null)
            {
                list.Remove(lastItem);
            }
            list.Add(new SharedSettingWithValue()
            {
                SettingName = settingsName,
                EntityId = entityId,
                EntityId2 = entityId2,
                Value = value,
                ActionType = actionType
            });
        }
    }
}
