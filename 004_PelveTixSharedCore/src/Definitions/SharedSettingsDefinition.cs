/*
 * A catalog of the base module's shared settings, held as static SharedSetting instances and
 * grouped in nested classes by category: theme and menu appearance, a file storage feature, and
 * translation areas. GetAll returns a new list of fifteen of these in a fixed order, which is how
 * the catalog is enumerated, so a setting not added there is not returned. SerializeObject turns a
 * value, such as a complex example value, into text with a converter obtained from
 * AuthContractJsonConverterFactory.Create on each call.
 */
using System.Collections.Generic;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Core.SharedImplementations.AuthContract;

namespace PelveTix.Shared.Core.Definitions;

public class SharedSettingsDefinition
{
    public class Theme
    {
        /// <summary>
        /// Every theme setting uses category Theme and module Base. SkinBodyCssClass has no
        /// subcategory, and the others use Menu.
        /// </summary>
        public const string CategoryName = "Theme";
        public const string SubCategoryName_Menu = "Menu";

        public static SharedSetting SkinBodyCssClass = new SharedSetting
        {
            Key = "Theme_SkinBodyCssClass",
            Description = "Inspinia theme skin body css class",
            ExampleValue = "skin-1",
            CategoryName = CategoryName,
            ModuleName = ConfigModuleConstants.Base
        };

        public static SharedSetting MenuLogoTypePath = new SharedSetting
        {
            Key = "Theme_MenuLogoTypePath",
            Description = "Relative path to the menu logo type. Default size: 646 x 222",
            ExampleValue = "/base/images/logo.png",
            CategoryName = CategoryName,
            ModuleName = ConfigModuleConstants.Base,
            SubCategoryName = SubCategoryName_Menu
        };

        public static SharedSetting MenuSmallLogoTypePath = new SharedSetting
        {
            Key = "Theme_MenuSmallLogoTypePath",
            Description = "Relative path to the menu small logo type. Default size: 646 x 222",
            ExampleValue = "/base/images/logo.png",
            CategoryName = CategoryName,
            ModuleName = ConfigModuleConstants.Base,
            SubCategoryName = SubCategoryName_Menu
        };

        public static SharedSetting MenuSystemName = new SharedSetting
        {
            Key = "Theme_MenuSystemName",
            Description = "System description in menu",
            ExampleValue = "PelveTix v5",
            CategoryName = CategoryName,
            ModuleName = ConfigModuleConstants.Base,
            SubCategoryName = SubCategoryName_Menu
        };

        /// <summary>
        /// The example is a boxed bool, so ExampleValueAsString returns null for it.
        /// </summary>
        public static SharedSetting MenuEnableProfilePhoto = new SharedSetting
        {
            Key = "Theme_MenuEnableProfilePhoto",
            Description = "Enable profile photo in menu",
            ExampleValue = false,
            CategoryName = CategoryName,
            ModuleName = ConfigModuleConstants.Base,
            SubCategoryName = SubCategoryName_Menu
        };

        /// <summary>
        /// Its description ties it to MenuEnableProfilePhoto, but the two are separate settings
        /// with no link in this code.
        /// </summary>
        public static SharedSetting MenuProfilePhotoPath = new SharedSetting
        {
            Key = "Theme_MenuProfilePhotoPath",
            Description =
                "Relative path to the profile photo in menu. Enable photo first. Default size: 462 x 462",
            ExampleValue = "/base/images/no-profile-icon.png",
            CategoryName = CategoryName,
            ModuleName = ConfigModuleConstants.Base,
            SubCategoryName = SubCategoryName_Menu
        };

        // Background
        public static SharedSetting MenuBackgroundColor = new SharedSetting
        {
            Key = "Theme_MenuBackgroundColor",
            Description = "Background css color",
            ExampleValue = "#0E9AEF",
            CategoryName = CategoryName,
            ModuleName = ConfigModuleConstants.Base,
            SubCategoryName = SubCategoryName_Menu
        };

