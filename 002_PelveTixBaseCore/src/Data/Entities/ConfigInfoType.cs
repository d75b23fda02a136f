
/*
 * Lists the kinds of saved config info; None is 0.
 */
namespace PelveTix.Base.Core.Data.Entities
{
    public enum ConfigInfoType
    {
        None = 0,
        ApplicationConfig = 1
    }
}
