/*
 * Serializes the whole specification to JSON with the serializer from
 * AuthContractJsonConverterFactory.Create().
 */
using PelveTix.Shared.Core.SharedImplementations.AuthContract;

namespace PelveTix.Base.Core.Services.Gdpr.Renderers
{
    public class GdprSpecificationJsonRenderer
    {

        public string Render(GdprSpecification specification)
        {
            return AuthContractJsonConverterFactory.Create().SerializeObject(specification);
        }
    }
}
