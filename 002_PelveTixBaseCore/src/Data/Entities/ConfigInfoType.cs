using PelveTix.Shared.Core.Data.EntityBase;
using PelveTix.Shared.Core.Models.DbEntities;

namespace PelveTix.Base.Core.Data.Entities
{
    /// <summary>
    /// Kind of snapshot held in ConfigInfoSaveData; only application configs are stored here.
    /// </summary>
    public enum ConfigInfoType
    {
        None = 0,
        ApplicationConfig = 1
    }
}
