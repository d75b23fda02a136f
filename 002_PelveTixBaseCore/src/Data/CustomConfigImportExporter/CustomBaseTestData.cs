namespace PelveTix.Base.Core.Data.CustomConfigImportExporter
{
    /// <summary>
    /// Root of the base module's custom test config file: one tenant's sample items in two lists.
    /// </summary>
    public class CustomBaseTestData
    {
        public string Id { get; set; }
        public string TenantId { get; set; }
        public DateTime CreatedDateUtc { get; set; }
        public List<CustomBaseTestDataItem> TestCustomDataItems { get; set; }
        public List<CustomBaseTestDataItem> TestCustomDataItems2 { get; set; }
    }
}