        public static SharedSetting MenuBackgroundImagePath = new SharedSetting
        {
            Key = "Theme_MenuBackgroundImagePath",
            Description = "Relative background image path. Default size: 640 x 480",
            ExampleValue = "/base/images/vp-bg.png",
            CategoryName = CategoryName,
            ModuleName = ConfigModuleConstants.Base,
            SubCategoryName = SubCategoryName_Menu
        };
    }

    public class Feature
    {
        public const string CategoryName = "Feature";
        /// <summary>
        /// Here the constant named SubCategoryName_Menu holds FileStorage, unlike the Menu value in
        /// Theme.
        /// </summary>
        public const string SubCategoryName_Menu = "FileStorage";

        /// <summary>
        /// The example is one default-constructed object created at type initialization and shared
        /// by every reader. It is not a string, so ExampleValueAsString returns null and its text
        /// form must come from serialization, for example SerializeObject.
        /// </summary>
        public static SharedSetting FileStorageAttachmentComponentSettings = new SharedSetting
        {
            Key = "Feature_FileStorageAttachmentComponentSettings",
            Description = "File storage attachment component settings",
            ExampleValue = new Models.FileAttachment.FileAttachmentComponentSettings(),
            CategoryName = CategoryName,
            ModuleName = ConfigModuleConstants.Base,
            SubCategoryName = SubCategoryName_Menu
        };
    }

    /// <summary>
    /// Translation areas: each holds translation JSON, {"key": {"language": "text"}}, for the
    /// pages of one area; the admin pages read them per tenant and user.
    /// </summary>
    public class Translation
    {
        /// <summary>
        /// Each area key is Translation_ followed by its name, so Area("Persons", ...) gives
        /// Translation_Persons, and its example "{}" is an empty JSON object.
        /// </summary>
        public const string CategoryName = "Translation";

        public static SharedSetting Dashboard = Area("Dashboard", "Texts of the admin dashboard");
        public static SharedSetting EntitySettings = Area("EntitySettings", "Texts of the settings pages");
        public static SharedSetting Partial = Area("Partial", "Texts of the admin frame (top bar, menus, footer)");
        public static SharedSetting Persons = Area("Persons", "Texts of the person pages");
        public static SharedSetting RegisterPublicUser = Area("RegisterPublicUser", "Texts of the public registration and its agreement");
        public static SharedSetting Shared = Area("Shared", "Texts shared by several pages");

        /// <summary>
        /// Builds a new setting on each call and reads only its arguments and constants, so the
        /// field initializers above get complete values.
        /// </summary>
        private static SharedSetting Area(string name, string description) => new SharedSetting
        {
            Key = "Translation_" + name,
            Description = description,
            ExampleValue = "{}",
            CategoryName = CategoryName,
            ModuleName = ConfigModuleConstants.Base
        };
    }

    public static IEnumerable<SharedSetting> GetAll()
    {
        // Callers get the settings in this order. Each call builds a new list, but the elements
        // are the static instances, so changing one item changes it everywhere.
        return new List<SharedSetting>
        {
            Theme.SkinBodyCssClass,
            Theme.MenuLogoTypePath,
            Theme.MenuSmallLogoTypePath,
            Theme.MenuSystemName,
            Theme.MenuEnableProfilePhoto,
            Theme.MenuProfilePhotoPath,
            Theme.MenuBackgroundColor,
            Theme.MenuBackgroundImagePath,
            Feature.FileStorageAttachmentComponentSettings,
            Translation.Dashboard,
            Translation.EntitySettings,
            Translation.Partial,
            Translation.Persons,
            Translation.RegisterPublicUser,
            Translation.Shared
        };
    }

    public static string SerializeObject(object value)
    {
        return AuthContractJsonConverterFactory.Create().SerializeObject(value);
    }
}
