/*
 * Holds a settable custom field service reference and nothing else.
 */
using PelveTix.Shared.Core.Data;
using PelveTix.Shared.Core.Services;

namespace PelveTix.Base.Core.Services
{
    public class DbExtraDependencies
    {
        public ICustomFieldService CustomFieldService { get; set; }
    }
}
