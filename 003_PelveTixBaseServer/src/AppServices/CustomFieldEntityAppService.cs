/*
 * Exposes custom field entity lookups to the server layer. Each call is forwarded unchanged to the
 * injected shared service, with no caching, filtering or validation added here.
 */
using PelveTix.Shared.Core.Models.CustomField;
using PelveTix.Shared.Core.Services;

namespace PelveTix.Base.Server.AppServices;

public class CustomFieldEntityAppService
{
    private readonly ICustomFieldEntityService _customFieldEntityService;

    public CustomFieldEntityAppService(ICustomFieldEntityService customFieldEntityService)
    {
        _customFieldEntityService = customFieldEntityService;
    }

    /// <summary>
    /// The null and unknown-id behaviour is whatever the shared service implements.
    /// </summary>
    public GetCustomFieldEntityModel GetById(string id)
        => _customFieldEntityService.GetById(id);

    public IEnumerable<GetCustomFieldEntityModel> GetAll()
        => _customFieldEntityService.GetAll();
}
