/*
 * Supplies the Base module's shared settings: default values for the menu theme and file
 * attachment settings, plus seeded per-user and per-tenant theme values for runs outside staging
 * and production. Defaults start from each setting definition's example value, and AppSettings
 * overrides them where menu settings or a custom skin class are configured. The user and tenant
 * methods build lists of values keyed by entity id through BaseSettingsHelper.ApplyThemeSettings.
 * The three settings methods read AppSettings from the service provider, so it must be registered
 * before they are called.
 */
using PelveTix.Base.Server.Helpers;
using PelveTix.Base.Server.Models;
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Extensions.DependencyInjection;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Core.Definitions;
using PelveTix.Shared.Core.Models.FileAttachment;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Core.Types;
using PelveTix.Shared.Server.Configuration;

namespace PelveTix.Base.Server.Code.Settings
{
    public class BaseSettingSetup : ISettingSetup, IConfigSortable
    {
        public string GetModuleName() 
        {
            return "Base";
        }

        public string GetName()
        {
            // Reflection yields the declaring type's name, "BaseSettingSetup", so the returned
            // name follows the class if it is renamed.
            return MethodBase.GetCurrentMethod().DeclaringType.Name;
        }

        public double GetSortOrder()
        {
            return 1.0;
        }

        public IEnumerable<SharedSettingWithDefaultValue> GetSharedSettingsWithDefaultObjectValue(IServiceProvider serviceProvider)
        {
            // GetService returns null when AppSettings is not registered, and the property reads
            // below would then throw NullReferenceException.
            var appSettings = serviceProvider.GetService<AppSettings>();

            // The as casts give null when an example value is missing or not of the expected type,
            // and that null then becomes the default.
            string menuLogoTypePath = SharedSettingsDefinition.Theme.MenuLogoTypePath.ExampleValue as string;
            string menuSmallLogoTypePath = SharedSettingsDefinition.Theme.MenuSmallLogoTypePath.ExampleValue as string;
            string menuSystemName = SharedSettingsDefinition.Theme.MenuSystemName.ExampleValue as string;
            // Unlike the as casts, this unboxing cast throws when the example value is null or is
            // not a bool.
            bool menuEnableProfilePhoto = (bool)SharedSettingsDefinition.Theme.MenuEnableProfilePhoto.ExampleValue;
            string menuProfilePhotoPath = SharedSettingsDefinition.Theme.MenuProfilePhotoPath.ExampleValue as string;
            string menuBackgroundColor = SharedSettingsDefinition.Theme.MenuBackgroundColor.ExampleValue as string;
            string menuBackgroundImagePath = SharedSettingsDefinition.Theme.MenuBackgroundImagePath.ExampleValue as string;
            string skinBodyCssClass = SharedSettingsDefinition.Theme.SkinBodyCssClass.ExampleValue as string;
            FileAttachmentComponentSettings attachmentSettings = SharedSettingsDefinition.Feature.FileStorageAttachmentComponentSettings.ExampleValue as FileAttachmentComponentSettings;

            // When MenuSettings is present, all six of its values replace the examples, nulls
            // included; the profile photo path, skin class and attachment settings keep their
            // example values here.
            if (appSettings.MenuSettings != null)
            {
                menuLogoTypePath = appSettings.MenuSettings.Logotype;
                menuSmallLogoTypePath = appSettings.MenuSettings.SmallLogotype;
                menuSystemName = appSettings.MenuSettings.SystemName;
                menuEnableProfilePhoto = appSettings.MenuSettings.EnableProfilePhoto;                
                menuBackgroundColor = appSettings.MenuSettings.BackgroundColor;
                menuBackgroundImagePath = appSettings.MenuSettings.BackgroundImage;
            }

            //If custom css class exist then add it as setting default value
            if (!string.IsNullOrEmpty(appSettings.SkinBodyCssClass))
            {
                // The configured class gets " custom-override-skin" appended, so "skin-2" becomes
                // "skin-2 custom-override-skin"; a null or empty configured class leaves the
                // example value.
                skinBodyCssClass = appSettings.SkinBodyCssClass + " custom-override-skin";
            }

            // Nine entries, one per definition, each flagged AddDirectlyToMemory; the attachment
            // default is the same object reference the definition holds as its example.
            List<SharedSettingWithDefaultValue> settings = new List<SharedSettingWithDefaultValue>() 
            {
                new SharedSettingWithDefaultValue() { SharedSetting = SharedSettingsDefinition.Theme.MenuLogoTypePath, DefaultValue = menuLogoTypePath, AddDirectlyToMemory = true },
                new SharedSettingWithDefaultValue() { SharedSetting = SharedSettingsDefinition.Theme.MenuSmallLogoTypePath,  DefaultValue = menuSmallLogoTypePath, AddDirectlyToMemory = true },
                new SharedSettingWithDefaultValue() { SharedSetting = SharedSettingsDefinition.Theme.MenuSystemName,  DefaultValue = menuSystemName, AddDirectlyToMemory = true },
                new SharedSettingWithDefaultValue() { SharedSetting = SharedSettingsDefinition.Theme.MenuEnableProfilePhoto,  DefaultValue = menuEnableProfilePhoto, AddDirectlyToMemory = true },
                new SharedSettingWithDefaultValue() { SharedSetting = SharedSettingsDefinition.Theme.MenuProfilePhotoPath,  DefaultValue = menuProfilePhotoPath, AddDirectlyToMemory = true },
                new SharedSettingWithDefaultValue() { SharedSetting = SharedSettingsDefinition.Theme.MenuBackgroundColor,  DefaultValue = menuBackgroundColor, AddDirectlyToMemory = true },
                new SharedSettingWithDefaultValue() { SharedSetting = SharedSettingsDefinition.Theme.MenuBackgroundImagePath,  DefaultValue = menuBackgroundImagePath, AddDirectlyToMemory = true },
                new SharedSettingWithDefaultValue() { SharedSetting = SharedSettingsDefinition.Theme.SkinBodyCssClass,  DefaultValue = skinBodyCssClass, AddDirectlyToMemory = true },
                new SharedSettingWithDefaultValue() { SharedSetting = SharedSettingsDefinition.Feature.FileStorageAttachmentComponentSettings, DefaultValue = attachmentSettings, AddDirectlyToMemory = true}
            };


            return settings;
        }

