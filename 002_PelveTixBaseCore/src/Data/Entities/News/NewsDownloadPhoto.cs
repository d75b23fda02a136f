/*
 * Stores one photo attached to a downloaded news feed item: its link, alt text, width and height
 * as longs, and its position given by PhotoIndex.
 */
using PelveTix.Shared.Core.Data;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PelveTix.Base.Core.Data.Entities.News
{
    public class NewsDownloadPhoto: BaseEntity
    {
        public NewsDownloadPhoto(string tenantId) : base(tenantId)
        {

        }
        [Key]
        public string NewsDownloadPhotoId { get; set; }
        [ForeignKey(nameof(NewsDownloadFeed))]
        public string NewsDownloadFeedId { get; set; }
        public virtual PelveTix.Base.Core.Data.Entities.News.NewsDownloadFeed NewsDownloadFeed { get; set; }
        public string LinkUrl { get; set; }
        public string Alt { get; set; }
        public long Width { get; set; }
        public long Height { get; set; }
        /// <summary>
        /// PhotoIndex orders photos within one feed item, and nothing here makes it unique.
        /// </summary>
        public int PhotoIndex { get; set; }
    }

}
