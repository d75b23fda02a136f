/*
 * Builds in-memory auth test data: two base roles, three tenants, one user custom field definition
 * and value builder per tenant, and template users with their accounts. CreateTemplateUser is the
 * main path. It draws a number from CreateUserId, splits the display name into first and last
 * name, and creates one account per user name through CreateAccount. It tags each account with one
 * tid claim per tenant, then appends roles, custom field values and role claims. The static
 * _userIdCounter is shared by all calls, so generated ids depend on how many calls came earlier in
 * the process.
 */
using PelveTix.Auth.Contract.ConfigEntities;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Auth.Contract.Models;
using PelveTix.Auth.Contract.Types;
using PelveTix.Shared.Core.Definitions;
using PelveTix.Shared.Core.Models.Auth.InMemory;

namespace PelveTix.Shared.Core.Helpers;

public class SharedAuthTestDataHelper
{
  /// <summary>
  /// Custom field ids, one per tenant. The definition builder and the value builder for the same
  /// tenant use the same id, so each value points at its field definition.
  /// </summary>
  public const string CustomFieldId_User_VP_Id = "VP_Auth_CustomField_User00001";
  public const string CustomFieldId_User_TEST_Id = "TEST_Auth_CustomField_User00002";
  public const string CustomFieldId_User_DEMO_Id = "DEMO_Auth_CustomField_User00003";
  public const string CustomFieldId_Test_TestId = "AuthTest_Auth_CustomField_TESTUser00001";

  /// <summary>
  /// The counter is incremented before use, so the first call yields UniqueId 1. The user id suffix
  /// is "TEST" plus the counter padded to four digits, e.g. 7 gives "TEST0007"; values above 9999
  /// just get more digits.
  /// </summary>
  public static SharedTemplateUserId CreateUserId()
  {
    _userIdCounter++;
    return new SharedTemplateUserId
    {
      UniqueId = _userIdCounter, UserId = ConfigIdHelper.GetId("PelveTix", ConfigModuleType.FenteVia, ConfigEntityType.User, "TEST" + _userIdCounter.ToString("D4"))
    };
  }

  #region Preconfigure standard test data

  /// <summary>
  /// Fixed user ids for preconfigured users, set independently of the counter in CreateUserId.
  /// </summary>
  public const string UserId_SuperAdmin = "PelveTix_Auth_User_0001";
  public const string UserId_Developer = "PelveTix_Auth_User_TEST9999";
  public const string UserId_VPTenant = "PelveTix_Auth_User_TEST9998";
  public const string UserId_Multitenant = "PelveTix_Auth_User_TEST9997";
  public const string UserId_NoAccess = "PelveTix_Auth_User_TEST9996";

  /// <summary>
  /// Id and name come from SharedAppConfigDefinition. A new model is built on each call, so a
  /// caller may change it without affecting other callers.
  /// </summary>
  public static AddUpdateAuthInMemoryRoleModel GetRole_SystemAdmin()
  {
    return new AddUpdateAuthInMemoryRoleModel
    {
      Id = SharedAppConfigDefinition.RoleSystemAdmin.RoleId, Name = SharedAppConfigDefinition.RoleSystemAdmin.Name
    };
  }

  public static AddUpdateAuthInMemoryRoleModel GetRole_Developer()
  {
    return new AddUpdateAuthInMemoryRoleModel
    {
      Id = SharedAppConfigDefinition.RoleDeveloper.RoleId, Name = SharedAppConfigDefinition.RoleDeveloper.Name
    };
  }

  /// <summary>
  /// A new list with system admin first, then developer.
  /// </summary>
  public static IEnumerable<AddUpdateAuthInMemoryRoleModel> GetRole_BaseAll()
  {
    return new List<AddUpdateAuthInMemoryRoleModel> { GetRole_SystemAdmin(), GetRole_Developer() };
  }

  public static AuthTenantModel GetTenant_FenteVia()
  {
    return new AuthTenantModel { TenantId = TenantDefinitions.GetFenteViaTenant().TenantId, Name = TenantDefinitions.GetFenteViaTenant().Name };
  }

