/*
 * Stores one news post downloaded under a NewsDownloadSetting. It holds the author, text, tags,
 * location, counters, link preview data, source, status and timestamps, and child photo, video and
 * comment rows point back to it by NewsDownloadFeedId.
 */
using PelveTix.Auth.Client.Types.News;
using PelveTix.Shared.Core.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PelveTix.Base.Core.Data.Entities.News
{
    public class NewsDownloadFeed: BaseEntity
    {
        public NewsDownloadFeed(string tenantId) : base(tenantId)
        {

        }
        [Key]
        public string NewsDownloadFeedId { get; set; }
        [ForeignKey(nameof(NewsDownloadSetting))]
        public string NewsDownloadSettingId { get; set; }
        public virtual NewsDownloadSetting NewsDownloadSetting { get; set; }
        /// <summary>
        /// LikeableWebFeedId and PostId are plain strings kept beside the local key, with no
        /// foreign key.
        /// </summary>
        public string LikeableWebFeedId { get; set; }
        public string PostId { get; set; }
        public string Caption { get; set; }
        public string Text { get; set; }
        public string Tags { get; set; }
        public string UserId { get; set; }
        public string UserName { get; set; }
        public string UserPresentationName { get; set; }
        public string LocationName { get; set; }
        /// <summary>
        /// Latitude and Longitude are nullable decimals, so either can be left empty when no
        /// location is known.
        /// </summary>
        public decimal? Latitude { get; set; }
        public decimal? Longitude { get; set; }
        public long Likes { get; set; }
        public long Dislikes { get; set; }
        public long ViewCount { get; set; }
        public string Href { get; set; }
        public string HrefTitle { get; set; }
        public string HrefDescription { get; set; }
        public NewsAttachedMediaType AttachedMediaType { get; set; }
        public NewsStatusType StatusType { get; set; }
        /// <summary>
        /// Removed is a flag separate from StatusType, and this class does not keep the two in
        /// step.
        /// </summary>
        public bool Removed { get; set; }
        public NewsSourceSystemType SourceSystem { get; set; }
        public string Source { get; set; }
        public string SourceUrl { get; set; }
        /// <summary>
        /// The Shared fields hold a shared link's URL, image, description and title.
        /// </summary>
        public string SharedLink { get; set; }
        public string SharedLinkImageUrl { get; set; }
        public string SharedDescription { get; set; }
        public string SharedTitle { get; set; }
        /// <summary>
        /// These three DateTime values are not nullable, so an unset one stays at
        /// DateTime.MinValue.
        /// </summary>
        public DateTime Created { get; set; }
        public DateTime Updated { get; set; }
        public DateTime ServiceUpdated { get; set; }
        public virtual ICollection<NewsDownloadPhoto> NewsDownloadPhotos { get; set; }
        public virtual ICollection<NewsDownloadVideo> NewsDownloadVideos { get; set; }
        public virtual ICollection<NewsDownloadComment> NewsDownloadComments { get; set; }
    }
}
