/*
 * Two validation attributes wrap the framework's Required and EmailAddress checks and translate
 * the failure message. The constructor stores a translation key in ErrorMessage. On failure, the
 * attribute reads both translation JSON strings from the object being validated if it is a
 * BasePersonPageViewModel. BasePersonViewModelTranslation then tries the page area, then the
 * shared area, and falls back to the key itself. The result carries the failing member's name so
 * the error attaches to that field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels.BasePerson;

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
public sealed class BasePersonRequiredAttribute : ValidationAttribute
{
    private readonly RequiredAttribute _validator = new();

    public BasePersonRequiredAttribute(string translationKey)
    {
        ErrorMessage = translationKey;
    }

    protected override ValidationResult IsValid(object? value, ValidationContext validationContext)
    {
        if (_validator.IsValid(value))
        {
            return ValidationResult.Success;
        }

        return Invalid(validationContext);
    }

    private ValidationResult Invalid(ValidationContext validationContext)
    {
        // For an object that is not a page view model, both JSON values are null, so the lookup
        // returns the raw key.
        var viewModel = validationContext.ObjectInstance as BasePersonPageViewModel;
        var errorMessage = BasePersonViewModelTranslation.Get(
            viewModel?.TranslationAreaJson,
            viewModel?.SharedTranslationAreaJson,
            ErrorMessage);

        return new ValidationResult(errorMessage, GetMemberNames(validationContext));
    }

    private static IEnumerable<string> GetMemberNames(ValidationContext validationContext)
    {
        // With no member name, as in object-level validation, the error is attached to no field.
        return string.IsNullOrWhiteSpace(validationContext.MemberName)
            ? Array.Empty<string>()
            : [validationContext.MemberName];
    }
}

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
public sealed class BasePersonEmailAddressAttribute : ValidationAttribute
{
    private readonly EmailAddressAttribute _validator = new();

    public BasePersonEmailAddressAttribute(string translationKey)
    {
        ErrorMessage = translationKey;
    }

    protected override ValidationResult IsValid(object? value, ValidationContext validationContext)
    {
        // Null, empty or whitespace-only input passes, so an optional field is only checked once
        // it is filled; add BasePersonRequired to demand a value.
        if (value is null || (value is string s && string.IsNullOrWhiteSpace(s)))
        {
            return ValidationResult.Success;
        }

        if (_validator.IsValid(value))
        {
            return ValidationResult.Success;
        }

        var viewModel = validationContext.ObjectInstance as BasePersonPageViewModel;
        var errorMessage = BasePersonViewModelTranslation.Get(
            viewModel?.TranslationAreaJson,
            viewModel?.SharedTranslationAreaJson,
            ErrorMessage);

        // Builds the member list the same way GetMemberNames does in the required attribute.
        return new ValidationResult(errorMessage, string.IsNullOrWhiteSpace(validationContext.MemberName)
            ? Array.Empty<string>()
            : [validationContext.MemberName]);
    }
}
