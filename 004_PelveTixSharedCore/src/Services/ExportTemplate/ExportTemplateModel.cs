namespace PelveTix.Shared.Core.Services.ExportTemplate
{
    /// <summary>
    /// A stored export template as listed; EntityId is the id of its export template entity
    /// service.
    /// </summary>
    public class ExportTemplateModel
    {
        public string ExportTemplateId { get; set; }
        public string Name { get; set; }
        public string EntityId { get; set; }
        public string? UserId { get; set; }
        public string? Description { get; set; }
    }
}
