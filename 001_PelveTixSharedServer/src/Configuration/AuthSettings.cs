using System;
using System.Linq;

namespace PelveTix.Shared.Server.Configuration;

public class AuthSettings
{
    public AuthSettings()
    {
        AuthServerSettings = new AuthServerSettings();
        EmbeddedSettings = new EmbeddedSettings();
        // Defaults to true. Only an explicit false in configuration turns it off.
        RememberLogin = true;
    }
    /// <summary>
    /// Required when Mode is AuthServer
    /// </summary>
    public string AuthServerUrl { get; set; }
    /// <summary>
    /// Only relevant in applications that uses third party packages that needs plain user Guid as access token and routes that set use the regular authorization policy .
    /// <example>When "BearerProtectionEnabled" true, to avoid using the same route for both access tokens and access user guid (plain Guid)</example>
    /// </summary>
    public bool GraphQLAccessTokenBearerProtectionEnabled { get; set; }
    /// <summary>
    /// Mainly used when testing
    /// </summary>
    public bool ValidateToken { get; set; }
    public string Mode { get; set; }
    /// <summary>
    /// Computed on every read and throws on unknown text, so a bad Mode surfaces where the property
    /// is first used, not at startup binding.
    /// </summary>
    public AuthModeType AuthModeType 
    {
        get
        {
            if (string.IsNullOrEmpty(Mode))
            {
                // Null or empty means NotSpecified rather than an error.
                return AuthModeType.NotSpecified;
            }

            var mode = AuthModeType.NotSpecified;
            // Enum.TryParse without ignoreCase matches names case-sensitively and also accepts
            // numeric text. "LocalInMemory" parses, while "localinmemory" does not.
            if (System.Enum.TryParse(Mode, out mode))
            {
                return mode;
            }

            // The lowercase comparison accepts "inmemory" in any casing as LocalInMemory.
            // "InMemory" already parses above, but "localinmemory" fails both checks and throws.
            if (!string.IsNullOrEmpty(Mode) && Mode.ToLower().Equals("inmemory"))
            {
                return AuthModeType.LocalInMemory;
            }

            throw new Exception("AuthMode error! Mode: " + Mode);
        }
    }
    public AuthServerSettings AuthServerSettings { get; set; }
    /// <summary>
    /// Should the key AutoLoginActiveDirectory be set true then the Login UI will try to fetch Login info from AD.
    /// </summary>
    public bool AutoLoginActiveDirectory { get; set; }
    /// <summary>
    /// Should the key AutoLoginDebugLog be set true this will show console logging that will tell why AD login fails.
    /// </summary>
    public bool AutoLoginDebugLog { get; set; }
    /// <summary>
    /// This will override default text that always show if user is using LocalAuthAllow.
    /// </summary>
    public string LocalLoginInformationText { get; set; }
    /// <summary>
    /// Show username and password buttons when using login with login server.
    /// This is not related to having an basic user or AD login,this is only relevant if the client has both a UserSetting Active Directory or Basic login 
    /// and at the same time has an Role setting to enable ExternalAuthProvider/LocalAuthAllow.
    /// Many clients will not have such setup and this setting will not be relevant.
    /// </summary>
    public bool LocalLoginHelperEnabled { get; set; }
    /// <summary>
    /// Only used when Mode is set to LocalInMemory
    /// </summary>
    public EmbeddedSettings EmbeddedSettings { get; set; }
    /// <summary>
    /// When using identityServer this settings will be added to the payload when resolving authorization token.
    /// The payload is used in the identityServer login view and will define the persistent value of the LogIn/Out checkbox.
    /// The value is default true because it is the same as default behaviour in apps.
    /// This can be visually control by setting in the skin section "ShowRememberLogin".
    /// </summary>
    public bool RememberLogin { get; set; }
}

public class EmbeddedSettings 
{
    public EmbeddedSettings()
    {
        // Ten minutes unless configuration sets another value.
        ExpireTimeInMinutes = 10;
    }
    /// <summary>
    /// Define how long a session is kept stored in DB
    /// </summary>
    public int ExpireTimeInMinutes { get; set; }
}

public class AuthServerSettings
{
    /// <summary>
    /// Required when AuthMode=AuthServer
    /// <example>Authorization/IdentityServer/Login</example>
    /// </summary>
    public string LoginPath { get; set; }
    /// <summary>
    /// Required when AuthMode=AuthServer
    /// <example>Authorization/IdentityServer/Logout</example>
    /// </summary>
    public string LogoutPath { get; set; }
    /// <summary>
    /// Required when AuthMode=AuthServer
    /// <example>Authorization/IdentityServer/LogoutAndPreventAutoLogin</example>
    /// </summary>
    public string LogoutAndPreventAutoLoginPath { get; set; }
}
