/*
 * Builds test data for the base module's custom field, setting and file archive entities with
 * predictable ids and timestamps. The nested Ids class forms each id from a static per-entity
 * counter, a tenant prefix and a zero-padded "TEST-" suffix, and the Entities factories fill any
 * argument left null with those ids or with fixed defaults. The counters are static and shared, so
 * ids keep growing across calls until Ids.Clear resets them, and tests that expect exact ids
 * should clear first.
 */
using Azure.Core;
using System;
using PelveTix.Auth.Contract.ConfigEntities;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Auth.Contract.Types;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Base.Core.Data.Entities.Setting;
using PelveTix.Custom.Core.Definitions;
using PelveTix.Shared.Core.Definitions.Settings;

namespace PelveTix.Base.Core.Data.DataPalettes
{
	public static class DataPalette
	{
		/// <summary>
		/// Fixed anchor for generated timestamps: factory defaults use ten days before it, so
		/// created and modified times are the same on every run.
		/// </summary>
		public static readonly DateTime ReferenceDate = new DateTime(2020, 6, 6, 10, 45, 5);

		/// <summary>
		/// Read once when DataPalette is first used; its TenantId is the fallback tenant for every
		/// factory and the only tenant used for setting ids.
		/// </summary>
		public static readonly Auth.Contract.ConfigEntities.Tenants.TenantConfig TestTenant = TenantDefinitions.GetTestTenant();

		#region Ids

		public static class Ids
		{
			public const string EntityId = "EntityId";
			public const string TestIdPrefix = "TEST-";

			/// <summary>
			/// Each counter holds the last number handed out for its entity type; every Get method
			/// increments first, so after Clear the first id uses 1, not 0.
			/// </summary>
			public static int CustomFieldEntityId;
			public static int CustomFieldId;
			public static int CustomFieldValueId;
			public static int SettingEntityDataTypeId;
			public static int SettingEntityDefinitionId;
			public static int SettingEntityValueId;
			public static int FileArchieveItemId;

			/// <summary>
			/// With a valid tenant id, the first call after Clear gets the suffix "TEST-0001" (D4
			/// pads to four digits), which ConfigIdHelper joins with the tenant prefix, "Base" and
			/// the entity type name; past 9999 the suffix simply grows to five digits.
			/// </summary>
			public static string GetCustomFieldEntityId(string tenantId)
			{
				CustomFieldEntityId++;
				return ConfigIdHelper.GetId(GetTenantIdPrefix(tenantId), "Base", BaseIdEntityType.CustomFieldEntity.ToString(), TestIdPrefix + CustomFieldEntityId.ToString("D4"));
			}

			public static string GetCustomFieldId(string tenantId)
			{
				CustomFieldId++;
				return ConfigIdHelper.GetId(GetTenantIdPrefix(tenantId), "Base", BaseIdEntityType.CustomField.ToString(), TestIdPrefix + CustomFieldId.ToString("D6"));
			}

			public static string GetCustomFieldValueId(string tenantId)
			{
				CustomFieldValueId++;
				return ConfigIdHelper.GetId(GetTenantIdPrefix(tenantId), "Base", BaseIdEntityType.CustomFieldValue.ToString(), TestIdPrefix + CustomFieldValueId.ToString("D8"));
			}

			/// <summary>
			/// Setting ids take no tenant argument and always use the test tenant's prefix; D2 pads
			/// to two digits, so the third call after Clear yields "TEST-03".
			/// </summary>
			public static string GetSettingEntityDataTypeId()
			{
				SettingEntityDataTypeId++;
				return ConfigIdHelper.GetId(GetTenantIdPrefix(DataPalette.TestTenant.TenantId), "Base", BaseIdEntityType.SettingEntityDataType.ToString(), TestIdPrefix + SettingEntityDataTypeId.ToString("D2"));
			}

			public static string GetSettingEntityDefinitionId()
			{
				SettingEntityDefinitionId++;
				return ConfigIdHelper.GetId(GetTenantIdPrefix(DataPalette.TestTenant.TenantId), "Base", BaseIdEntityType.SettingEntityDefinition.ToString(), TestIdPrefix + SettingEntityDefinitionId.ToString("D4"));
			}

