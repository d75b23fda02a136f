/*
 * Defines the test custom fields for three test entities and builds sample values for some of
 * them. Each field is a nested subclass of CustomFieldTestDataDefinition whose constructor passes
 * fixed arguments, starting with one of three entity definition ids read from
 * SharedAppConfigDefinition. The per-entity Get methods return fresh instances, and
 * GetAllCustomFields joins them into one list. The value builders pair selected definitions with a
 * caller-given entity id and use CustomFieldImportHelper to derive tenant-scoped field and value
 * ids. IsValidTest accepts only the listed tenants combined with Development mode.
 */
using PelveTix.Auth.Contract.ConfigEntities;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Auth.Contract.Types;
using PelveTix.Base.Core.Helpers;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Core.Definitions;
using PelveTix.Shared.Core.Models.CustomField;

namespace PelveTix.Base.Core.Definitions.TestData;

/// <summary>
/// Field definitions are grouped by entity in nested classes. Each nested constructor reads an
/// outer static entity id, which runs this class's static initialisation before the first
/// definition is built.
/// </summary>
public class TestCustomFieldDefinitions
{

  /// <summary>
  /// Entity definition ids are copied once from SharedAppConfigDefinition at type initialisation.
  /// Each nested definition passes one of these three as its first base-constructor argument, and
  /// that argument is how the definitions are split across the entities.
  /// </summary>
  public static string CustomFieldEntityId_TestValueEntity = SharedAppConfigDefinition.CustomFieldEntityTestValueDefinition.CustomFieldEntityDefinitionId;
  public static string CustomFieldEntityId_TestCategoryEntity = SharedAppConfigDefinition.CustomFieldEntityTestCategoryDefinition.CustomFieldEntityDefinitionId;
  public static string CustomFieldEntityId_TestCustomFieldEntity = SharedAppConfigDefinition.CustomFieldEntityTestCustomFieldDefinition.CustomFieldEntityDefinitionId;

  /// <summary>
  /// Built once at type initialisation from a fixed demo tenant id plus the id returned by
  /// TenantDefinitions.GetTestTenant(). An exception from that call would surface as a
  /// TypeInitializationException on any later use of this class.
  /// </summary>
  public static IEnumerable<string> ValidTestTenants = new List<string>() {
    "DEMO_PelveTix_Tenant_DemoCompany",
    TenantDefinitions.GetTestTenant().TenantId,
  };
  /// <summary>
  /// Uses an exact, case-sensitive string comparison against the list. A tenant id that differs
  /// only in letter case returns false, and so does null unless a listed id is null.
  /// </summary>
  public static bool IsValidTestTenant( string tenantId ) => ValidTestTenants.Any( x => x == tenantId );
  public static IEnumerable<EnvironmentMode> ValidEnvironmentModes = new List<EnvironmentMode>() {
    EnvironmentMode.Development
  };
  /// <summary>
  /// Development is the only accepted mode, so every other EnvironmentMode value returns false.
  /// </summary>
  public static bool IsValidTestEnvironmentMode( EnvironmentMode environmentMode ) => ValidEnvironmentModes.Any( x => x == environmentMode );
  /// <summary>
  /// Both checks must pass, and &amp;&amp; short-circuits, so the environment is not checked when
  /// the tenant is rejected. Example: the demo tenant with Development returns true, while the same
  /// tenant with any other mode returns false.
  /// </summary>
  public static bool IsValidTest( string tenantId, EnvironmentMode environmentMode ) => IsValidTestTenant( tenantId ) && IsValidTestEnvironmentMode( environmentMode );

