/*
 * Adds an authentication role to storage when no role with the given RoleId exists, after checking
 * that RoleId and Name are present; an existing role is left unchanged. With a passed storage the
 * insert is only staged and the caller saves it; otherwise the injected storage is saved before
 * returning.
 */
using System.Collections.Generic;
using System.Linq;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities.AuthSync;
using PelveTix.Base.Core.Definitions;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Shared.Core.Helpers.Validation;

namespace PelveTix.Base.Core.Services.AuthSync;

public class AuthRoleService
{
    #region Construct
    private readonly IStorage _storage;
    private readonly IDateTimeProvider _dateTimeProvider;

    public AuthRoleService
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
    /// Both CreatedUtc and ModifiedUtc come from the provider rather than the model, and no tenant
    /// is set or validated for a role.
    /// </summary>
    public void AddMinimum(RoleMinimumSaveParams model, IStorage storage = default)
    {
        var targetStorage = storage ?? _storage;
        var validateAddResults = ValidateMinimum(model);
        if (validateAddResults.Any())
            throw new CustomValidationException("Add - Validation is invalid", validateAddResults);

        var role = targetStorage.AuthRoles.FirstOrDefault(x => x.RoleId == model.RoleId);
        if (role == null)
        {
            targetStorage.Add(new AuthRole //authenticate.AuthRole
                {
                    RoleId = model.RoleId,
                    Name = model.Name,
                    IsEntityRole = model.IsEntityRole,
                    CreatedUtc = _dateTimeProvider.Now(),
                    ModifiedUtc = _dateTimeProvider.Now()
                }
            );
        }

        if (storage is null)
            targetStorage.SaveChanges();
    }
    #endregion Add

    #region Validation

    /// <summary>
    /// A null model yields only the null-object key; otherwise each empty RoleId or Name adds its
    /// own key, so both empty gives two.
    /// </summary>
    private List<string> ValidateMinimum(RoleMinimumSaveParams model)
    {
        var result = new List<string>();

        if (model == null)
        {
            result.Add(ErrorKeys.AuthRoleObjectNull);
            return result;
        }

        if (string.IsNullOrEmpty(model.RoleId))
            result.Add(ErrorKeys.AuthRoleIdRequired);

        if (string.IsNullOrEmpty(model.Name))
            result.Add(ErrorKeys.AuthRoleNameRequired);

        return result;
    }
    #endregion Validation

    #region Models
    public class RoleMinimumSaveParams
    {
        public string RoleId { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Copied only when the role is first created; later calls with a different value have no
        /// effect.
        /// </summary>
        public bool IsEntityRole { get; set; }
    }

    #endregion Models
}
