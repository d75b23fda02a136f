/*
 * Four settable string properties for a token endpoint, client id, secret and scope; nothing here
 * reads or checks them.
 */
namespace PelveTix.Base.Server.Code.GraphQLClients {
    public class AuthApiTokenSettings {
        public string AccessTokenEndPoint { get; set; }
        public string ClientId { get; set; }
        public string Secret { get; set; }
        public string Scope { get; set; }
    }
}
