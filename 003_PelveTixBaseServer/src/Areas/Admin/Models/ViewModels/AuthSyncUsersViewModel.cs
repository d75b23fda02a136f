using System.Collections.Generic;

namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels
{
    /// <summary>
    /// The users the auth sync user service returns, with their roles, groups and tenants.
    /// </summary>
    public class AuthSyncUsersViewModel
    {
        public List<AuthSyncUserModel> Users { get; set; } = new List<AuthSyncUserModel>();
    }
}
