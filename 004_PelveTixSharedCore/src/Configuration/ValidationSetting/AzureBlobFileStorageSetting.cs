/*
 * Validates blob storage settings. Validate yields one result for an empty ConnectionString and
 * one for an empty Container, each tagged with that member's name, so both problems can be
 * reported together. Results are produced lazily as the sequence is enumerated.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace PelveTix.Shared.Core.Configuration.ValidationSetting;

public class AzureBlobFileStorageSetting : IValidatableObject
{
    public string ConnectionString { get; set; }
    public string Container { get; set; }

    public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
    {
        // Null and empty values both fail here, while a whitespace-only value passes.
        if (string.IsNullOrEmpty(ConnectionString))
        {
            yield return new ValidationResult(
                "The ConnectionString configuration is required. See https://loic-sharma.github.io/BaGet/quickstart/azure/#azure-blob-storage",
                new[] { "ConnectionString" });
        }

        if (string.IsNullOrEmpty(Container))
        {
            yield return new ValidationResult(
                "The Container configuration is required. See https://loic-sharma.github.io/BaGet/quickstart/azure/#azure-blob-storage",
                new[] { "Container" });
        }
    }
}