			public static string GetSettingEntityValueId()
			{
				SettingEntityValueId++;
				return ConfigIdHelper.GetId(GetTenantIdPrefix(DataPalette.TestTenant.TenantId), "Base", BaseIdEntityType.SettingEntityValue.ToString(), TestIdPrefix + SettingEntityValueId.ToString("D6"));
			}

			public static string GetFileArchieveItemId(string tenantId)
			{
				FileArchieveItemId++;
				return ConfigIdHelper.GetId(GetTenantIdPrefix(tenantId), "Base", BaseIdEntityType.FileArchiveItem.ToString(), TestIdPrefix + FileArchieveItemId.ToString("D6"));
			}

			/// <summary>
			/// An invalid or empty tenant id falls back to the two-character prefix "XX", made by
			/// padding an empty string, instead of asking ConfigIdHelper.
			/// </summary>
			public static string GetTenantIdPrefix(string tenantId)
			{
				if (IsValidTenantId(tenantId)) return ConfigIdHelper.GetTenantIdPrefixFromTenantId(tenantId);
				return string.Empty.PadLeft(2, 'X');
			}

			/// <summary>
			/// Only the count of underscore-separated parts is checked: "a_b_c_d" passes with four
			/// parts, "a_b_c" fails, and even "___" passes because Split keeps empty segments.
			/// </summary>
			public static bool IsValidTenantId(string tenantId)
			{
				if (String.IsNullOrEmpty(tenantId)) return false;
				var parts = tenantId.Split('_');
				return parts.Length == 4;
			}

			/// <summary>
			/// Resets every counter, so the next generated id of each kind starts again at 1.
			/// </summary>
			public static void Clear()
			{
				CustomFieldEntityId = 0;
				CustomFieldId = 0;
				CustomFieldValueId = 0;
				SettingEntityDataTypeId = 0;
				SettingEntityDefinitionId = 0;
				SettingEntityValueId = 0;
				FileArchieveItemId = 0;
			}
		}

		#endregion Ids

		#region Entities

		/// <summary>
		/// Each factory treats a null argument as "use the default", so tests set only the fields
		/// they care about.
		/// </summary>
		public static class Entities
		{
			public static CustomFieldEntity CustomFieldEntity(
				string customFieldEntityId = null
				, string tenantId = null
				, string name = null
			)
			{
				// Only null falls back to the test tenant here; an empty string passes through,
				// fails IsValidTenantId and gives an "XX"-prefixed id. The tenant only shapes the
				// id and is not stored on the entity.
				if (tenantId == null) tenantId = DataPalette.TestTenant.TenantId;
				if (string.IsNullOrEmpty(customFieldEntityId)) customFieldEntityId = Ids.GetCustomFieldEntityId(tenantId);

				return new CustomFieldEntity
				{
					CustomFieldEntityId = customFieldEntityId,
					Name = name ?? "User"
				};
			}

			public static PelveTix.Base.Core.Data.Base.Entities.CustomField CustomField(
				string tenantId = null
				, string customFieldEntityId = null
				, string customFieldId = null
				, CustomFieldDataType? dataType = null
				, CustomFieldType? fieldType = null
				, bool? encrypted = null
				, bool? fieldNeedToBeAnonymized = null
				, string title = null
				, string tabName = null
				, DateTime? createdUtc = null
				, DateTime? modifiedUtc = null
			)
			{
				if (String.IsNullOrEmpty(tenantId)) tenantId = DataPalette.TestTenant.TenantId;
				// Generating a missing parent entity id advances the CustomFieldEntity counter as
				// well, so one call with no ids consumes two counters without creating the parent
				// entity.
				if (String.IsNullOrEmpty(customFieldEntityId)) customFieldEntityId = Ids.GetCustomFieldEntityId(tenantId);
				if (String.IsNullOrEmpty(customFieldId)) customFieldId = Ids.GetCustomFieldId(tenantId);

				// An unset data type or field type becomes the enum's zero value through
				// GetValueOrDefault; flags default to false and both timestamps to ReferenceDate
				// minus ten days.
				return new PelveTix.Base.Core.Data.Base.Entities.CustomField(tenantId)
				{
					CustomFieldEntityId = customFieldEntityId,
					CustomFieldId = customFieldId,
					Encrypted = encrypted ?? false,
					DataType = dataType.GetValueOrDefault(),
					FieldType = fieldType.GetValueOrDefault(),
					FieldNeedToBeAnonymized = fieldNeedToBeAnonymized ?? false,

					Title = title ?? "Favourite sausage",
					TabName = tabName ?? "Profile",
					CreatedUtc = createdUtc ?? DataPalette.ReferenceDate.AddDays(-10),
					ModifiedUtc = modifiedUtc ?? DataPalette.ReferenceDate.AddDays(-10)
				};
			}

