/*
 * Stores one comment on a downloaded news feed item, with its text and like count, tied to the
 * tenant and to NewsDownloadFeed through NewsDownloadFeedId.
 */
using PelveTix.Shared.Core.Data;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PelveTix.Base.Core.Data.Entities.News
{
    public class NewsDownloadComment: BaseEntity
    {
        public NewsDownloadComment(string tenantId) : base(tenantId)
        {

        }
        [Key]
        public string NewsDownloadCommentId { get; set; }
        [ForeignKey(nameof(NewsDownloadFeed))]
        public string NewsDownloadFeedId { get; set; }
        public virtual PelveTix.Base.Core.Data.Entities.News.NewsDownloadFeed NewsDownloadFeed { get; set; }
        public string Text { get; set; }
        /// <summary>
        /// Likes is a long, like the counters on the feed item.
        /// </summary>
        public long Likes { get; set; }
    }
}
