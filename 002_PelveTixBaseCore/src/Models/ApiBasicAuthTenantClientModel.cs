namespace PelveTix.Base.Core.Models
{
    /// <summary>
    /// Input for adding an API basic-auth client of a tenant; the password comes already encrypted.
    /// </summary>
    public class ApiBasicAuthTenantClientModel
    {
        public string Name { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string TenantId { get; set; }
        public string ClientId { get; set; }
        public string EntityId { get; set; }
        public string EntityName { get; set; }
    }
}