  /// <summary>
  /// All six builders share one shape: the tenant's id prefix, the module segment "Base", a kind
  /// segment ("EntityId" or "EntityName") and the entity label. An entity's id and name therefore
  /// differ only in the kind segment, and the arguments for two tenants differ only in the prefix.
  /// </summary>
  public static string GetTestValueEntityId( string tenantId ) => ConfigIdHelper.GetId( ConfigIdHelper.GetTenantIdPrefixFromTenantId( tenantId ), "Base", "EntityId", "TestValue" );
  public static string GetTestValueEntityName( string tenantId ) => ConfigIdHelper.GetId( ConfigIdHelper.GetTenantIdPrefixFromTenantId( tenantId ), "Base", "EntityName", "TestValue" );
  public static string GetTestCategoryEntityId( string tenantId ) => ConfigIdHelper.GetId( ConfigIdHelper.GetTenantIdPrefixFromTenantId( tenantId ), "Base", "EntityId", "TestCategory" );
  public static string GetTestCategoryEntityName( string tenantId ) => ConfigIdHelper.GetId( ConfigIdHelper.GetTenantIdPrefixFromTenantId( tenantId ), "Base", "EntityName", "TestCategory" );
  public static string GetTestCustomFieldEntityId( string tenantId ) => ConfigIdHelper.GetId( ConfigIdHelper.GetTenantIdPrefixFromTenantId( tenantId ), "Base", "EntityId", "TestCustomField" );
  public static string GetTestCustomFieldEntityName( string tenantId ) => ConfigIdHelper.GetId( ConfigIdHelper.GetTenantIdPrefixFromTenantId( tenantId ), "Base", "EntityName", "TestCustomField" );

  #region Custom Fields
  /// <summary>
  /// Definitions for the TestValue entity. GetCustomFields_TestValue is the only place they are
  /// listed for GetAllCustomFields.
  /// </summary>
  public class TestValueEntity
  {
    /// <summary>
    /// Every definition in this file uses the same positional base-constructor layout: entity id,
    /// CustomFieldDataType, CustomFieldType, three strings, a bool, two nullable strings, two
    /// bools, a decimal and a final string. Because most of these are strings or bools, swapping
    /// two of them still compiles but changes what is passed.
    /// </summary>
    public class CustomField_TestValue_StringUrl : CustomFieldTestDataDefinition
    {
      public CustomField_TestValue_StringUrl() : base(
        CustomFieldEntityId_TestValueEntity,
        CustomFieldDataType.String,
        CustomFieldType.StringUrl,
        "TestValueStringUrl",
        "Custom Fields",
        "StringUrl",
        false,
        null,
        null,
        false,
        false,
        100m,
        "TestValue_StringUrl" )
      {
      }

    }

    /// <summary>
    /// Matches the previous definition except for its strings and a decimal of 101 instead of 100,
    /// which gives this entity two URL fields.
    /// </summary>
    public class CustomField_TestValue_StringUrl2 : CustomFieldTestDataDefinition
    {
      public CustomField_TestValue_StringUrl2() : base(
        CustomFieldEntityId_TestValueEntity,
        CustomFieldDataType.String,
        CustomFieldType.StringUrl,
        "TestValueStringUrl2",
        "Custom Fields",
        "StringUrl2",
        false,
        null,
        null,
        false,
        false,
        101m,
        "TestValue_StringUrl2" )
      {
      }
    }

    /// <summary>
    /// Creates a new list of new instances on each call, so callers may change the result without
    /// affecting later calls.
    /// </summary>
    public static IEnumerable<ICustomFieldDefinition> GetCustomFields_TestValue()
    {
      return new List<ICustomFieldDefinition>()
      {
        new CustomField_TestValue_StringUrl(),
        new CustomField_TestValue_StringUrl2(),
      };
    }
  }

  /// <summary>
  /// Holds the single URL field for the TestCategory entity. Its decimal argument is 10, outside
  /// the 100 range used by TestValue.
  /// </summary>
  public class TestCategoryEntity
  {
    public class CustomField_TestCategory_StringUrl : CustomFieldTestDataDefinition
    {
      public CustomField_TestCategory_StringUrl() : base(
        CustomFieldEntityId_TestCategoryEntity,
        CustomFieldDataType.String,
        CustomFieldType.StringUrl,
        "TestCategoryStringUrl",
        "Custom Fields",
        "StringUrl",
        false,
        null,
        null,
        false,
        false,
        10m,
        "TestCategory_StringUrl" )
      {
      }
    }

    /// <summary>
    /// Returns a one-element list, rebuilt on every call.
    /// </summary>
    public static IEnumerable<ICustomFieldDefinition> GetCustomFields_TestCategory()
    {
      return new List<ICustomFieldDefinition>()
      {
        new CustomField_TestCategory_StringUrl(),
      };
    }
  }