			public static CustomFieldValue CustomFieldValue(
				string tenantId = null
				, string customFieldId = null
				, string customFieldValueId = null
				, string entityId = null
				, bool? encrypted = null
				, CustomFieldDataType? dataType = null
				, string stringValue = null
				, bool? boolValue = null
				, int? intValue = null
				, decimal? decimalValue = null
				, DateTime? dateTimeValue = null
				, TimeSpan? timeSpanValue = null
				, DateTime? createdUtc = null
				, DateTime? modifiedUtc = null
			)
			{
				if (String.IsNullOrEmpty(tenantId)) tenantId = DataPalette.TestTenant.TenantId;
				if (String.IsNullOrEmpty(customFieldId)) customFieldId = Ids.GetCustomFieldId(tenantId);
				if (String.IsNullOrEmpty(customFieldValueId)) customFieldValueId = Ids.GetCustomFieldValueId(tenantId);

				// Only StringValue gets a default; the other typed values stay null unless given,
				// and EntityId falls back to the constant "EntityId" from Ids.
				return new CustomFieldValue(tenantId)
				{
					CustomFieldId = customFieldId,
					CustomFieldValueId = customFieldValueId,
					EntityId = entityId ?? PelveTix.Base.Core.Data.DataPalettes.DataPalette.Ids.EntityId,
					Encrypted = encrypted ?? false,
					DataType = dataType.GetValueOrDefault(),
					StringValue = stringValue ?? "Schneckwurst",
					BoolValue = boolValue,
					IntValue = intValue,
					DecimalValue = decimalValue,
					DateTimeValue = dateTimeValue,
					TimeSpanValue = timeSpanValue,

					CreatedUtc = createdUtc ?? DataPalette.ReferenceDate.AddDays(-10),
					ModifiedUtc = modifiedUtc ?? DataPalette.ReferenceDate.AddDays(-10),
				};
			}

			public static SettingEntityDataType SettingEntityDataType(
				string settingEntityDataTypeId = null
				, string name = null
				, double? sortOrder = null
				, bool? entityIdIsRequired = null
				, string entityIdUsageName = null
				, bool? entityId2IsRequired = null
				, string entityId2UsageName = null
			)
			{
				// Defaults come from a fresh SettingDefaultDataType, so any field not passed
				// matches that definition's values.
				var defaultDataType = new Shared.Core.Definitions.Settings.SettingDataTypeDefinition.SettingDefaultDataType();

				if (String.IsNullOrEmpty(settingEntityDataTypeId)) settingEntityDataTypeId = Ids.GetSettingEntityDataTypeId();

				return new SettingEntityDataType
				{
					SettingEntityDataTypeId = settingEntityDataTypeId,
					Name = name ?? defaultDataType.Name,
					SortOrder = sortOrder ?? defaultDataType.SortOrder,
					EntityIdIsRequired = entityIdIsRequired ?? defaultDataType.EntityIdIsRequired,
					EntityIdUsageName = entityIdUsageName ?? defaultDataType.EntityIdUsageName,
					EntityId2IsRequired = entityId2IsRequired ?? defaultDataType.EntityId2IsRequired,
					EntityId2UsageName = entityId2UsageName ?? defaultDataType.EntityId2UsageName,
				};
			}

			/// <summary>
			/// Copies an existing data type definition as it is, keeping its Id instead of
			/// generating one; throws ArgumentException when the source is null or its Id or Name
			/// is null or empty.
			/// </summary>
			public static SettingEntityDataType SettingEntityDataType(ISettingDataType settingDataType)
			{
				if (settingDataType == null) throw new ArgumentException(nameof(settingDataType));
				if (String.IsNullOrEmpty(settingDataType.Id)) throw new ArgumentException(nameof(settingDataType.Id));
				if (String.IsNullOrEmpty(settingDataType.Name)) throw new ArgumentException(nameof(settingDataType.Name));

				return new SettingEntityDataType
				{
					SettingEntityDataTypeId = settingDataType.Id,
					Name = settingDataType.Name,
					SortOrder = settingDataType.SortOrder,
					EntityIdIsRequired = settingDataType.EntityIdIsRequired,
					EntityIdUsageName = settingDataType.EntityIdUsageName,
					EntityId2IsRequired = settingDataType.EntityId2IsRequired,
					EntityId2UsageName = settingDataType.EntityId2UsageName,
				};
			}

