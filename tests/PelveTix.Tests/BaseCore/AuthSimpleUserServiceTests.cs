using PelveTix.Base.Core.Definitions.Master;
using PelveTix.Base.Core.Services;
using PelveTix.Base.Core.Services.AuthSimple;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Shared.Core.Models.Auth.AuthSimple;
using Xunit;

namespace PelveTix.Tests.BaseCore;

public class AuthSimpleUserServiceTests
{
    [Fact]
    public async Task Users_Add_Edit_Delete_List_SignIn_AndRequiredFirstName()
    {
        using var db = new BaseCoreDb();
        // The id helper's counter service runs on a second context of the same database.
        var service = new AuthSimpleUserService(db.NewContext(), new SharedIdHelper(new FriendlyIdCounterService(db.NewContext())), new AppConfigDefinitionsMaster(), new UtcDateTimeProvider());
        AddAuthSimpleUserModel User(string firstName) => new() { UserId = "USER_1", UserName = "Ada", Password = "Secret12", FirstName = firstName, LastName = "Lovelace", TenantIds = [BaseCoreDb.TenantId] };

        Assert.True((await service.AddUserAsync(User("Ada"))).StatusOk);
        // The user was stored as "Ada", so this sign-in as "ada" passes only while user names
        // match without regard to case.
        Assert.True(service.ValidateUserCredentials("ada", "Secret12").Item1.StatusOk);
        Assert.False(service.ValidateUserCredentials("ada", "wrong").Item1.StatusOk);

        var edit = new UpdateAuthSimpleUserModel { UserId = "USER_1", UserName = "Ada", Password = "Secret12", FirstName = "Augusta", LastName = "Lovelace", TenantIds = [BaseCoreDb.TenantId] };
        Assert.True((await service.UpdateUserAsync(edit)).StatusOk);
        // Single proves the update changed the existing user instead of adding a second one.
        Assert.Equal("Augusta", Assert.Single(service.GetAllActiveUsers(BaseCoreDb.TenantId)).FirstName);

        // A profile update without a password keeps the stored one; a deactivated user cannot sign in.
        (edit.Password, edit.HashedPassword) = (null, null);
        Assert.True((await service.UpdateUserAsync(edit)).StatusOk);
        Assert.True(service.ValidateUserCredentials("ada", "Secret12").Item1.StatusOk);
        (edit.Password, edit.HashedPassword, edit.IsActive) = ("Secret12", null, false);
        Assert.True((await service.UpdateUserAsync(edit)).StatusOk);
        Assert.False(service.ValidateUserCredentials("ada", "Secret12").Item1.StatusOk);

        // The message text is matched exactly, so any change to its wording breaks this test.
        Assert.Contains("FirstName must defined!", (await service.AddUserAsync(User(""))).FriendlyErrorMessages);

        Assert.True(await service.DeleteUserAsync("USER_1"));
        // A deleted user no longer counts among the active users.
        Assert.Empty(service.GetAllActiveUsers(BaseCoreDb.TenantId));
    }
}
