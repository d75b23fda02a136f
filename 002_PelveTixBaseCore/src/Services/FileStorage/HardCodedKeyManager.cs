/*
 * Implements IKeyManager by returning the same constant key string on every call.
 */
namespace PelveTix.Base.Core.Services.FileStorage;

public class HardCodedKeyManager : IKeyManager
{
    public string GetKey()
    {
        return "<BASE64_ENCRYPTION_KEY>";
    }
}
