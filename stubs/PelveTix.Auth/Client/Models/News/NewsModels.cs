// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.
using System;
using System.Collections.Generic;
using PelveTix.Auth.Client.Types.News;

namespace PelveTix.Auth.Client.Models.News
{
    /// <summary>
    /// Asks for the feed items after StartTick.
    /// </summary>
    public class NewsFeedRequest
    {
        public long StartTick { get; set; }
    }

    /// <summary>
    /// Feed items and the tick to start the next request from.
    /// </summary>
    public class NewsFeedResponse
    {
        public IEnumerable<NewsFeedModel> NewsFeeds { get; set; }
        public long NextStartTick { get; set; }
    }

    /// <summary>
    /// One post of a news feed with its photos, videos and comments.
    /// </summary>
    public class NewsFeedModel
    {
        public string LikeableWebFeedId { get; set; }
        public string PostId { get; set; }
        public string Caption { get; set; }
        public string Text { get; set; }
        public string Tags { get; set; }
        public string UserId { get; set; }
        public string UserName { get; set; }
        public string UserPresentationName { get; set; }
        public string LocationName { get; set; }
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
        public bool Removed { get; set; }
        public NewsSourceSystemType SourceSystem { get; set; }
        public string Source { get; set; }
        public string SourceUrl { get; set; }
        public string SharedLink { get; set; }
        public string SharedLinkImageUrl { get; set; }
        public string SharedDescription { get; set; }
        public string SharedTitle { get; set; }
        public DateTime Created { get; set; }
        public DateTime Updated { get; set; }
        public DateTime ServiceUpdated { get; set; }
        public List<NewsFeedPhotoModel> Photos { get; set; } = new List<NewsFeedPhotoModel>();
        public List<NewsFeedVideoModel> Videos { get; set; } = new List<NewsFeedVideoModel>();
        public List<NewsFeedCommentModel> Comments { get; set; } = new List<NewsFeedCommentModel>();
    }

    public class NewsFeedPhotoModel
    {
        public string LinkUrl { get; set; }
        public string Alt { get; set; }
        public long Width { get; set; }
        public long Height { get; set; }
        public int PhotoIndex { get; set; }
    }

    public class NewsFeedVideoModel
    {
        public string LinkUrl { get; set; }
        public string PictureUrl { get; set; }
        public string EmbedHtml { get; set; }
        public long Width { get; set; }
        public long Height { get; set; }
        public string Filter { get; set; }
        public int VideoIndex { get; set; }
    }

    public class NewsFeedCommentModel
    {
        public string Text { get; set; }
        public long Likes { get; set; }
    }

    /// <summary>
    /// A post to publish on the news service; its photos travel as base64.
    /// </summary>
    public class NewsLikeableWebFeedItem
    {
        public string LikeableWebFeedId { get; set; }
        public string UserId { get; set; }
        public string UserName { get; set; }
        public string Caption { get; set; }
        public List<NewsLikeableWebFeedPhotoDataItem> DataPhotos { get; set; } = new List<NewsLikeableWebFeedPhotoDataItem>();
    }

    public class NewsLikeableWebFeedPhotoDataItem
    {
        public string FileName { get; set; }
        public string DataAsBase64 { get; set; }
    }
}