  /// <summary>
  /// Definitions for the TestCustomField entity, one per combination of data type and field type
  /// exercised here. Their decimal arguments run from 1.0 to 2.5 in steps of 0.1, in declaration
  /// order.
  /// </summary>
  public class TestCustomFieldEntity
  {
    /// <summary>
    /// This is the only definition whose second string is "Custom Fields/Encrypted" and whose three
    /// bool arguments are all true. Every other definition passes false for all three.
    /// </summary>
    public class CustomField_TestCustomField_StringInput : CustomFieldTestDataDefinition
    {
      public CustomField_TestCustomField_StringInput() : base(
        CustomFieldEntityId_TestCustomFieldEntity,
        CustomFieldDataType.String,
        CustomFieldType.Input,
        "TestCustomFieldStringInput",
        "Custom Fields/Encrypted",
        "StringInput",
        true,
        null,
        null,
        true,
        true,
        1.0m,
        "TestCustomField_StringInput" )
      {
      }
    }

    public class CustomField_TestCustomField_StringEmail : CustomFieldTestDataDefinition
    {
      public CustomField_TestCustomField_StringEmail() : base(
        CustomFieldEntityId_TestCustomFieldEntity,
        CustomFieldDataType.String,
        CustomFieldType.StringEmail,
        "TestCustomFieldStringEmail",
        "Custom Fields",
        "StringEmail",
        false,
        null,
        null,
        false,
        false,
        1.1m,
        "TestCustomField_StringEmail" )
      {
      }
    }

    public class CustomField_TestCustomField_StringPhone : CustomFieldTestDataDefinition
    {
      public CustomField_TestCustomField_StringPhone() : base(
        CustomFieldEntityId_TestCustomFieldEntity,
        CustomFieldDataType.String,
        CustomFieldType.StringPhone,
        "TestCustomFieldStringPhone",
        "Custom Fields",
        "StringPhone",
        false,
        null,
        null,
        false,
        false,
        1.2m,
        "TestCustomField_StringPhone" )
      {
      }
    }

    /// <summary>
    /// The only field typed CustomFieldDataType.Bool. GetCustomFieldCustomFieldValues gives it no
    /// sample value.
    /// </summary>
    public class CustomField_TestCustomField_Checkbox : CustomFieldTestDataDefinition
    {
      public CustomField_TestCustomField_Checkbox() : base(
        CustomFieldEntityId_TestCustomFieldEntity,
        CustomFieldDataType.Bool,
        CustomFieldType.Checkbox,
        "TestCustomFieldBoolCheckbox",
        "Custom Fields",
        "BoolCheckBox: Yes / No",
        false,
        null,
        null,
        false,
        false,
        1.3m,
        "TestCustomField_BoolCheckBox" )
      {
      }
    }

    public class CustomField_TestCustomField_Dropdown : CustomFieldTestDataDefinition
    {
      /// <summary>
      /// A string dropdown, so both list strings are the same JSON array of three entries. The
      /// integer dropdowns below instead pass [0,1,2] as their second array.
      /// </summary>
      public CustomField_TestCustomField_Dropdown() : base(
        CustomFieldEntityId_TestCustomFieldEntity,
        CustomFieldDataType.String,
        CustomFieldType.Dropdown,
        "TestCustomFieldStringDropdown",
        "Custom Fields",
        "StringDropDown: Choose",
        false,
        "[\"UK\",\"Sweden\",\"Denmark\"]",
        "[\"UK\",\"Sweden\",\"Denmark\"]",
        false,
        false,
        1.4m,
        "TestCustomField_StringDropDown" )
      {
      }
    }

    public class CustomField_TestCustomField_MultiDropDown : CustomFieldTestDataDefinition
    {
      public CustomField_TestCustomField_MultiDropDown() : base(
        CustomFieldEntityId_TestCustomFieldEntity,
        CustomFieldDataType.String,
        CustomFieldType.MultiDropdown,
        "TestCustomFieldStringMultiDropDown",
        "Custom Fields",
        "StringMultiDropDown: Choose many",
        false,
        "[\"UK\",\"Sweden\",\"Denmark\"]",
        "[\"UK\",\"Sweden\",\"Denmark\"]",
        false,
        false,
        1.5m,
        "TestCustomField_StringMultiDropDown" )
      {
      }
    }

