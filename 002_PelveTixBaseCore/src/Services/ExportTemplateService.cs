/*
 * Creates, updates and soft-deletes export templates together with their ordered property lists.
 * Add and Update validate first and throw one CustomValidationException listing every problem.
 * Both write ExportTemplateProperty rows whose SortOrder is the position of each id in
 * model.PropertyIds. Each saves with a single SaveChanges, so template and properties are written
 * together. Update and Delete find templates by id and tenant and throw when none matches, so true
 * is the only value they return.
 */
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Base.Core.Definitions;
using PelveTix.Shared.Core.Helpers.Validation;
using PelveTix.Shared.Core.Models.Export;

namespace PelveTix.Base.Core.Services
{
    public class ExportTemplateService
    {
        private readonly IStorage _storage;

        public ExportTemplateService(IStorage storage)
        {
            _storage = storage;
        }

        public bool Add(AddExportTemplateModel model, string userId, string tenantId)
        {
            var foundErrors = ValidateAdd(model);

            if (foundErrors.Any())
            {
                throw new CustomValidationException("Add - Validation is invalid", foundErrors);
            }

            var entity = new Data.Entities.ExportTemplate(tenantId)
            {
                ExportTemplateId = model.ExportTemplateId,
                Name = model.Name,
                Entity = model.Entity,
                UserId = model.UserTemplate ? userId : null,
                CreatedUtc = DateTime.UtcNow,
                ModifiedUtc = DateTime.UtcNow,
            };
            _storage.Add(entity);

            var i = 0;
            // PropertyIds [a, b, c] gives rows with SortOrder 0, 1 and 2, keeping the caller's
            // order.
            foreach (var propertyId in model.PropertyIds)
            {
                var exportTemplateProperty = new ExportTemplateProperty()
                {
                    ExportTemplateId = model.ExportTemplateId,
                    PropertyId = propertyId,
                    SortOrder = i,
                };
                _storage.Add(exportTemplateProperty);
                i++;
            }

            _storage.SaveChanges();

            return true;
        }

        public bool Update(UpdateExportTemplateModel model, string tenantId)
        {
            var foundErrors = ValidateUpdate(model);

            if (foundErrors.Any())
            {
                throw new CustomValidationException("Update - Validation is invalid", foundErrors);
            }

            var entity = _storage
                .ExportTemplates
                .FirstOrDefault(x => x.ExportTemplateId == model.ExportTemplateId && x.TenantId == tenantId);

            if (entity != null)
            {
                entity.Name = model.Name;
                entity.ModifiedUtc = DateTime.UtcNow;

                // All existing property rows are deleted and the new list is added back, so the
                // set is replaced rather than merged. Entity and UserId are left as they were.
                foreach (var exportTemplateProperty in entity.ExportTemplateProperties)
                {
                    _storage.Delete(exportTemplateProperty);
                }

                var i = 0;
                foreach (var propertyId in model.PropertyIds)
                {
                    var exportTemplateProperty = new ExportTemplateProperty()
                    {
                        ExportTemplateId = model.ExportTemplateId,
                        PropertyId = propertyId,
                        SortOrder = i,
                    };
                    _storage.Add(exportTemplateProperty);
                    i++;
                }

                _storage.SaveChanges();

                return true;
            }

            throw new CustomValidationException("Could not find entity!", new List<string>() { "CouldNotFindExportTemplate" });
        }

        public bool Delete(string id, string tenantId)
        {
            var entity = _storage
                .ExportTemplates
                .FirstOrDefault(x => x.ExportTemplateId == id && x.TenantId == tenantId);

            if (entity != null)
            {
                // This is a soft delete: the row stays and is marked with a deletion time.
                entity.DeletedUtc = DateTime.UtcNow;
                entity.ModifiedUtc = DateTime.UtcNow;
                _storage.SaveChanges();

                return true;
            }

            throw new CustomValidationException("Could not find entity!", new List<string>() { ErrorKeys.CouldNotFindExportTemplate });
        }

        private List<string> ValidateAdd(AddExportTemplateModel model)
        {
            var foundErrors = new List<string>();

            if (string.IsNullOrEmpty(model.ExportTemplateId))
            {
                foundErrors.Add(ErrorKeys.ExportTemplateIdRequired);
            }

            if (string.IsNullOrEmpty(model.Name))
            {
                foundErrors.Add(ErrorKeys.ExportTemplateNameRequired);
            }

            // Casting to int rejects the enum's zero value and any negative value, so zero cannot
            // name an entity.
            if ((int)model.Entity <= 0)
            {
                foundErrors.Add(ErrorKeys.ExportTemplateEntityTypeRequired);
            }

            // A null PropertyIds makes Any throw ArgumentNullException instead of adding an error
            // key.
            if (!model.PropertyIds.Any())
            {
                foundErrors.Add(ErrorKeys.ExportTemplatePropertiesRequired);
            }

            return foundErrors;
        }

        private List<string> ValidateUpdate(UpdateExportTemplateModel model)
        {
            var foundErrors = new List<string>();

            if (string.IsNullOrEmpty(model.ExportTemplateId))
            {
                foundErrors.Add(ErrorKeys.ExportTemplateIdRequired);
            }

            if (string.IsNullOrEmpty(model.Name))
            {
                foundErrors.Add(ErrorKeys.ExportTemplateNameRequired);
            }

            // Entity is not checked here because Update never changes it.
            if (!model.PropertyIds.Any())
            {
                foundErrors.Add(ErrorKeys.ExportTemplatePropertiesRequired);
            }

            return foundErrors;
        }
    }
}
