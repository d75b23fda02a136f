/*
 * Records authentication tenants, keyed by TenantId, either by inserting only when absent or by
 * inserting or overwriting the name and timestamps. Each public method validates the model first
 * and throws CustomValidationException with all collected error keys. It then looks the tenant up
 * in the passed storage or the injected one. With a passed storage the change is only staged and
 * the caller saves; otherwise SaveChanges runs before returning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities.AuthSync;
using PelveTix.Base.Core.Definitions;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Shared.Core.Helpers.Validation;

namespace PelveTix.Base.Core.Services.AuthSync;

public class AuthTenantService
{
    #region Construct
    private readonly IStorage _storage;
    private readonly IDateTimeProvider _dateTimeProvider;

    public AuthTenantService
        (
            IStorage storage,
            IDateTimeProvider dateTimeProvider
        )
    {
        _storage = storage;
        _dateTimeProvider = dateTimeProvider;
    }

    #endregion Construct

    #region Add

    /// <summary>
    /// An existing tenant is not touched; CreatedUtc is taken from the provider and ModifiedUtc
    /// from the model.
    /// </summary>
    public void AddMinimum(TenantMinimumSaveParams model, IStorage storage = default)
    {
        var targetStorage = storage ?? _storage;
        var validateAddResults = ValidateMinimum(model);
        if (validateAddResults.Any())
            throw new CustomValidationException("Add - Validation is invalid", validateAddResults);

        var tenant = targetStorage.AuthTenants.FirstOrDefault(x => x.TenantId == model.TenantId);
        if (tenant == null)
        {
            targetStorage.Add(new AuthTenant //authenticate.AuthTenant
                {
                    TenantId = model.TenantId,
                    Name = model.Name,
                    CreatedUtc = _dateTimeProvider.Now(),
                    ModifiedUtc = model.ModifiedUtc
                }
            );
        }

        if (storage is null)
            targetStorage.SaveChanges();
    }

    /// <summary>
    /// Unlike the group version, this handles no custom field values. On update, CreatedUtc keeps
    /// its stored value and DeletedUtc is replaced even when the model's is null, which clears a
    /// prior deletion time.
    /// </summary>
    public void AddOrUpdate(TenantAddUpdateSaveParams model, IStorage storage = default)
    {
        var targetStorage = storage ?? _storage;
        var validateAddResults = Validate(model);
        if (validateAddResults.Any())
            throw new CustomValidationException("Add - Validation is invalid", validateAddResults);

        var tenant = targetStorage.AuthTenants.FirstOrDefault(x => x.TenantId == model.TenantId);
        if (tenant == null)
        {
            targetStorage.Add(new AuthTenant //authenticate.AuthTenant
            {
                TenantId = model.TenantId,
                Name = model.Name,
                CreatedUtc = _dateTimeProvider.Now(),
                ModifiedUtc = model.ModifiedUtc,
                DeletedUtc = model.DeletedUtc
            }
            );
        }
        else
        {
            tenant.Name = model.Name;
            tenant.ModifiedUtc = model.ModifiedUtc;
            tenant.DeletedUtc = model.DeletedUtc;
        }

        // Saving is skipped when the caller supplied storage, so several upserts can share one
        // SaveChanges.
        if (storage is null)
            targetStorage.SaveChanges();
    }
    #endregion Add

    #region Validation
    /// <summary>
    /// Requires TenantId and Name; a null model returns just the null-object key, so the later
    /// checks are not reached.
    /// </summary>
    private List<string> ValidateMinimum(TenantMinimumSaveParams model)
    {
        var result = new List<string>();

        if (model == null)
        {
            result.Add(ErrorKeys.AuthTenantObjectNull);
            return result;
        }

        if (string.IsNullOrEmpty(model.TenantId))
            result.Add(ErrorKeys.AuthTenantIdRequired);

        if (string.IsNullOrEmpty(model.Name))
            result.Add(ErrorKeys.AuthTenantNameRequired);

        return result;
    }

    /// <summary>
    /// Applies the same rules as ValidateMinimum; ModifiedUtc and DeletedUtc are not checked, so a
    /// ModifiedUtc left at its default DateTime passes.
    /// </summary>
    private List<string> Validate(TenantAddUpdateSaveParams model)
    {
        var result = new List<string>();

        if (model == null)
        {
            result.Add(ErrorKeys.AuthTenantObjectNull);
            return result;
        }

        if (string.IsNullOrEmpty(model.TenantId))
            result.Add(ErrorKeys.AuthTenantIdRequired);

        if (string.IsNullOrEmpty(model.Name))
            result.Add(ErrorKeys.AuthTenantNameRequired);

        return result;
    }
    #endregion Validation

    #region Models

    public class TenantMinimumSaveParams
    {
        public string TenantId { get; set; }
        public string Name { get; set; }
        public DateTime ModifiedUtc { get; set; }
    }

    public class TenantAddUpdateSaveParams
    {
        public string TenantId { get; set; }
        public string Name { get; set; }
        public DateTime ModifiedUtc { get; set; }
        /// <summary>
        /// Null means not deleted; AddOrUpdate writes this value as given on both insert and
        /// update.
        /// </summary>
        public DateTime? DeletedUtc { get; set; }
    }

    #endregion Models
}