        public IEnumerable<SharedSettingWithValue> GetUserSharedSettings(IServiceProvider serviceProvider, IEnvironmentHandler environmentHandler)
        {
            var appSettings = serviceProvider.GetService<AppSettings>();

            // Test mode is checked apart from IsStagingOrProduction below, so it changes only the
            // action type, not whether seeding happens.
            var actionType = SharedSettingActionType.AddOrUpdate;
            if(environmentHandler.EnvironmentMode == EnvironmentMode.Test) 
            {
                actionType = SharedSettingActionType.Add;
            }

            List<SharedSettingWithValue> settings = new List<SharedSettingWithValue>();

            // Seeding happens only outside staging and production and only when
            // InjectExampleValues is set; otherwise an empty list is returned. Because of the &&
            // order, SettingEntitySettings is read only in those other environments.
            if(environmentHandler.IsStagingOrProduction() == false && appSettings.SettingEntitySettings.InjectExampleValues)
            {
                // Five users each get a theme keyed by user id; all share skin-4 and an enabled
                // profile photo, and each has its own photo path.
                var developerThemeSetting = new ThemeSetting { MenuEnableProfilePhoto = true, MenuProfilePhotoPath = "/base/images/developer-profile-icon.png", MenuSystemName = "Developer", SkinBodyCssClass = "skin-4" };
                BaseSettingsHelper.ApplyThemeSettings(settings, developerThemeSetting, "PelveTix_Auth_User_TEST9999", actionType);

                var vptenantThemeSetting = new ThemeSetting { MenuEnableProfilePhoto = true, MenuProfilePhotoPath = "/base/images/vptenant-profile-icon.png", MenuSystemName = "VPTenant", SkinBodyCssClass = "skin-4" };
                BaseSettingsHelper.ApplyThemeSettings(settings, vptenantThemeSetting, "PelveTix_Auth_User_TEST9998", actionType);

                var superAdminThemeSetting = new ThemeSetting { MenuEnableProfilePhoto = true, MenuProfilePhotoPath = "/base/images/superadmin-profile-icon.png", MenuSystemName = "SuperAdmin", SkinBodyCssClass = "skin-4" };
                BaseSettingsHelper.ApplyThemeSettings(settings, superAdminThemeSetting, "PelveTix_Auth_User_0001", actionType);

                var tenantNotAccessUserThemeSetting = new ThemeSetting { MenuEnableProfilePhoto = true, MenuProfilePhotoPath = "/base/images/noaccess-profile-icon.png", MenuSystemName = "SuperAdmin", SkinBodyCssClass = "skin-4" };
                BaseSettingsHelper.ApplyThemeSettings(settings, tenantNotAccessUserThemeSetting, "PelveTix_Auth_User_TEST9996", actionType);

                var multitenantThemeSetting = new ThemeSetting { MenuEnableProfilePhoto = true, MenuProfilePhotoPath = "/base/images/multitenant-profile-icon.png", MenuSystemName = "MultiTenant", SkinBodyCssClass = "skin-4" };
                BaseSettingsHelper.ApplyThemeSettings(settings, multitenantThemeSetting, "PelveTix_Auth_User_TEST9997", actionType);
            }

            return settings;
        }