    public class CustomField_TestCustomField_MultiIntDropDown : CustomFieldTestDataDefinition
    {
      /// <summary>
      /// An integer MultiDropdown: the first array keeps the three text entries, and the second
      /// holds 0, 1 and 2, one integer for each text entry.
      /// </summary>
      public CustomField_TestCustomField_MultiIntDropDown() : base(
        CustomFieldEntityId_TestCustomFieldEntity,
        CustomFieldDataType.Integer,
        CustomFieldType.MultiDropdown,
        "TestCustomFieldIntMultiDropDown",
        "Custom Fields",
        "IntMultiDropDown: Choose many",
        false,
        "[\"UK\",\"Sweden\",\"Denmark\"]",
        "[0,1,2]",
        false,
        false,
        1.6m,
        "TestCustomField_IntMultiDropDown" )
      {
      }
    }

    public class CustomField_TestCustomField_IntInput : CustomFieldTestDataDefinition
    {
      public CustomField_TestCustomField_IntInput() : base(
        CustomFieldEntityId_TestCustomFieldEntity,
        CustomFieldDataType.Integer,
        CustomFieldType.Input,
        "TestCustomFieldIntInput",
        "Custom Fields",
        "IntInput",
        false,
        null,
        null,
        false,
        false,
        1.7m,
        "TestCustomField_IntInput" )
      {
      }
    }

    public class CustomField_TestCustomField_IntDropdown : CustomFieldTestDataDefinition
    {
      public CustomField_TestCustomField_IntDropdown() : base(
        CustomFieldEntityId_TestCustomFieldEntity,
        CustomFieldDataType.Integer,
        CustomFieldType.Dropdown,
        "TestCustomFieldIntDropdown",
        "Custom Fields",
        "IntDropDown: Choose",
        false,
        "[\"UK\",\"Sweden\",\"Denmark\"]",
        "[0,1,2]",
        false,
        false,
        1.8m,
        "TestCustomField_IntDropDown" )
      {
      }
    }

    public class CustomField_TestCustomField_DateInput : CustomFieldTestDataDefinition
    {
      public CustomField_TestCustomField_DateInput() : base(
        CustomFieldEntityId_TestCustomFieldEntity,
        CustomFieldDataType.Date,
        CustomFieldType.Input,
        "TestCustomFieldDateInput",
        "Custom Fields",
        "DateInput",
        false,
        null,
        null,
        false,
        false,
        1.9m,
        "TestCustomField_DateInput" )
      {
      }
    }

    public class CustomField_TestCustomField_TimeInput : CustomFieldTestDataDefinition
    {
      public CustomField_TestCustomField_TimeInput() : base(
        CustomFieldEntityId_TestCustomFieldEntity,
        CustomFieldDataType.Time,
        CustomFieldType.Input,
        "TestCustomFieldTimeInput",
        "Custom Fields",
        "TimeInput",
        false,
        null,
        null,
        false,
        false,
        2.0m,
        "TestCustomField_TimeInput" )
      {
      }
    }

    public class CustomField_TestCustomField_DecimalInput : CustomFieldTestDataDefinition
    {
      public CustomField_TestCustomField_DecimalInput() : base(
        CustomFieldEntityId_TestCustomFieldEntity,
        CustomFieldDataType.Decimal,
        CustomFieldType.Input,
        "TestCustomFieldDecimalInput",
        "Custom Fields",
        "DecimalInput",
        false,
        null,
        null,
        false,
        false,
        2.1m,
        "TestCustomField_DecimalInput" )
      {
      }
    }

    public class CustomField_TestCustomField_DateTimeInput : CustomFieldTestDataDefinition
    {
      public CustomField_TestCustomField_DateTimeInput() : base(
        CustomFieldEntityId_TestCustomFieldEntity,
        CustomFieldDataType.DateTime,
        CustomFieldType.Input,
        "TestCustomFieldDateTimeInput",
        "Custom Fields",
        "Date and Time Input",
        false,
        null,
        null,
        false,
        false,
        2.2m,
        "TestCustomField_DateTimeInput" )
      {
      }
    }

    public class CustomField_TestCustomField_StringUrl : CustomFieldTestDataDefinition
    {
      public CustomField_TestCustomField_StringUrl() : base(
        CustomFieldEntityId_TestCustomFieldEntity,
        CustomFieldDataType.String,
        CustomFieldType.StringUrl,
        "TestCustomFieldStringUrl",
        "Custom Fields",
        "StringUrl",
        false,
        null,
        null,
        false,
        false,
        2.3m,
        "TestCustomField_StringUrl" )
      {
      }
    }

