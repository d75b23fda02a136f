namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels;

/// <summary>
/// One row of the API basic-auth tenant clients list. Password holds the stored (encrypted) value.
/// </summary>
public class ApiBasicAuthTenantListItem
{
    public int Id { get; set; }
    public string Name { get; set; }
    public string Username { get; set; }
    public string Password { get; set; }
    public string ClientId { get; set; }
    public string EntityId { get; set; }
    public string EntityName { get; set; }
}
