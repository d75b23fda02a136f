/*
 * Converts a custom field value into the text and the column type used in an export. Both methods
 * switch on the field's DataType cast to CustomFieldDataType. GetType pairs each data type with
 * the same-named ExportTemplateItemType.
 */
using PelveTix.Auth.Contract.Types;
using PelveTix.Shared.Core.Models.CustomFieldValue;
using PelveTix.Shared.Core.Models.Export;
using System;

namespace PelveTix.Base.Server.Helpers.ExportEntities;

public class ExportTemplateRowHelper
{
    public static string? GetValue(CustomFieldValueItem customFieldValue)
    {
        switch ((CustomFieldDataType)customFieldValue.CustomField.DataType)
        {
            case CustomFieldDataType.Text: return customFieldValue.StringValue;
            // Through the null-conditional operator, a missing value yields null rather than
            // throwing.
            case CustomFieldDataType.Int: return customFieldValue.IntValue?.ToString();
            case CustomFieldDataType.Decimal: return customFieldValue.DecimalValue?.ToString();
            case CustomFieldDataType.Date: return customFieldValue.DateTimeValue?.ToString("yyyy-MM-dd");
            case CustomFieldDataType.Bool: return customFieldValue.BoolValue?.ToString();
            // "hh" keeps only the hours part, so a span of 1 day, 2 hours and 30 minutes prints as
            // "02:30".
            case CustomFieldDataType.Time: return customFieldValue.TimeSpanValue?.ToString(@"hh\:mm");
            // String concatenation treats a null part as empty. A missing time leaves the date
            // followed by a space, a missing date leaves only the time, and when both are missing
            // the result is an empty string, not null.
            case CustomFieldDataType.DataTime: return customFieldValue.DateTimeValue?.ToString("yyyy-MM-dd ") + customFieldValue.TimeSpanValue?.ToString(@"hh\:mm");
        }
        // Any data type not listed above has no text form and yields null.
        return null;
    }
    public static ExportTemplateItemType GetType(CustomFieldValueItem customFieldValue)
    {
        switch ((CustomFieldDataType)customFieldValue.CustomField.DataType)
        {
            case CustomFieldDataType.Text: return ExportTemplateItemType.Text;
            case CustomFieldDataType.Int: return ExportTemplateItemType.Int;
            case CustomFieldDataType.Decimal: return ExportTemplateItemType.Decimal;
            case CustomFieldDataType.Date: return ExportTemplateItemType.Date;
            case CustomFieldDataType.Bool: return ExportTemplateItemType.Bool;
            case CustomFieldDataType.Time: return ExportTemplateItemType.Time;
            case CustomFieldDataType.DataTime: return ExportTemplateItemType.DataTime;
        }
        // Any data type not listed above yields -1 cast to the enum.
        return (ExportTemplateItemType)(-1);
    }
}
