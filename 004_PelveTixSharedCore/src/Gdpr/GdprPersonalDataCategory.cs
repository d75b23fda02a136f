/*
 * Marks a property as holding a GDPR category of personal data, with optional name and
 * description.
 */
namespace PelveTix.Shared.Core.Gdpr
{
    [AttributeUsage(AttributeTargets.Property)]
    public class GdprPersonalDataCategory : Attribute
    {
        public string? Name { get; set; }
        public string? Description { get; set; }
    }
}
