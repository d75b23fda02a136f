/*
 * Stores entities built by DataPalette through an IStorage: each Add method builds an entity with
 * the palette's defaults, adds it, saves at once and returns what Add gave back. Ids passed as
 * null or empty are generated by the palette's counters.
 */
using Microsoft.EntityFrameworkCore;
using System;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Base.Core.Data.Entities.Setting;
using PelveTix.Shared.Core.Definitions.Settings;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using static PelveTix.Base.Core.Data.DataPalettes.DataPalette;

namespace PelveTix.Base.Core.Data.DataPalettes
{
	public class DataPaletteHelper
	{
		private IStorage _storage;
		private IDateTimeProvider _dateTimeProvider;
		private Random _random;

		public const string ApiDependencyNameSuffix = "Api";

		public DataPaletteHelper(IStorage storage, IDateTimeProvider dateTimeProvider)
		{
			_storage = storage;
			_dateTimeProvider = dateTimeProvider;
			// Seeded from a new GUID's hash, so each helper instance gets a different random
			// sequence.
			_random = new Random(Guid.NewGuid().GetHashCode());
		}

		/// <summary>
		/// Replaces the storage used by every later Add call.
		/// </summary>
		public void AddStorage(IStorage storage)
		{
			_storage = storage;
		}


		/// <summary>
		/// Only the id is passed, so the tenant falls back to the palette's test tenant.
		/// </summary>
		public CustomFieldEntity AddCustomFieldEntity(string customFieldEntityId)
		{
			var entity = DataPalette.Entities.CustomFieldEntity(customFieldEntityId);
			var dbResult = _storage.Add(entity);
			_storage.SaveChanges();
			return dbResult;
		}

		public PelveTix.Base.Core.Data.Base.Entities.CustomField AddCustomField(string customFieldEntityId, string customFieldId, bool fieldNeedToBeAnonymized = false)
		{
			var entity = DataPalette.Entities.CustomField(customFieldEntityId: customFieldEntityId
				, customFieldId: customFieldId
				, fieldNeedToBeAnonymized: fieldNeedToBeAnonymized
			);
			var dbResult = _storage.Add(entity);
			_storage.SaveChanges();
			return dbResult;
		}

		public CustomFieldValue AddCustomFieldValue(string customFieldId, string customFieldValueId, string entityId)
		{
			var entity = DataPalette.Entities.CustomFieldValue(customFieldId: customFieldId, customFieldValueId: customFieldValueId, entityId: entityId);
			var dbResult = _storage.Add(entity);
			_storage.SaveChanges();
			return dbResult;
		}

		/// <summary>
		/// Uses the copying factory, so the definition's own Id is kept and an incomplete
		/// definition throws before anything is added.
		/// </summary>
		public SettingEntityDataType AddSettingEntityDataType(ISettingDataType settingDataType)
		{
			var entity = DataPalette.Entities.SettingEntityDataType(settingDataType);
			var dbResult = _storage.Add(entity);
			_storage.SaveChanges();
			return dbResult;
		}

	}
}