  public static AuthTenantModel GetTenant_Test()
  {
    return new AuthTenantModel { TenantId = TenantDefinitions.GetTestTenant().TenantId, Name = TenantDefinitions.GetTestTenant().Name };
  }

  /// <summary>
  /// Unlike the other two tenants, the demo tenant's id and name are literals here rather than
  /// values looked up in TenantDefinitions.
  /// </summary>
  public static AuthTenantModel GetTenant_Demo()
  {
    return new AuthTenantModel { TenantId = "DEMO_PelveTix_Tenant_DemoCompany", Name = "Demo Company" };
  }

  /// <summary>
  /// Fixed order: first tenant, test tenant, demo tenant. Fresh models are built on each call.
  /// </summary>
  public static List<AuthTenantModel> GetTenant_All()
  {
    var ret = new List<AuthTenantModel> { GetTenant_FenteVia(), GetTenant_Test(), GetTenant_Demo() };
    return ret;
  }

  /// <summary>
  /// Builds a text-typed string value for the field from CreateCustomField_User_VP_Id, scoped to
  /// that field's tenant. The value id is a prefix plus a new GUID, so two calls with the same
  /// value still get distinct value ids. The value is stored unchanged and is not checked.
  /// </summary>
  public static AuthSharedUserCustomFieldWithStringValueModel CreateCustomFieldValue_User_VP_Id(string value)
  {
    return new AuthSharedUserCustomFieldWithStringValueModel
    {
      TenantId = GetTenant_FenteVia().TenantId,
      CustomFieldEntityId = AuthDefinitions.GetCustomFieldUserDefinitionId(),
      CustomFieldId = CustomFieldId_User_VP_Id,
      CustomFieldValueId = "VP_Auth_CustomField_User00001_" + Guid.NewGuid().ToString(),
      DataType = CustomFieldDataType.String,
      FieldType = CustomFieldType.Text,
      Value = value
    };
  }

  /// <summary>
  /// Same shape as CreateCustomFieldValue_User_VP_Id, but for the test tenant and its field id.
  /// </summary>
  public static AuthSharedUserCustomFieldWithStringValueModel CreateCustomFieldValue_User_TEST_Id(string value)
  {
    return new AuthSharedUserCustomFieldWithStringValueModel
    {
      TenantId = GetTenant_Test().TenantId,
      CustomFieldEntityId = AuthDefinitions.GetCustomFieldUserDefinitionId(),
      CustomFieldId = CustomFieldId_User_TEST_Id,
      CustomFieldValueId = "TEST_Auth_CustomField_User00002_" + Guid.NewGuid().ToString(),
      DataType = CustomFieldDataType.String,
      FieldType = CustomFieldType.Text,
      Value = value
    };
  }

  /// <summary>
  /// Same shape again, for the demo tenant and its field id.
  /// </summary>
  public static AuthSharedUserCustomFieldWithStringValueModel CreateCustomFieldValue_User_DEMO_Id(string value)
  {
    return new AuthSharedUserCustomFieldWithStringValueModel
    {
      TenantId = GetTenant_Demo().TenantId,
      CustomFieldEntityId = AuthDefinitions.GetCustomFieldUserDefinitionId(),
      CustomFieldId = CustomFieldId_User_DEMO_Id,
      CustomFieldValueId = "DEMO_Auth_CustomField_User00003_" + Guid.NewGuid().ToString(),
      DataType = CustomFieldDataType.String,
      FieldType = CustomFieldType.Text,
      Value = value
    };
  }

