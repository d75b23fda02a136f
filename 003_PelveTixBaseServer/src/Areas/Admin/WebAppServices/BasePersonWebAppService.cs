/*
 * Builds the admin person pages' view models and checks person add, edit and delete requests
 * before passing them to the person service, always scoped by a tenant id. Each Build method first
 * fetches two translation JSON strings through GetTranslationAreas. That method builds a settings
 * parameter from the user, the tenant and the executing module name, and falls back to empty
 * strings when the lookup throws ArgumentException. AddAsync and EditAsync follow the same path:
 * reject a null model or a blank tenant, trim the values, run data-annotation validation, then map
 * the view model onto the service's add or edit model. Validation failures come back as a
 * ServerResponse carrying errors, and the service is not called.
 */
using System;
using PelveTix.Base.Core.Services.Person;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.BasePerson;
using System.Security.Claims;
using PelveTix.Shared.Core.Definitions;
using PelveTix.Shared.Server.Services;
using PelveTix.Shared.Server.Services.ContextSettings;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.BasePerson;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using PelveTix.Base.Server.Code.Assemblys;

namespace PelveTix.Base.Server.Areas.Admin.WebAppServices;

public class BasePersonWebAppService
{
    private readonly IBasePersonService _basePersonService;
    private readonly IContextSettingService _contextSettingService;
    private readonly ISettingDataTypeValidateParamFactory _settingDataTypeValidateParamFactory;
    private readonly IAssemblyService _assemblyService;

    public BasePersonWebAppService(IBasePersonService basePersonService, IContextSettingService contextSettingService, ISettingDataTypeValidateParamFactory settingDataTypeValidateParamFactory, IAssemblyService assemblyService)
    {
        _basePersonService = basePersonService;
        _contextSettingService = contextSettingService;
        _settingDataTypeValidateParamFactory = settingDataTypeValidateParamFactory;
        _assemblyService = assemblyService;
    }

    /// <summary>
    /// The add page needs only the translations; every person field keeps its default value.
    /// </summary>
    public BasePersonAddOrEditViewModel BuildAddViewModel(ClaimsPrincipal user, string tenantId)
    {
        var (translationAreaJson, sharedTranslationAreaJson) = GetTranslationAreas(user, tenantId);
        return new BasePersonAddOrEditViewModel {
            TranslationAreaJson = translationAreaJson,
            SharedTranslationAreaJson = sharedTranslationAreaJson
        };
    }

    /// <summary>
    /// Translations are read synchronously before the list is awaited, and the list comes straight
    /// from the service through GetListAsync.
    /// </summary>
    public async Task<BasePersonListPageViewModel> BuildListAsync(ClaimsPrincipal user, string tenantId, CancellationToken cancellationToken = default)
    {
        var (translationAreaJson, sharedTranslationAreaJson) = GetTranslationAreas(user, tenantId);
        return new BasePersonListPageViewModel {
            TranslationAreaJson = translationAreaJson,
            SharedTranslationAreaJson = sharedTranslationAreaJson,
            Persons = await GetListAsync(tenantId, cancellationToken).ConfigureAwait(false)
        };
    }

    /// <summary>
    /// Person is passed through from GetDetailsAsync with no null check, so the page model may hold
    /// whatever the service returns.
    /// </summary>
    public async Task<BasePersonDetailsPageViewModel> BuildDetailsAsync(string personId, ClaimsPrincipal user, string tenantId, CancellationToken cancellationToken = default)
    {
        var (translationAreaJson, sharedTranslationAreaJson) = GetTranslationAreas(user, tenantId);
        return new BasePersonDetailsPageViewModel {
            TranslationAreaJson = translationAreaJson,
            SharedTranslationAreaJson = sharedTranslationAreaJson,
            Person = await GetDetailsAsync(personId, tenantId, cancellationToken).ConfigureAwait(false)
        };
    }

