// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.
using System.Collections.Generic;
using PelveTix.Auth.Client.Models.News;
using PelveTix.Auth.Client.Types;
using PelveTix.Auth.Contract.Models;
using PelveTix.Auth.Contract.Models.SyncParams;

namespace PelveTix.Auth.Client.Code.ApiClients
{
    /// <summary>
    /// The auth server's sync and role entity API.
    /// </summary>
    public interface IClientAuthService
    {
        IEnumerable<AuthUserSyncModel> GetUsersSync(UsersSyncParams usersSyncParams);
        IEnumerable<AuthTenantSyncModel> GetTenantSync(TenantsSyncParams tenantsSyncParams);
        IEnumerable<AuthApplicationSyncModel> GetApplicationsSync(ApplicationSyncParams applicationSyncParams);
        IEnumerable<AuthGroupSyncModel> GetGroupsSync(GroupsSyncParams groupsSyncParams);

        /// <summary>
        /// Connects the entities to the role; true when the server took them.
        /// </summary>
        bool HandleRoleEntities(List<AuthRoleEntityAddUpdateModel> roleEntities, string roleId);
    }

    /// <summary>
    /// The news service: reads the news feed and posts feed items.
    /// </summary>
    public interface IClientNewsService
    {
        NewsFeedResponse Newsfeed(NewsFeedRequest newsFeedRequest);
        NewsLikeableWebFeedItem LikeableWebFeedPost(NewsLikeableWebFeedItem feedItem);
    }

    /// <summary>
    /// A client of the central logging service. Its callers only create one, so it has no members.
    /// </summary>
    public interface IClientLoggingService
    {
    }

    /// <summary>
    /// What identifies an application to the central logging service.
    /// </summary>
    public class LoggingBaseProperties
    {
        public string ApplicationId { get; set; }
        public string ApplicationName { get; set; }
        public string FriendlyApplicationName { get; set; }
        public SystemApplicationType SystemApplicationType { get; set; }
        public int VersionPelveTix { get; set; }
        public string SecretVPMonitorPassword { get; set; }
        public List<string> TenantIds { get; set; } = new List<string>();
    }
}
