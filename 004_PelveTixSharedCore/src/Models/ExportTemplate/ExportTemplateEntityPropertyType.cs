/*
 * Data types an export template property can have. None is -1, so a default zero value means
 * String.
 */
namespace PelveTix.Shared.Core.Models.ExportTemplate
{
    public enum ExportTemplateEntityPropertyType
    {
        None = -1,
        String = 0,
        Int = 1,
        Date = 2,
        Time = 3,
        DateTime = 4,
        Boolean = 5,
        Decimal = 6,
    }
}
