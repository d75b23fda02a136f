/*
 * Stores one video attached to a downloaded news feed item: its link, picture URL, embed HTML,
 * size, a filter string and its position given by VideoIndex.
 */
using PelveTix.Shared.Core.Data;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PelveTix.Base.Core.Data.Entities.News
{
    public class NewsDownloadVideo: BaseEntity
    {
        public NewsDownloadVideo(string tenantId) : base(tenantId)
        {

        }
        [Key]
        public string NewsDownloadVideoId { get; set; }
        [ForeignKey(nameof(NewsDownloadFeed))]
        public string NewsDownloadFeedId { get; set; }
        public virtual PelveTix.Base.Core.Data.Entities.News.NewsDownloadFeed NewsDownloadFeed { get; set; }
        public string LinkUrl { get; set; }
        public string PictureUrl { get; set; }
        public string EmbedHtml { get; set; }
        public long Height { get; set; }
        public long Width { get; set; }
        public string Filter { get; set; }
        /// <summary>
        /// VideoIndex orders videos within one feed item, as PhotoIndex does for photos.
        /// </summary>
        public int VideoIndex { get; set; }
    }

}
