using PelveTix.Base.Core.Definitions;
using PelveTix.Base.Core.Services;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using Xunit;

namespace PelveTix.Tests.BaseServer.Admin;

/// <summary>
/// The API basic-auth clients of a tenant.
/// </summary>
public class ApiBasicAuthTenantClientTests : IDisposable
{
    private readonly AdminDb _db = new();
    /// <summary>
    /// The web app service and its inner service share one context.
    /// </summary>
    private readonly ApiBasicAuthTenantClientWebAppService _clients;

    public ApiBasicAuthTenantClientTests()
    {
        var storage = _db.NewContext();
        _clients = new ApiBasicAuthTenantClientWebAppService(storage, new ApiBasicAuthTenantClientService(storage, new UtcDateTimeProvider()));
    }

    public void Dispose() => _db.Dispose();

    /// <summary>
    /// Every client gets the same password, client id and entity under tenant "T1". Returns the
    /// error keys, empty on success.
    /// </summary>
    private List<string> Add(string name, string userName) => _clients.Add(new AddApiBasicAuthTenantClientViewModel
    {
        ApiBasicAuthTenantClientName = name, ApiBasicAuthTenantClientUsername = userName,
        ApiBasicAuthTenantClientPassword = "s3cret", ApiBasicAuthTenantClientClientId = "c1", EntityId = "E1", EntityName = "Order"
    }, "T1");

    [Fact]
    public void AddedClient_SignsInWithItsPassword_AndCarriesItsTenantAndEntity()
    {
        Assert.Empty(Add("Shop", "shop"));

        // The user name matches regardless of case.
        Assert.True(_clients.ValidateUser("SHOP", "s3cret"));
        Assert.False(_clients.ValidateUser("shop", "wrong"));
        var client = _clients.GetClientByUserName("shop");
        Assert.Equal(("T1", "c1", "E1", "Order"), (client.TenantId, client.ClientId, client.EntityId, client.EntityName));
        // The password is stored reversibly: DecryptPassword gives back what was added.
        Assert.Equal("s3cret", _clients.DecryptPassword(_clients.GetList("T1").Single().Id));
    }

    [Fact]
    public void DuplicateUserNameOrName_IsRejected_AndADeletedClientNoLongerSignsIn()
    {
        Add("Shop", "shop");

        // Each duplicate reports only its own error key.
        Assert.Equal([ErrorKeys.ApiBasicAuthTenantClientsTenantUsernameAlreadyExists], Add("Other", "shop"));
        Assert.Equal([ErrorKeys.ApiBasicAuthTenantClientsTenantNameAlreadyExists], Add("Shop", "other"));
        Assert.Equal([ErrorKeys.ApiBasicAuthTenantClientsNameRequired], Add("", "other"));

        // Deleting by id returns true.
        Assert.True(_clients.Delete(_clients.GetList("T1").Single().Id));
        Assert.False(_clients.ValidateUser("shop", "s3cret"));
        Assert.Empty(_clients.GetList("T1"));
    }
}
