/*
 * Groups sign-in settings for external providers. The constructor creates all three nested
 * objects, so they are null only if something sets them to null later. WindowsSettings keeps its
 * mode as text and converts it to an enum on each read.
 */
using System;

namespace PelveTix.Shared.Server.Configuration
{
    public class ExternalAuthProvidersSettings
    {
        public ExternalAuthProvidersSettings()
        {
            GoogleSettings = new GoogleSettings();
            MicrosoftSettings = new MicrosoftSettings();
            WindowsSettings = new WindowsSettings();
        }

        /// <summary>
        /// Only Google and Microsoft count here; an enabled WindowsSettings alone still gives
        /// false. Null nested settings are treated as disabled.
        /// </summary>
        public bool AnyExternalProvidersEnabled
        {
            get
            {
                if ((GoogleSettings != null && GoogleSettings.Enabled) ||
                    (MicrosoftSettings != null && MicrosoftSettings.Enabled))
                {
                    return true;
                }

                return false;
            }
        }

        public GoogleSettings GoogleSettings { get; set; }
        public MicrosoftSettings MicrosoftSettings { get; set; }
        public WindowsSettings WindowsSettings { get; set; }
    }

    public class GoogleSettings : IExternalProviderSetting
    {
        public bool Enabled { get; set; }
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
    }

    public class MicrosoftSettings : IExternalProviderSetting
    {
        public bool Enabled { get; set; }
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
    }

    public class WindowsSettings
    {
        public bool Enabled { get; set; }
        public string IISMode { get; set; }

        public IISModeType IISModeType
        {
            get
            {
                if (String.IsNullOrEmpty(this.IISMode))
                {
                    return IISModeType.None;
                }

                IISModeType iisModeType;
                // Enum.TryParse is case-sensitive here and also accepts numeric text, so "1" maps
                // to whichever value is 1. Any other text throws on every read instead of falling
                // back to None.
                if (Enum.TryParse(this.IISMode, out iisModeType))
                {
                    return iisModeType;
                }

                throw new Exception("IISMode error! Mode: " + this.IISMode);
            }
        }

        public bool AutomaticAuthenticationValue { get; set; }
    }
}
