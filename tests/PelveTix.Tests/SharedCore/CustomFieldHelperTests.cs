using PelveTix.Auth.Contract.Models;
using PelveTix.Shared.Core.Definitions.CustomFieldDefinitions.BaseClasses;
using PelveTix.Shared.Core.Helpers.CustomField;
using Xunit;

namespace PelveTix.Tests.SharedCore;

public class CustomFieldHelperTests
{
    [Fact]
    public void ArrayConverters_FilterSeparatorsAndIllegalCharacters_AndRoundTripThroughJson()
    {
        // Commas, semicolons and spaces split the items, and other characters are dropped. "c!"
        // becomes "c", and "2x" becomes 2.
        Assert.Equal(new[] { "a", "b", "c" }, CustomFieldHelper.ConvertStringToStringArray("a,b; c!"));
        Assert.Equal(new[] { 1, 2, 3 }, CustomFieldHelper.ConvertStringToIntArray("1, 2x,3"));
        // When nothing is left after filtering, the JSON is null, not an empty array.
        Assert.Null(CustomFieldHelper.ConvertStringToStringArrayJson("!?"));

        // Non-ASCII letters are kept and written into the JSON unescaped.
        var json = CustomFieldHelper.ConvertStringToStringArrayJson("Röd;Blå");
        Assert.Equal("[\"Röd\",\"Blå\"]", json);
        // Converting back joins the items with commas, whatever separator went in.
        Assert.Equal("Röd,Blå", CustomFieldHelper.ConvertStringArrayJsonToString(json));
        Assert.Equal("4,5", CustomFieldHelper.ConvertIntArrayJsonToString(CustomFieldHelper.ConvertStringToIntArrayJson("4;5")));
    }

    [Fact]
    public void AdditionalSettings_RebuildValuesFromJson_ForSortOrderAndFieldKey()
    {
        // Each value is stored as JSON together with its type's assembly-qualified name, so it can
        // be rebuilt typed: "2.5" becomes decimal 2.5.
        var json = SerializeSettings(
            (MandatoryBaseClass.SortOrder.Key, typeof(decimal), "2.5"),
            (MandatoryBaseClass.FieldKey.Key, typeof(string), "\"Color\""));

        var settings = CustomFieldHelper.CreateAdditionalSettings(json);

        Assert.Equal(2.5M, settings.Items[0].Value);
        Assert.Equal(2.5M, CustomFieldHelper.GetSortOrder(settings));
        Assert.Equal("Color", CustomFieldHelper.GetFieldKey(settings));
        // Missing settings give a sort order of 0 and a null field key.
        Assert.Equal(0M, CustomFieldHelper.GetSortOrder(CustomFieldHelper.CreateAdditionalSettings(null)));
        Assert.Null(CustomFieldHelper.GetFieldKey(null));
    }

    private static string SerializeSettings(params (string Key, Type Type, string Json)[] items)
    {
        var settings = new AuthCustomFieldAdditionalSettings();
        settings.Items.AddRange(items.Select(x => new AuthCustomFieldAdditionalSettingsItem { Key = x.Key, AssemblyQualifiedValueName = x.Type.AssemblyQualifiedName, JsonValue = x.Json }));
        return Newtonsoft.Json.JsonConvert.SerializeObject(settings);
    }
}
