using PelveTix.Shared.Core.Configuration;

namespace PelveTix.Shared.Server.Configuration;

/// <summary>
/// Define the file appsettings.json
/// </summary>
public class AppSettings
{
    /// <summary>
    /// Creates every section up front so that a section missing from appsettings.json leaves a
    /// default object rather than null, and callers can read nested values without null checks.
    /// Configuration binding replaces or fills these objects when a section is present. A new
    /// section property needs a matching line here, or it stays null when absent from the file.
    /// Defaults set in a section's own constructor, such as RememberLogin true or
    /// ExpireAuthTicketInDays 365, therefore apply even when the section is missing. Scalar
    /// properties declared on this class, such as ApplicationUrl and FaviconUrl, get no default and
    /// stay null unless configured; DbCompatibilityLevel is nullable, so null means no level was
    /// configured rather than 0.
    /// </summary>
    public AppSettings()
    {
        AuthSettings = new AuthSettings();
        MonitorSettings = new MonitorSettings();
        AnonymizeSettings = new AnonymizeSettings();            
        MailSettings = new MailSettings();
        ConfigSettings = new ConfigSettings();
        CookiesSettings = new CookiesSettings();
        AuthSyncSettings = new AuthSyncSettings();
        DemoDataInjectionSettings = new DemoDataInjectionSettings();
        MenuSettings = new MenuSettings();
        LanguageSettings = new LanguageSettings();
        AuthExportRoleEntitySettings = new AuthExportRoleEntitySettings();
        DataProtectionSettings = new DataProtectionSettings();
        ClaimsSettings = new ClaimsSettings();
        ExternalAuthProvidersSettings = new ExternalAuthProvidersSettings();
        ReportSystemInfoSettings = new ReportSystemInfoSettings();
        EnvironmentSettings = new EnvironmentSettings();
        AuthCacheSettings = new AuthCacheSettings();
        ProductInfoSettings = new ProductInfoSettings();
        CodeRepoInfoSettings = new CodeRepoInfoSettings();
        CommandQueueSettings = new CommandQueueSettings();            
        MaintenanceSettings = new MaintenanceSettings();            
        RegisterPublicUserSettings = new RegisterPublicUserSettings();
        FileStorageSettings = new FileStorageSettings();
        NewsSettings = new NewsSettings();
        AuthInMemorySettings = new AuthInMemorySettings();
        SettingEntitySettings = new SettingEntitySettings();
        BlazorSettings = new BlazorSettings();
        SwaggerSettings = new SwaggerSettings();
        CorsSettings = new CorsSettings();
        SessionSettings = new SessionSettings();
        PasswordResetSettings = new PasswordResetSettings();
        LuceneIndexRebuildSettings = new LuceneIndexRebuildSettings();
    }

    /// <summary>
    /// Public url for UserPortalSystem if such exist.
    /// </summary>
    public string UserPortalSystemUrl { get; set; }
    /// <summary>
    /// Used to identify the application,mainly for external authorization and should be a guid.
    /// </summary>
    public string ApplicationId { get; set; }
    /// <summary>
    /// Readable name for UI
    /// </summary>
    public string FriendlyApplicationName { get; set; }
    /// <summary>
    /// There are no check that it is correct in application so use empty string if you dont know the value and other @AppPaths.TestBff to use x-forward headers
    /// </summary>
    public string ApplicationUrl { get; set; }
    /// <summary>
    /// No application uses this value currently.
    /// </summary>
    public string ApplicationOverrideScope { get; set; }
    /// <summary>
    /// Database compatibility level setting.
    /// </summary>
    public int? DbCompatibilityLevel { get; set; }
    /// <summary>
    /// Define the allowed frame ancestors of the site. If this is not configured the Content Security Policy header will not be set.
    /// <example> 'none' 'self' or a uri including protocol</example>
    /// </summary>
    public string SecurityFrameAncestors { get; set; }
    /// <summary>
    /// Define the favicon url in the login view if used.
    /// </summary>
    public string FaviconUrl { get; set; }

    public string LoginWallpaper { get; set; }

    public string LoginLogo { get; set; }

    public string SkinBodyCssClass { get; set; }

    /// <summary>
    /// Copyright line of the admin footer: the text, the company name after it and the link.
    /// </summary>
    public string CopyrightText { get; set; }
    public string CompanyName { get; set; }
    public string CopyrightLink { get; set; }

    public AuthSettings AuthSettings { get; set; }
    public MonitorSettings MonitorSettings { get; set; }
    public AnonymizeSettings AnonymizeSettings { get; set; }        
    public MailSettings MailSettings { get; set; }
    public ConfigSettings ConfigSettings { get; set; }
    public CookiesSettings CookiesSettings { get; set; }
    public AuthSyncSettings AuthSyncSettings { get; set; }
    public DemoDataInjectionSettings DemoDataInjectionSettings { get; set; }
    public MenuSettings MenuSettings { get; set; }
    public LanguageSettings LanguageSettings { get; set; }
    public AuthExportRoleEntitySettings AuthExportRoleEntitySettings { get; set; }
    public DataProtectionSettings DataProtectionSettings { get; set; }
    public ClaimsSettings ClaimsSettings { get; set; }
    public ExternalAuthProvidersSettings ExternalAuthProvidersSettings { get; set; }
    public ReportSystemInfoSettings ReportSystemInfoSettings { get; set; }
    public EnvironmentSettings EnvironmentSettings { get; set; }
    public AuthCacheSettings AuthCacheSettings { get; set; }
    public ProductInfoSettings ProductInfoSettings { get; set; }
    public CodeRepoInfoSettings CodeRepoInfoSettings { get; set; }
    public CommandQueueSettings CommandQueueSettings { get; set; }            
    public MaintenanceSettings MaintenanceSettings { get; set; }            
    public RegisterPublicUserSettings RegisterPublicUserSettings { get; set; }
    public FileStorageSettings FileStorageSettings { get; set; }
    public NewsSettings NewsSettings { get; set; }
    public AuthInMemorySettings AuthInMemorySettings { get; set; }
    public SettingEntitySettings SettingEntitySettings { get; set; }    
    public BlazorSettings BlazorSettings { get; set; }
    public SwaggerSettings SwaggerSettings { get; set; }
    public CorsSettings CorsSettings { get; set; }
    public SessionSettings SessionSettings { get; set; }
    public PasswordResetSettings PasswordResetSettings { get; set; }
    public LuceneIndexRebuildSettings LuceneIndexRebuildSettings { get; set; }

}
