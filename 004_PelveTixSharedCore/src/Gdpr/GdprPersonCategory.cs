/*
 * Marks a class as describing a GDPR category of person, with optional name and description.
 */
namespace PelveTix.Shared.Core.Gdpr
{
    [AttributeUsage(AttributeTargets.Class)]
    public class GdprPersonCategory : Attribute
    {
        public string? Name { get; set; }
        public string? Description { get; set; }
    }
}