  /// <summary>
  /// Text field definition matching CreateCustomFieldValue_User_VP_Id. Created and modified stamps
  /// are fixed and equal, so repeated calls give identical models. It has no option JSON and is
  /// neither encrypted nor anonymized.
  /// </summary>
  public static AuthCustomFieldModel CreateCustomField_User_VP_Id()
  {
    var ret = new AuthCustomFieldModel
    {
      CreatedUtc = new DateTime(2022, 3, 29, 15, 40, 33),
      ModifiedUtc = new DateTime(2022, 3, 29, 15, 40, 33),
      CustomFieldId = CustomFieldId_User_VP_Id,
      CustomFieldEntityId = AuthDefinitions.GetCustomFieldUserDefinitionId(),
      DataType = CustomFieldDataType.String,
      Title = "FenteVia - User Custom Field Identifier",
      TabName = "FenteVia Tab Name",
      FieldNeedToBeAnonymized = false,
      FieldType = CustomFieldType.Text,
      OptionFieldsJson = null,
      OptionValuesJson = null,
      Encrypted = false
    };
    return ret;
  }

  public static AuthCustomFieldModel CreateCustomField_User_TEST_Id()
  {
    var ret = new AuthCustomFieldModel
    {
      CreatedUtc = new DateTime(2023, 1, 28, 10, 11, 22),
      ModifiedUtc = new DateTime(2023, 1, 28, 10, 11, 22),
      CustomFieldId = CustomFieldId_User_TEST_Id,
      CustomFieldEntityId = AuthDefinitions.GetCustomFieldUserDefinitionId(),
      DataType = CustomFieldDataType.String,
      Title = "Test Company - User Custom Field Identifier",
      TabName = "Test Company Tab Name",
      FieldNeedToBeAnonymized = false,
      FieldType = CustomFieldType.Text,
      OptionFieldsJson = null,
      OptionValuesJson = null,
      Encrypted = false
    };
    return ret;
  }

  public static AuthCustomFieldModel CreateCustomField_User_DEMO_Id()
  {
    var ret = new AuthCustomFieldModel
    {
      CreatedUtc = new DateTime(2024, 3, 9, 1, 4, 13),
      ModifiedUtc = new DateTime(2024, 3, 9, 1, 4, 13),
      CustomFieldId = CustomFieldId_User_DEMO_Id,
      CustomFieldEntityId = AuthDefinitions.GetCustomFieldUserDefinitionId(),
      DataType = CustomFieldDataType.String,
      Title = "Demo Company - User Custom Field Identifier",
      TabName = "Demo Company Tab Name",
      FieldNeedToBeAnonymized = false,
      FieldType = CustomFieldType.Text,
      OptionFieldsJson = null,
      OptionValuesJson = null,
      Encrypted = false
    };
    return ret;
  }

  /// <summary>
  /// Shared by every CreateUserId call for the lifetime of the process; nothing here resets it.
  /// </summary>
  private static int _userIdCounter;

  /// <summary>
  /// Unpacks the attribute bag into the full overload. A null bag becomes an empty one, and its
  /// empty lists make the overload skip every optional section.
  /// </summary>
  public static AddUpdateAuthInMemoryUserModel CreateTemplateUser(List<string> userNames, string displayName, string userId = null, UserTemplateAttributes attributes = null)
  {
    if (attributes == null)
    {
      attributes = new UserTemplateAttributes();
    }
    return CreateTemplateUser(userNames, displayName, userId, attributes.Roles, attributes.CustomFields, attributes.TenantIds, attributes.Claims);
  }

