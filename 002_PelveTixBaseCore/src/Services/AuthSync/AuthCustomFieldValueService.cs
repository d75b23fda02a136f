/*
 * Adds a custom field value for an entity unless one already exists for the same CustomFieldId,
 * TenantId and EntityId; an existing value is left as it is, not updated. Add validates first and
 * throws CustomValidationException carrying all collected keys, then looks up and either adds or
 * only logs, saving only when it used the injected storage.
 */
using System.Collections.Generic;
using System.Linq;
using PelveTix.Base.Core.Data;
using PelveTix.Shared.Core.Helpers.Validation;
using PelveTix.Base.Core.Definitions;
using Microsoft.Extensions.Logging;
using PelveTix.Base.Core.Data.Entities.AuthSync;

namespace PelveTix.Base.Core.Services.AuthSync
{
    public class AuthCustomFieldValueService
    {
        private readonly IStorage _storage;
        private readonly ILogger<AuthCustomFieldValueService> _logger;

        public AuthCustomFieldValueService(IStorage storage, ILogger<AuthCustomFieldValueService> logger)
        {
            _storage = storage;
            _logger = logger;
        }

        /// <summary>
        /// When a storage is passed, the new record is only added to it and the caller must save.
        /// </summary>
        public void Add(CustomFieldValueSaveParams model, IStorage storage = null)
        {
            var _storage = storage ?? this._storage;

            var validationMessages = Validate(model);
            if (validationMessages.Any())
            {
                throw new CustomValidationException("Add - Validation is invalid", validationMessages);
            }

            // The match includes TenantId, so the same field and entity under another tenant
            // counts as new.
            var authCustomFieldValue = _storage.AuthCustomFieldValues.FirstOrDefault(x => 
                x.CustomFieldId == model.CustomFieldId &&
                x.TenantId == model.TenantId &&
                x.EntityId == model.EntityId);

            if (authCustomFieldValue == null)
            {
                _storage.Add(new AuthCustomFieldValue
                {
                    EntityId = model.EntityId,
                    Value = model.Value,
                    TenantId = model.TenantId,
                    CustomFieldId = model.CustomFieldId,
                    CustomFieldEntity = model.CustomFieldEntity
                });

                _logger.LogDebug("Adding AuthCustomFieldValue, CustomFieldId: (" + model.CustomFieldId + ")");
            }
            else
            {
                // The incoming Value is dropped here, so repeated calls with a different Value
                // keep the first one stored.
                _logger.LogDebug("Aborting AuthCustomFieldValue add since it already exists, CustomFieldId: (" + authCustomFieldValue.EntityId + ")");
            }

            if (storage == null)
            {
                _storage.SaveChanges();
            }
        }

        /// <summary>
        /// A null model returns one key at once; otherwise one key is added for each of EntityId,
        /// CustomFieldId and Value that is null or empty. TenantId and CustomFieldEntity are not
        /// required.
        /// </summary>
        private List<string> Validate(CustomFieldValueSaveParams model)
        {
            List<string> messages = new List<string>();
            if (model == null)
            {
                messages.Add(ErrorKeys.AuthGroupObjectNull);
                return messages;
            }

            if (string.IsNullOrEmpty(model.EntityId))
            {
                messages.Add(ErrorKeys.AuthCustomFieldIdRequired);
            }

            if (string.IsNullOrEmpty(model.CustomFieldId))
            {
                messages.Add(ErrorKeys.AuthCustomFieldValueEntityIdRequired);
            }

            if (string.IsNullOrEmpty(model.Value))
            {
                messages.Add(ErrorKeys.AuthCustomFieldValueRequired);
            }

            return messages;
        }

        /// <summary>
        /// Input for Add; CustomFieldEntity is copied onto the new record without validation.
        /// </summary>
        public class CustomFieldValueSaveParams
        {
            public string EntityId { get; set; }
            public string CustomFieldId { get; set; }
            public string Value { get; set; }
            public AuthCustomFieldEntity CustomFieldEntity { get; set; }
            public string TenantId { get; set; }
        }
    }
}
