/*
 * Creates, edits and soft-deletes saved advanced-filter templates and their terms in IStorage,
 * scoped to a tenant. Add and Update first validate the model and throw CustomValidationException
 * with the list of error keys before touching storage. Each write method stages its changes and
 * calls SaveChanges once at the end, so a template and its terms are saved together. Update and
 * Delete look the template up by id and tenant and throw with CouldNotFindAdvancedFilterTemplate
 * when it is absent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Base.Core.Definitions;
using PelveTix.Base.Core.Models.AdvancedFilter;
using PelveTix.Shared.Core.Helpers.Validation;

namespace PelveTix.Base.Core.Services.AdvancedFilter
{
    public class AdvancedFilterTemplateService
    {
        private readonly IStorage _storage;

        public AdvancedFilterTemplateService(IStorage storage)
        {
            _storage = storage;
        }

        /// <summary>
        /// Returns true on success; every failure surfaces as an exception rather than as false.
        /// The caller supplies the template id, and each term is tied to the template through that
        /// id rather than through a navigation property.
        /// </summary>
        public bool Add(AddAdvancedFilterTemplateModel model, string userId, string tenantId)
        {
            List<string> validationErrors = ValidateAdd(model);

            // If there are validation errors, abort the process 
            if (validationErrors.Any())
            {
                throw new CustomValidationException("Add - Validation is invalid", validationErrors);
            }

            // Create a new AdvancedFilterTemplate Entity 
            AdvancedFilterTemplate afTemplate = new AdvancedFilterTemplate(tenantId)
            {
                AdvancedFilterTemplateId = model.AdvancedFilterTemplateId,
                Name = model.Name,
                Entity = model.Entity,
                UserId = model.UserTemplate ? userId : null,
                CreatedUtc = DateTime.UtcNow,
                ModifiedUtc = DateTime.UtcNow
            };

            // The template is staged before its terms; nothing reaches the database until the
            // SaveChanges below.
            _storage.Add(afTemplate);

            // Loop through the terms provided, add each term and relate it to the new AdvancedFilterTemplate entity
            foreach (var term in model.Filter)
            {
                AdvancedFilterTerm afTerm = new AdvancedFilterTerm()
                {
                    AdvancedFilterTemplateId = model.AdvancedFilterTemplateId,
                    Term = term.Term,
                    Has = term.Has,
                    Entity = term.Entity
                };

                _storage.Add(afTerm);
            }

            _storage.SaveChanges();

            return true;
        }

        /// <summary>
        /// Replaces the name and the whole term list, while the entity type and the owner stay as
        /// stored. Terms are deleted and re-added rather than matched, so an unchanged term is
        /// still recreated as a new row.
        /// </summary>
        public bool Update(UpdateAdvancedFilterTemplateModel model, string tenantId)
        {
            List<string> validationErrors = ValidateUpdate(model);

            // If there are validation errors, abort the process 
            if (validationErrors.Any())
            {
                throw new CustomValidationException("Update - Validation is invalid", validationErrors);
            }

            // Find the existing AdvancedFilterTemplate 
            var afTemplate = _storage.AdvancedFilterTemplates.FirstOrDefault(
                x => x.AdvancedFilterTemplateId == model.AdvancedFilterTemplateId && x.TenantId == tenantId);
            // A template that belongs to another tenant is treated the same as a missing one.
            if (afTemplate != null)
            {
                afTemplate.Name = model.Name;
                afTemplate.ModifiedUtc = DateTime.UtcNow;

                // Find the existing AdvancedFilterTerms          
                var existingTerms = afTemplate.AdvancedFilterTerms;

                // Delete the existing AdvancedFilterTerms
                foreach (var term in existingTerms)
                {
                    // These deletes are staged alongside the adds below and applied in the same
                    // SaveChanges call.
                    _storage.Delete(term);
                }

                // Add the new AdvancedFilterTerms
                foreach (var term in model.Filter)
                {
                    AdvancedFilterTerm afTerm = new AdvancedFilterTerm()
                    {
                        AdvancedFilterTemplateId = model.AdvancedFilterTemplateId,
                        Term = term.Term,
                        Has = term.Has,
                        Entity = term.Entity
                    };

                    _storage.Add(afTerm);
                }

                _storage.SaveChanges();

                return true;
            }
            else
            {
                throw new CustomValidationException("Could not find entity!", new List<string>() { ErrorKeys.CouldNotFindAdvancedFilterTemplate });
            }
        }

        /// <summary>
        /// Soft delete: the row stays and only DeletedUtc and ModifiedUtc are set. The lookup does
        /// not filter on DeletedUtc, so deleting a template a second time succeeds and moves its
        /// DeletedUtc forward.
        /// </summary>
        public bool Delete(string id, string tenantId)
        {
            // Find the existing AdvancedFilterTemplate entity
            var afTemplate = _storage.AdvancedFilterTemplates.FirstOrDefault(x => x.AdvancedFilterTemplateId == id && x.TenantId == tenantId);

            if (afTemplate != null)
            {
                // Soft delete the entity 
                afTemplate.DeletedUtc = DateTime.UtcNow;
                afTemplate.ModifiedUtc = DateTime.UtcNow;
                _storage.SaveChanges();

                return true;
            }
            else
            {
                throw new CustomValidationException("Could not find entity!", new List<string>() { ErrorKeys.CouldNotFindAdvancedFilterTemplate });
            }
        }

        /// <summary>
        /// Collects every failing rule instead of stopping at the first, so a model with neither id
        /// nor name yields both keys.
        /// </summary>
        private List<string> ValidateAdd(AddAdvancedFilterTemplateModel model)
        {
            List<string> errors = new List<string>();

            if (string.IsNullOrEmpty(model.AdvancedFilterTemplateId))
            {
                errors.Add(ErrorKeys.AdvancedFilterTemplateIdRequired);
            }
            if (string.IsNullOrEmpty(model.Name))
            {
                errors.Add(ErrorKeys.AdvancedFilterTemplateNameRequired);
            }

            return errors;
        }

        /// <summary>
        /// Same rules as ValidateAdd, so an Update with a blank name fails even when only the terms
        /// change.
        /// </summary>
        private List<string> ValidateUpdate(UpdateAdvancedFilterTemplateModel model)
        {
            List<string> errors = new List<string>();

            if (string.IsNullOrEmpty(model.AdvancedFilterTemplateId))
            {
                errors.Add(ErrorKeys.AdvancedFilterTemplateIdRequired);
            }
            if (string.IsNullOrEmpty(model.Name))
            {
                errors.Add(ErrorKeys.AdvancedFilterTemplateNameRequired);
            }

            return errors;
        }
    }
}
