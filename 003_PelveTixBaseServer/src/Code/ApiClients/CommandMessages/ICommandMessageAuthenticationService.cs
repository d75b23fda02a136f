/*
 * Validates command message API keys and maps a key to nullable auth info.
 */
namespace PelveTix.Base.Server.Code.ApiClients.CommandMessages;

public interface ICommandMessageAuthenticationService
{
    bool ValidateApiKey(string apiKey);
    CommandMessageUserAuthInfo? GetAuthInfoByApiKey(string apiKey);
}