  /// <summary>
  /// Throws ArgumentException when userNames is null or empty, or when displayName is null or
  /// empty.
  /// </summary>
  public static AddUpdateAuthInMemoryUserModel CreateTemplateUser(List<string> userNames, string displayName, string userId = null, IEnumerable<AddUpdateAuthInMemoryRoleModel> roles = null,
    IEnumerable<AuthSharedUserCustomFieldWithStringValueModel> customFields = null, IEnumerable<AuthTenantModel> tenantIds = null, IEnumerable<AddUpdateAuthInMemoryClaimModel> claims = null)
  {
    // Runs before validation and even when userId is supplied, so the counter advances on every
    // call. Its UniqueId still feeds the account ids below.
    var userIdObject = CreateUserId();
    if (userId == null)
    {
      userId = userIdObject.UserId;
    }

    if (userNames == null || userNames.Count == 0)
    {
      throw new ArgumentException("At least one user name must be defined!");
    }

    if (string.IsNullOrEmpty(displayName))
    {
      throw new ArgumentException("Diplayname must be defined!");
    }

    // Removes every occurrence of "Base" and "Custom", then splits on spaces. E.g. "Custom Test
    // Dev User" becomes ["Test","Dev","User"], giving first "Test" and last "Dev User". Words
    // after the third are dropped. If nothing remains, first stays "?" and last stays empty.
    var splitted = displayName.Replace("Base", "").Replace("Custom", "").Split(' ', StringSplitOptions.RemoveEmptyEntries);
    var first = "?";
    var last = string.Empty;
    if (splitted.Length == 1)
    {
      first = splitted[0];
    }
    else if (splitted.Length == 2)
    {
      first = splitted[0];
      last = splitted[1];
    }
    else if (splitted.Length > 2)
    {
      first = splitted[0];
      last = splitted[1] + " " + splitted[2];
    }

    var ret = new AddUpdateAuthInMemoryUserModel
    {
      UserId = userId,
      DisplayName = displayName,
      FirstName = first,
      LastName = last
    };
    // Numbers the accounts of this user from 1. E.g. UniqueId 5 with two user names gives account
    // unique ids "5_1" and "5_2".
    var counter = 0;
    foreach (var userName in userNames)
    {
      counter++;
      var account = CreateAccount(userName, userIdObject.UniqueId + "_" + counter);
      // Every account of the user gets the same set of claims: one claim of type "tid" per tenant,
      // with the tenant id as its value.
      if (tenantIds != null)
      {
        if (account.UserClaims == null)
        {
          account.UserClaims = new List<AddUpdateAuthInMemoryClaimModel>();
        }
        foreach (var tenant in tenantIds)
        {
          account.UserClaims.Add(new AddUpdateAuthInMemoryClaimModel
          {
            Type = "tid",
            Value = tenant.TenantId
          });
        }
      }
      ret.Accounts.Add(account);
    }

    // Roles, custom field values and claims are appended to any list the model already holds; a
    // list is created only when null. Empty inputs leave the properties untouched. Claims go to
    // RoleClaims, not to the accounts' UserClaims.
    if (roles != null && roles.Any())
    {
      if (ret.Roles == null)
      {
        ret.Roles = new List<AddUpdateAuthInMemoryRoleModel>();
      }
      ret.Roles.AddRange(roles);
    }

    if (customFields != null && customFields.Any())
    {
      if (ret.CustomFieldWithStringValueModels == null)
      {
        ret.CustomFieldWithStringValueModels = new List<AuthSharedUserCustomFieldWithStringValueModel>();
      }
      ret.CustomFieldWithStringValueModels.AddRange(customFields);
    }

    if (claims != null && claims.Any())
    {
      if (ret.RoleClaims == null)
      {
        ret.RoleClaims = new List<AddUpdateAuthInMemoryClaimModel>();
      }
      ret.RoleClaims.AddRange(claims);
    }

    return ret;
  }

  /// <summary>
  /// The test password is the user name, or for "DOMAIN\tester" style names only the part after the
  /// backslash ("tester"). A name with more than one backslash throws ArgumentException.
  /// </summary>
  public static AddUpdateAuthInMemoryUserAccountModel CreateAccount(string userName, string uniqueId)
  {
    var passwordInput = userName;
    if (passwordInput.Contains("\\"))
    {
      var split = passwordInput.Split('\\');
      if (split.Length != 2)
      {
        throw new ArgumentException("AD UserName must be of format: 'Domain\\UserName' to create password!");
      }

      passwordInput = split[1];
    }

    // The account id is derived from the uniqueId passed in, e.g. "5_2" from CreateTemplateUser.
    var accountId = ConfigIdHelper.GetId("PelveTix", ConfigModuleType.FenteVia, ConfigEntityType.AccountUser, uniqueId);
    var ret = new AddUpdateAuthInMemoryUserAccountModel
    {
      AccountId = accountId,
      UserName = userName,
      TestPassword = passwordInput
    };

    return ret;
  }

  
  #endregion
}