        public IEnumerable<SharedSettingWithValue> GetTenantSharedSettings(IServiceProvider serviceProvider, IEnvironmentHandler environmentHandler)
        {
            var appSettings = serviceProvider.GetService<AppSettings>();

            var actionType = SharedSettingActionType.AddOrUpdate;
            if (environmentHandler.EnvironmentMode == EnvironmentMode.Test)
            {
                actionType = SharedSettingActionType.Add;
            }

            List<SharedSettingWithValue> settings = new List<SharedSettingWithValue>();

            // This uses the same gate as the user settings, so staging, production or a false
            // InjectExampleValues yields an empty list.
            if (environmentHandler.IsStagingOrProduction() == false && appSettings.SettingEntitySettings.InjectExampleValues)
            {
                // Three tenants each get one logo path used for both the full and the small menu
                // logo; only the logo paths are set on these theme objects.
                var testTenantThemeSetting = new ThemeSetting {  MenuLogoTypePath = "/base/images/logo_testcompany.png", MenuSmallLogoTypePath="/base/images/logo_testcompany.png" };
                BaseSettingsHelper.ApplyThemeSettings(settings, testTenantThemeSetting, TenantDefinitions.GetTestTenant().TenantId, actionType);

                var demoCompanyThemeSetting = new ThemeSetting { MenuLogoTypePath = "/base/images/logo_democompany.png", MenuSmallLogoTypePath = "/base/images/logo_democompany.png" };
                BaseSettingsHelper.ApplyThemeSettings(settings, demoCompanyThemeSetting, "DEMO_PelveTix_Tenant_DemoCompany", actionType);

                var globalThemeSetting = new ThemeSetting { MenuLogoTypePath = "/base/images/logo.png", MenuSmallLogoTypePath = "/base/images/logo.png" };
                BaseSettingsHelper.ApplyThemeSettings(settings, globalThemeSetting, "VP_PelveTix_Tenant_FenteVia", actionType);

                // The test tenant also gets a file attachment configuration: image group,
                // horizontal boxes with tooltips built from the three listed titles.
                var testTenantFileAttachmentSettings = new FileAttachmentComponentSettings {
                    GroupType = FileAttachmentGroupTypeEnum.Images,
                    ListType = FileAttachmentListTypeEnum.HorizontalBoxItemsDisplayTooltip,
                    DisplayTooltipSettings = new DisplayTooltipSettings() { 
                        HtmlTitleDefinitions = new string[] 
                        {
                            "FileItemId", "File name", "Mime type"
                        }
                    }
                };
                // Unlike the theme values, this entry is added directly, with the definition's Key
                // as setting name and the test tenant's id as entity id.
                settings.Add(new SharedSettingWithValue() { SettingName = SharedSettingsDefinition.Feature.FileStorageAttachmentComponentSettings.Key, EntityId = TenantDefinitions.GetTestTenant().TenantId, Value = testTenantFileAttachmentSettings, ActionType = actionType });
            }

            

            return settings;
        }
    }
}