    /// <summary>
    /// The translations are copied onto both the page model and the nested person model, because
    /// GetEditAsync builds a fresh view model without them. When either id is blank or no
    /// user-entered record exists, Person is null, but the page still carries the translations.
    /// </summary>
    public async Task<BasePersonEditPageViewModel> BuildEditAsync(string personId, ClaimsPrincipal user, string tenantId, CancellationToken cancellationToken = default)
    {
        var translations = GetTranslationAreas(user, tenantId);
        var model = await GetEditAsync(personId, tenantId, cancellationToken).ConfigureAwait(false);
        // This guard keeps the copy from running on a null model; the page model below is built in
        // either case.
        if (model != null) {
            model.TranslationAreaJson = translations.TranslationAreaJson;
            model.SharedTranslationAreaJson = translations.SharedTranslationAreaJson;
        }

        return new BasePersonEditPageViewModel {
            TranslationAreaJson = translations.TranslationAreaJson,
            SharedTranslationAreaJson = translations.SharedTranslationAreaJson,
            Person = model
        };
    }

    /// <summary>
    /// A plain pass-through to the service with no tenant check, so a blank tenant id reaches the
    /// service unchanged.
    /// </summary>
    public Task<IReadOnlyList<BasePersonListModel>> GetListAsync(string tenantId, CancellationToken cancellationToken = default)
        => _basePersonService.GetListAsync(tenantId, cancellationToken);

    public Task<BasePersonDetailsModel> GetDetailsAsync(string personId, string tenantId, CancellationToken cancellationToken = default)
        => _basePersonService.GetDetailsAsync(personId, tenantId, cancellationToken);

    /// <summary>
    /// Each early return wraps a ServerResponse in a completed task, so the method stays non-async
    /// while its return type matches the service call.
    /// </summary>
    public Task<ServerResponse> AddAsync(BasePersonAddOrEditViewModel model, string tenantId, CancellationToken cancellationToken = default)
    {
        if (model == null) {
            return Task.FromResult(new ServerResponse { Errors = (new[] { "Person information is missing." }).ToList() });
        }

        if (string.IsNullOrWhiteSpace(tenantId)) {
            return Task.FromResult(new ServerResponse { Errors = (new[] { "Active tenant is missing. Select a tenant before creating the person." }).ToList() });
        }

        // Values are trimmed before Validate, so the annotation checks see the trimmed values
        // rather than the raw input.
        model.TrimValues();

        var validationResult = Validate(model);
        if (validationResult != null) {
            return Task.FromResult(validationResult);
        }

        // Every person added here gets SourceType "User", and no PersonId is set. The tenant
        // travels as a separate argument, not on the model.
        return _basePersonService.AddAsync(new BasePersonAddModel {
            DisplayName = model.DisplayName,
            FirstName = model.FirstName,
            LastName = model.LastName,
            MainPhone = model.MainPhone,
            WorkPhone = model.WorkPhone,
            Email = model.Email,
            OtherEmail = model.OtherEmail,
            SourceType = "User"
        }, tenantId, cancellationToken);
    }

    /// <summary>
    /// Returns null when either id is blank or when the service finds no user-entered record for
    /// the id. The mapped model has no translation fields; BuildEditAsync fills them in.
    /// </summary>
    public async Task<BasePersonAddOrEditViewModel?> GetEditAsync(string personId, string tenantId, CancellationToken cancellationToken = default)
    {
        if (string.IsNullOrWhiteSpace(personId) || string.IsNullOrWhiteSpace(tenantId)) {
            return null;
        }

        var model = await _basePersonService.GetUserEnteredForEditAsync(personId, tenantId, cancellationToken).ConfigureAwait(false);
        if (model == null) {
            return null;
        }

        return new BasePersonAddOrEditViewModel {
            PersonId = model.PersonId,
            DisplayName = model.DisplayName,
            FirstName = model.FirstName,
            LastName = model.LastName,
            MainPhone = model.MainPhone,
            WorkPhone = model.WorkPhone,
            Email = model.Email,
            OtherEmail = model.OtherEmail
        };
    }

