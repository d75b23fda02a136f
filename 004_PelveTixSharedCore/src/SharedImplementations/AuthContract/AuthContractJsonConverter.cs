using Newtonsoft.Json;
using PelveTix.Auth.Contract.SharedInterfaces;

namespace PelveTix.Shared.Core.SharedImplementations.AuthContract
{
    /// <summary>
    /// The auth contract's JSON conversion, done with Newtonsoft.Json and its default settings.
    /// </summary>
    public class AuthContractJsonConverter : IAuthContractJsonConverter
    {
        public string SerializeObject(object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        public T DeserializeObject<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }

    /// <summary>
    /// For code that has no dependency injection at hand.
    /// </summary>
    public static class AuthContractJsonConverterFactory
    {
        public static IAuthContractJsonConverter Create()
        {
            return new AuthContractJsonConverter();
        }
    }
}