			public static SettingEntityDefinition SettingEntityDefinition(
				string settingEntityDefinitionId = null
				, string settingName = null
				, string description = null
				, string assemblyQualifiedName = null
				, string exampleJsonData = null
				, string categoryName = null
				, string subCategoryName = null
				, string moduleName = null
			)
			{
				if (String.IsNullOrEmpty(settingEntityDefinitionId)) settingEntityDefinitionId = Ids.GetSettingEntityDefinitionId();
				// A missing type name defaults to System.String's assembly-qualified name, so a
				// defaulted definition points at a type that exists.
				if (String.IsNullOrEmpty(assemblyQualifiedName)) assemblyQualifiedName = typeof(string).AssemblyQualifiedName;

				return new SettingEntityDefinition
				{
					SettingEntityDefinitionId = settingEntityDefinitionId,
					SettingName = settingName ?? "settingName",
					Description = description ?? "description",
					AssemblyQualifiedName = assemblyQualifiedName,
					ExampleJsonData = exampleJsonData ?? "test",
					CategoryName = categoryName ?? "categoryName",
					SubCategoryName = subCategoryName ?? "subCategoryName",
					ModuleName = moduleName ?? "Base"
				};
			}

			public static SettingEntityValue SettingEntityValue(
				string settingEntityValueId = null
				, string settingEntityDefinitionId = null
				, string settingEntityDataTypeId = null
				, string entityId = null
				, string entityId2 = null
				, string jsonData = null
				, DateTime? createdUtc = null
				, DateTime? modifiedUtc = null
			)
			{
				if (String.IsNullOrEmpty(settingEntityValueId)) settingEntityValueId = Ids.GetSettingEntityValueId();
				// Missing definition and data type ids are freshly generated, advancing those
				// counters, but no matching definition or data type entity is created.
				if (String.IsNullOrEmpty(settingEntityDefinitionId)) settingEntityDefinitionId = Ids.GetSettingEntityDefinitionId();
				if (String.IsNullOrEmpty(settingEntityDataTypeId)) settingEntityDataTypeId = Ids.GetSettingEntityDataTypeId();

				return new SettingEntityValue
				{
					SettingEntityValueId = settingEntityValueId,
					SettingEntityDefinitionId = settingEntityDefinitionId,
					SettingEntityDataTypeId = settingEntityDataTypeId,
					EntityId = entityId ?? "entityId",
					EntityId2 = entityId2 ?? "entityId2",
					JsonData = jsonData ?? "{}",
					CreatedUtc = createdUtc ?? DataPalette.ReferenceDate.AddDays(-10),
					ModifiedUtc = modifiedUtc ?? DataPalette.ReferenceDate.AddDays(-10),
				};
			}

			public static FileArchiveItem FileArchiveItem(
				string fileArchiveItemId = null
				, string friendlyId = null
				, string externalId = null
				, string tenantId = null
				, DateTime? createdUtc = null
				, DateTime? modifiedUtc = null
			)
			{
				if (String.IsNullOrEmpty(tenantId)) tenantId = DataPalette.TestTenant.TenantId;
				if (String.IsNullOrEmpty(fileArchiveItemId)) fileArchiveItemId = Ids.GetFileArchieveItemId(tenantId);
				// The friendly id reuses the counter's current value. If the id was generated just
				// above, the third generated item gets "FAI000003". If an id was passed in, the
				// counter did not move, so the number repeats the last one, or is 0 right after
				// Clear.
				if (String.IsNullOrEmpty(friendlyId)) friendlyId = $"FAI{Ids.FileArchieveItemId:D6}";

				return new FileArchiveItem(tenantId)
				{
					FileArchiveItemId = fileArchiveItemId,
					FriendlyId = friendlyId,
					ExternalId = externalId ?? "externalId",
					CreatedUtc = createdUtc ?? DataPalette.ReferenceDate.AddDays(-10),
					ModifiedUtc = modifiedUtc ?? DataPalette.ReferenceDate.AddDays(-10),
				};
			}

			#endregion Entities
		}
	}
}
