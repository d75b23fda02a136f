/*
 * Carries a translation-area JSON string to the footer, empty by default.
 */
namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels;

public sealed class FooterViewModel
{
    public string PartialTranslationAreaJson { get; set; } = string.Empty;
}
