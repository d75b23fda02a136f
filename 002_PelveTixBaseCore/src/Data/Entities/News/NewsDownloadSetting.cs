/*
 * Configures one news download source for a tenant: name, description, start tick, active flag,
 * sort order, client name and key, a count of successful additions and the last error. Its
 * NewsDownloadFeeds point back here.
 */
using PelveTix.Shared.Core.Data;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace PelveTix.Base.Core.Data.Entities.News
{
    public class NewsDownloadSetting : BaseEntity
    {
        public NewsDownloadSetting(string tenantId) : base(tenantId)
        {

        }
        [Key]
        public string NewsDownloadSettingId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public long StartTick { get; set; }
        public bool IsActive { get; set; }
        public double SortOrder { get; set; }
        public string ClientName { get; set; }
        public string ClientSecurityKey { get; set; }
        /// <summary>
        /// This success count is an int, unlike the long counters on the feed.
        /// </summary>
        public int SuccessfulAddedNews { get; set; }
        public string LastErrorMessage { get; set; }
        public virtual ICollection<NewsDownloadFeed> NewsDownloadFeeds { get; set; }
    }
}
