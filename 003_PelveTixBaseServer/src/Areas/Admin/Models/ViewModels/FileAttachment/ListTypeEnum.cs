/*
 * A two-valued enumeration where Links is 0 and Icons is 1.
 */
namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels.FileAttachment {
    public enum ListTypeEnum {
        Links,
        Icons
    }
}