    public class CustomField_TestCustomField_StringTextArea : CustomFieldTestDataDefinition
    {
      public CustomField_TestCustomField_StringTextArea() : base(
        CustomFieldEntityId_TestCustomFieldEntity,
        CustomFieldDataType.String,
        CustomFieldType.StringTextArea,
        "TestCustomFieldStringTextArea",
        "Custom Fields",
        "StringTextArea",
        false,
        null,
        null,
        false,
        false,
        2.4m,
        "TestCustomField_StringTextArea" )
      {
      }
    }

    /// <summary>
    /// Its final string ends in "StringMarkDownArea" rather than repeating its sixth argument,
    /// "StringMarkdown", as the other definitions do.
    /// </summary>
    public class CustomField_TestCustomField_StringMarkdown : CustomFieldTestDataDefinition
    {
      public CustomField_TestCustomField_StringMarkdown() : base(
        CustomFieldEntityId_TestCustomFieldEntity,
        CustomFieldDataType.String,
        CustomFieldType.Markdown,
        "TestCustomFieldStringMarkdown",
        "Custom Fields",
        "StringMarkdown",
        false,
        null,
        null,
        false,
        false,
        2.5m,
        "TestCustomField_StringMarkDownArea" )
      {
      }
    }

    /// <summary>
    /// Returns 16 fresh definitions. The last two are listed Markdown before TextArea, the reverse
    /// of their declaration order and of their decimal arguments (2.5, then 2.4), so list position
    /// does not follow the decimal.
    /// </summary>
    public static IEnumerable<ICustomFieldDefinition> GetCustomFields_TestCustomField()
    {
      return new List<ICustomFieldDefinition>()
      {
        new CustomField_TestCustomField_StringInput(),
        new CustomField_TestCustomField_StringEmail(),
        new CustomField_TestCustomField_StringPhone(),
        new CustomField_TestCustomField_Checkbox(),
        new CustomField_TestCustomField_Dropdown(),
        new CustomField_TestCustomField_MultiDropDown(),
        new CustomField_TestCustomField_MultiIntDropDown(),
        new CustomField_TestCustomField_IntInput(),
        new CustomField_TestCustomField_IntDropdown(),
        new CustomField_TestCustomField_DateInput(),
        new CustomField_TestCustomField_TimeInput(),
        new CustomField_TestCustomField_DecimalInput(),
        new CustomField_TestCustomField_DateTimeInput(),
        new CustomField_TestCustomField_StringUrl(),
        new CustomField_TestCustomField_StringMarkdown(),
        new CustomField_TestCustomField_StringTextArea()
      };
    }
  }

  #endregion

  #region Test values
  /// <summary>
  /// Joins the three entity lists in the order TestValue (2), TestCategory (1), TestCustomField
  /// (16), giving 19 fresh definitions. CustomFieldImportHelper derives field ids from the tenant
  /// and Name alone, without the entity, so these definitions need distinct Name values to get
  /// distinct ids.
  /// </summary>
  public static IEnumerable<ICustomFieldDefinition> GetAllCustomFields()
  {
    List<ICustomFieldDefinition> all = new();
    all.AddRange( TestValueEntity.GetCustomFields_TestValue() );
    all.AddRange( TestCategoryEntity.GetCustomFields_TestCategory() );
    all.AddRange( TestCustomFieldEntity.GetCustomFields_TestCustomField() );
    return all;
  }

  /// <summary>
  /// Builds one sample value for the first TestValue URL field on the given entity. Only
  /// StringValue is set because that field's DataType is String, and the second URL field gets no
  /// value.
  /// </summary>
  public static List<AddCustomFieldValueModel> GetCustomFieldTestValues( string tenantId, string entityId )
  {
    List<AddCustomFieldValueModel> testValues = new();

    // A fresh instance is created only so its Name and DataType can be read for the id helpers and
    // the model.
    TestValueEntity.CustomField_TestValue_StringUrl cf_TestValue_StringUrl = new();
    // The value id appends the entity id to the field's Name. Calling this for entities "E1" and
    // "E2" therefore yields the same CustomFieldId but two different CustomFieldValueIds.
    testValues.Add( new()
    {
      CustomFieldId = CustomFieldImportHelper.GetCustomFieldId( tenantId, cf_TestValue_StringUrl ),
      CustomFieldValueId = CustomFieldImportHelper.GetCustomFieldValueId( tenantId, cf_TestValue_StringUrl, entityId ),
      DataType = cf_TestValue_StringUrl.DataType,
      EntityId = entityId,
      StringValue = $"https://google.se"
    } );

    return testValues;
  }

