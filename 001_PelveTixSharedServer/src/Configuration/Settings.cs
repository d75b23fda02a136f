using System;

namespace PelveTix.Shared.Server.Configuration
{
    public class MaintenanceSettings
    {
        /// <summary>
        /// Only used in the maintenance runner client
        /// </summary>
        public string ServerUrl { get; set; }

        /// <summary>
        /// Only used in the maintenance runner client
        /// </summary>
        public string SecretPassword { get; set; }
    }


    public class RegisterPublicUserSettings
    {
        /// <summary>
        /// The password rules object starts non-null, so its values can be read without a check.
        /// </summary>
        public RegisterPublicUserSettings()
        {
            LocalAccountRegistrationSettings = new LocalAccountRegistrationSettings();
        }

        public bool Enabled { get; set; }
        public string DefaultUserTenantId { get; set; }
        public bool UseFullInfo { get; set; }
        public bool UserNameMustBeEmail { get; set; }
        public bool AutoLoginWhenRegistrationSuccess { get; set; }

        /// <summary>
        /// The user must accept the registration agreements to sign up.
        /// </summary>
        public bool RequireAgreementAcceptance { get; set; }

        /// <summary>
        /// Use the example agreement texts where no agreement is configured.
        /// </summary>
        public bool UseExampleAgreementDocuments { get; set; }

        /// <summary>
        /// Password rules for local accounts.
        /// </summary>
        public LocalAccountRegistrationSettings LocalAccountRegistrationSettings { get; set; }
    }

    /// <summary>
    /// Password rules of local accounts; a required length of zero or less sets no length rule.
    /// </summary>
    public class LocalAccountRegistrationSettings
    {
        public int PasswordRequiredLength { get; set; }
        /// <summary>
        /// The require flags default to false, so an unset section adds no character rules.
        /// </summary>
        public bool PasswordRequireDigit { get; set; }
        public bool PasswordRequireLowercase { get; set; }
        public bool PasswordRequireUppercase { get; set; }
        public bool PasswordRequireNonAlphanumeric { get; set; }
    }

    /// <summary>
    /// Password reset by an emailed link. Off unless enabled.
    /// </summary>
    public class PasswordResetSettings
    {
        public bool Enabled { get; set; }
    }

    /// <summary>
    /// File storage settings
    /// </summary>
    public class FileStorageSettings
    {
        /// <summary>
        /// Enable file storage, if this is disabled no file storage functionality will be active
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>
        /// The file storage mode to use internally
        /// </summary>
        public string FileStorageMode { get; set; }

        public FileStorageModeType FileStorageModeType
        {
            get
            {
                // Empty or missing means None. Names match case-sensitively, a numeric string
                // parses even with no matching member, and any other text throws on every read.
                if (String.IsNullOrEmpty(this.FileStorageMode))
                {
                    return FileStorageModeType.None;
                }

                FileStorageModeType fileStorageMode;
                if (Enum.TryParse(this.FileStorageMode, out fileStorageMode))
                {
                    return fileStorageMode;
                }

                throw new Exception("FileStorageModeType error! Mode: " + this.FileStorageMode);
            }
        }

        /// <summary>
        /// Blob file storage settings
        /// </summary>
        public string ConnectionString { get; set; }

        /// <summary>
        /// Blob file storage settings
        /// </summary>
        public string Container { get; set; }

        /// <summary>
        /// Hard drive file storage setting
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// Root path for extra module files
        /// </summary>
        public string ExtraModuleRootPath { get; set; }

        public bool EnableDirectoryBrowsing { get; set; }

        /// <summary>
        /// Skip counting the records that depend on a file.
        /// </summary>
        public bool DisableFileDependencyCount { get; set; }
    }


    public class NewsSettings : JobSettings
    {
        public string EndPointUrl { get; set; }
    }


    public class BlazorSettings
    {
        public BlazorSettings()
        {
            // On by default. Configuration has to set false to turn the templates off.
            EnableExampleTemplates = true;
        }

        public bool EnableExampleTemplates { get; set; }
    }

    public class SwaggerSettings
    {
        public SwaggerSettings()
        {
            // Both are on by default. Configuration has to set false to turn either one off.
            Enabled = true;
            UIEnabled = true;
        }

        public bool Enabled { get; set; }

        public bool UIEnabled { get; set; }
    }

    public class CorsSettings
    {
        /// <summary>
        /// When absent from configuration these arrays stay null, not empty.
        /// </summary>
        public string[] AllowedOrigins { get; set; }
        public string[] AllowedMethods { get; set; }
        public bool AllowAnyHeader { get; set; }
    }
}
