using PelveTix.Base.Core.Data;
using PelveTix.Base.Server.Areas.Admin.Interfaces;

namespace PelveTix.Base.Server.Areas.Admin.WebAppServices;

/// <summary>
/// Finds where a tenant's data uses stored files: custom field values that hold a file URL (URL
/// fields keep the address of the file chosen for them).
/// </summary>
public class FileStorageDependencyWebAppService : IFileStorageDependencyWebAppService
{
    private readonly IStorage _storage;

    public FileStorageDependencyWebAppService(IStorage storage)
    {
        _storage = storage;
    }

    public FileStorageDependencyModel GetAllFileDependencies(string serverAddress, string tenantId)
    {
        var values = _storage.CustomFieldValues
            .Where(x => x.TenantId == tenantId && x.DeletedUtc == null && !x.Encrypted && x.StringValue != null && x.StringValue != "")
            .Select(x => new { x.EntityId, x.CustomFieldId, x.StringValue })
            .ToList();

        var model = new FileStorageDependencyModel();
        foreach (var value in values)
        {
            var fullUrl = GetFullUrl(serverAddress, value.StringValue!.Trim());
            if (fullUrl != null)
            {
                model.UrlItems.Add(new FileStorageDependencyUrlItem
                {
                    FullUrl = fullUrl,
                    EntityId = value.EntityId,
                    CustomFieldId = value.CustomFieldId,
                });
            }
        }

        return model;
    }

    /// <summary>
    /// An absolute http(s) URL is kept; a site-relative one ("/...") gets the server address in
    /// front; any other text is not a file reference and gives null.
    /// </summary>
    private static string? GetFullUrl(string serverAddress, string value)
    {
        if (Uri.TryCreate(value, UriKind.Absolute, out var uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
        {
            return value;
        }

        if (value.StartsWith('/') && !value.StartsWith("//", StringComparison.Ordinal))
        {
            return (serverAddress ?? string.Empty).TrimEnd('/') + value;
        }

        return null;
    }
}