    /// <summary>
    /// Mirrors AddAsync but calls UpdateUserEnteredAsync and takes PersonId from the posted model.
    /// PersonId itself gets no blank check in this method before the update.
    /// </summary>
    public Task<ServerResponse> EditAsync(BasePersonAddOrEditViewModel model, string tenantId, CancellationToken cancellationToken = default)
    {
        if (model == null) {
            return Task.FromResult(new ServerResponse { Errors = (new[] { "Person information is missing." }).ToList() });
        }

        if (string.IsNullOrWhiteSpace(tenantId)) {
            return Task.FromResult(new ServerResponse { Errors = (new[] { "Active tenant is missing. Select a tenant before editing the person." }).ToList() });
        }

        model.TrimValues();

        var validationResult = Validate(model);
        if (validationResult != null) {
            return Task.FromResult(validationResult);
        }

        return _basePersonService.UpdateUserEnteredAsync(new BasePersonEditModel {
            PersonId = model.PersonId,
            DisplayName = model.DisplayName,
            FirstName = model.FirstName,
            LastName = model.LastName,
            MainPhone = model.MainPhone,
            WorkPhone = model.WorkPhone,
            Email = model.Email,
            OtherEmail = model.OtherEmail
        }, tenantId, cancellationToken);
    }

    /// <summary>
    /// A missing id uses ServerResponse.WithError, while a missing tenant builds the Errors list
    /// directly; both return an error response without calling the service.
    /// </summary>
    public Task<ServerResponse> DeleteUserEnteredAsync(string personId, string tenantId, CancellationToken cancellationToken = default)
    {
        if (string.IsNullOrWhiteSpace(personId)) {
            return Task.FromResult(ServerResponse.WithError("Primary key is missing."));
        }

        if (string.IsNullOrWhiteSpace(tenantId)) {
            return Task.FromResult(new ServerResponse { Errors = (new[] { "Active tenant is missing. Select a tenant before deleting the person." }).ToList() });
        }

        return _basePersonService.DeleteUserEnteredAsync(personId, tenantId, cancellationToken);
    }

    /// <summary>
    /// Returns null on success, so callers just test for != null. Passing true checks every
    /// property's validation attributes, not only the Required ones. On failure, blank messages are
    /// dropped, so an error with no message adds nothing to the list.
    /// </summary>
    private static ServerResponse? Validate(BasePersonAddOrEditViewModel model)
    {
        var validationResults = new List<ValidationResult>();
        var validationContext = new ValidationContext(model);
        if (Validator.TryValidateObject(model, validationContext, validationResults, true))
        {
            return null;
        }

        return ServerResponse.WithErrors(validationResults
            .Select(x => x.ErrorMessage)
            .Where(x => !string.IsNullOrWhiteSpace(x))
            .ToList());
    }

    /// <summary>
    /// A null user is replaced with an empty, unauthenticated principal, so the factory never
    /// receives null. Null lookup results become empty strings. Only ArgumentException is caught,
    /// so any other exception from the factory or the settings service reaches the caller.
    /// </summary>
    private (string TranslationAreaJson, string SharedTranslationAreaJson) GetTranslationAreas(ClaimsPrincipal user, string tenantId)
    {
        user ??= new ClaimsPrincipal(new ClaimsIdentity());
        try {
            // This uses the interface's three-argument overload, which builds the parameter from
            // user and tenant and then sets ModuleName on it.
            var param = _settingDataTypeValidateParamFactory.Create(user, tenantId, _assemblyService.GetExecutingModuleName());
            var translationAreaJson = _contextSettingService.GetSettingTranslationAreaJsonValue(SharedSettingsDefinition.Translation.Persons.Key, param, true) ?? string.Empty;
            var sharedTranslationAreaJson = _contextSettingService.GetSettingTranslationAreaJsonValue(SharedSettingsDefinition.Translation.Shared.Key, param, true) ?? string.Empty;
            return (translationAreaJson, sharedTranslationAreaJson);
        } catch (ArgumentException) {
            return (string.Empty, string.Empty);
        }
    }
}
