using PelveTix.Base.Core.Data;
using PelveTix.Shared.Core.Services;

namespace PelveTix.Base.Server.AppServices
{
    public class CustomFieldAppService
    {
        private readonly IStorage _storage;
        private readonly ICustomFieldService _customFieldService;

        public CustomFieldAppService(IStorage storage, ICustomFieldService customFieldService)
        {
            _storage = storage;
            _customFieldService = customFieldService;
        }
    }
}