  /// <summary>
  /// Follows the same pattern as GetCustomFieldTestValues, for the single TestCategory URL field,
  /// and returns a one-element list.
  /// </summary>
  public static List<AddCustomFieldValueModel> GetCustomFieldCategoryValues( string tenantId, string entityId )
  {
    List<AddCustomFieldValueModel> testValues = new();

    TestCategoryEntity.CustomField_TestCategory_StringUrl cf_StringBased_URL = new();
    testValues.Add( new()
    {
      CustomFieldId = CustomFieldImportHelper.GetCustomFieldId( tenantId, cf_StringBased_URL ),
      CustomFieldValueId = CustomFieldImportHelper.GetCustomFieldValueId( tenantId, cf_StringBased_URL, entityId ),
      DataType = cf_StringBased_URL.DataType,
      EntityId = entityId,
      StringValue = $"https://static-cdn.sr.se/images/493/2489640_514_398.jpg"
    } );

    return testValues;
  }

  /// <summary>
  /// Builds sample values for 8 of the 16 TestCustomField definitions: string input, email, phone,
  /// integer input, decimal input, URL, text area and markdown. Checkbox, the dropdowns and the
  /// date, time and date-time inputs get none.
  /// </summary>
  public static List<AddCustomFieldValueModel> GetCustomFieldCustomFieldValues( string tenantId, string entityId )
  {
    List<AddCustomFieldValueModel> testValues = new();

    // Each entry sets exactly one value property, the one that matches the definition's DataType.
    // String fields fill StringValue, Integer fills IntValue and Decimal fills DecimalValue, and
    // the other value properties stay at their defaults.
    TestCustomFieldEntity.CustomField_TestCustomField_StringInput cf_TestCustomField_StringInput = new();
    testValues.Add( new()
    {
      CustomFieldId = CustomFieldImportHelper.GetCustomFieldId( tenantId, cf_TestCustomField_StringInput ),
      CustomFieldValueId = CustomFieldImportHelper.GetCustomFieldValueId( tenantId, cf_TestCustomField_StringInput, entityId ),
      DataType = cf_TestCustomField_StringInput.DataType,
      EntityId = entityId,
      StringValue = "String Input Value"
    } );

    TestCustomFieldEntity.CustomField_TestCustomField_StringEmail cf_TestCustomField_StringEmail = new();
    testValues.Add( new()
    {
      CustomFieldId = CustomFieldImportHelper.GetCustomFieldId( tenantId, cf_TestCustomField_StringEmail ),
      CustomFieldValueId = CustomFieldImportHelper.GetCustomFieldValueId( tenantId, cf_TestCustomField_StringEmail, entityId ),
      DataType = cf_TestCustomField_StringEmail.DataType,
      EntityId = entityId,
      StringValue = "test@testcompany.example"
    } );

    TestCustomFieldEntity.CustomField_TestCustomField_StringPhone cf_TestCustomField_StringPhone = new();
    testValues.Add( new()
    {
      CustomFieldId = CustomFieldImportHelper.GetCustomFieldId( tenantId, cf_TestCustomField_StringPhone ),
      CustomFieldValueId = CustomFieldImportHelper.GetCustomFieldValueId( tenantId, cf_TestCustomField_StringPhone, entityId ),
      DataType = cf_TestCustomField_StringPhone.DataType,
      EntityId = entityId,
      StringValue = "+46 00 00 00 00"
    } );

    // An integer field, so the sample goes in IntValue rather than StringValue.
    TestCustomFieldEntity.CustomField_TestCustomField_IntInput cf_TestCustomField_IntInput = new();
    testValues.Add( new()
    {
      CustomFieldId = CustomFieldImportHelper.GetCustomFieldId( tenantId, cf_TestCustomField_IntInput ),
      CustomFieldValueId = CustomFieldImportHelper.GetCustomFieldValueId( tenantId, cf_TestCustomField_IntInput, entityId ),
      DataType = cf_TestCustomField_IntInput.DataType,
      EntityId = entityId,
      IntValue = 12345
    } );

    // A decimal field, so the sample goes in DecimalValue; the m suffix makes 983.23 an exact
    // decimal literal with two fractional digits.
    TestCustomFieldEntity.CustomField_TestCustomField_DecimalInput cf_TestCustomField_DecimalInput = new();
    testValues.Add( new()
    {
      CustomFieldId = CustomFieldImportHelper.GetCustomFieldId( tenantId, cf_TestCustomField_DecimalInput ),
      CustomFieldValueId = CustomFieldImportHelper.GetCustomFieldValueId( tenantId, cf_TestCustomField_DecimalInput, entityId ),
      DataType = cf_TestCustomField_DecimalInput.DataType,
      EntityId = entityId,
      DecimalValue = 983.23m
    } );

    TestCustomFieldEntity.CustomField_TestCustomField_StringUrl cf_TestCustomField_StringUrl = new();
    testValues.Add( new()
    {
      CustomFieldId = CustomFieldImportHelper.GetCustomFieldId( tenantId, cf_TestCustomField_StringUrl ),
      CustomFieldValueId = CustomFieldImportHelper.GetCustomFieldValueId( tenantId, cf_TestCustomField_StringUrl, entityId ),
      DataType = cf_TestCustomField_StringUrl.DataType,
      EntityId = entityId,
      StringValue = $"https://brand.example/upload/brand/logo.png"
    } );

    // Multi-line text separated by \r\n. The $ prefix has no placeholders, so the literal is used
    // exactly as written.
    TestCustomFieldEntity.CustomField_TestCustomField_StringTextArea cf_TestCustomField_StringTextArea = new();
    testValues.Add( new()
    {
      CustomFieldId = CustomFieldImportHelper.GetCustomFieldId( tenantId, cf_TestCustomField_StringTextArea ),
      CustomFieldValueId = CustomFieldImportHelper.GetCustomFieldValueId( tenantId, cf_TestCustomField_StringTextArea, entityId ),
      DataType = cf_TestCustomField_StringTextArea.DataType,
      EntityId = entityId,
      StringValue = $"Lorem ipsum dolor sit amet, consectetur adipiscing elit, sed do eiusmod tempor incididunt ut labore et dolore magna aliqua. \r\nUt enim ad minim veniam, quis nostrud \r\nexercitation ullamco laboris nisi ut aliquip ex ea commodo consequat. \r\nDuis aute irure dolor in reprehenderit in voluptate velit esse cillum dolore eu fugiat nulla pariatur. \r\nExcepteur sint occaecat cupidatat non proident, sunt in culpa qui officia deserunt mollit anim id est laborum."
    } );

    // Markdown sample with a level-2 and a level-3 heading and a blank line between paragraphs,
    // also separated by \r\n.
    TestCustomFieldEntity.CustomField_TestCustomField_StringMarkdown cf_TestCustomField_StringMarkdown = new();
    testValues.Add( new()
    {
      CustomFieldId = CustomFieldImportHelper.GetCustomFieldId( tenantId, cf_TestCustomField_StringMarkdown ),
      CustomFieldValueId = CustomFieldImportHelper.GetCustomFieldValueId( tenantId, cf_TestCustomField_StringMarkdown, entityId ),
      DataType = cf_TestCustomField_StringMarkdown.DataType,
      EntityId = entityId,
      StringValue = $"## Heading2\r\nLorem ipsum dolor sit amet, consectetur adipiscing elit, sed do eiusmod tempor incididunt ut labore et dolore magna aliqua. \r\n\r\n### Heading3\r\nUt enim ad minim veniam, quis nostrud \r\nexercitation ullamco laboris nisi ut aliquip ex ea commodo consequat. \r\nDuis aute irure dolor in reprehenderit in voluptate velit esse cillum dolore eu fugiat nulla pariatur. \r\nExcepteur sint occaecat cupidatat non proident, sunt in culpa qui officia deserunt mollit anim id est laborum."
    } );

    // Entries come back in insertion order, which differs from the order of
    // GetCustomFields_TestCustomField.
    return testValues;
  }

  #endregion
}
