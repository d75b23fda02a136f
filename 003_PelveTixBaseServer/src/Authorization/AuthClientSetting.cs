/*
 * Pairs a client id with its allowed scopes, which start as an empty list.
 */
namespace PelveTix.Base.Server.Authorization {
	public class AuthClientSetting {
		public AuthClientSetting() {
			AllowedScopes = new List<string>();
		}
		public string ClientId {get;set;}
		public List<string> AllowedScopes { get; set; }
	}
}
