// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.
using System;
using System.Collections.Generic;
using System.Linq;
using PelveTix.Auth.Client.Models.News;

namespace PelveTix.Auth.Client.Code.ApiClients.InMemory
{
    /// <summary>
    /// A news service held in memory: posted items make up the feed, in the order posted, and a
    /// feed item's tick is its position (1, 2, ...).
    /// </summary>
    public class InMemoryClientNewsService : IClientNewsService
    {
        private readonly List<NewsLikeableWebFeedItem> _posts = new List<NewsLikeableWebFeedItem>();

        public NewsFeedResponse Newsfeed(NewsFeedRequest newsFeedRequest)
        {
            var startTick = newsFeedRequest?.StartTick ?? 0;
            var feeds = _posts.Skip((int)Math.Max(0, startTick)).Select(x => new NewsFeedModel
            {
                LikeableWebFeedId = x.LikeableWebFeedId,
                PostId = x.LikeableWebFeedId,
                Caption = x.Caption,
                UserId = x.UserId,
                UserName = x.UserName,
            }).ToList();

            return new NewsFeedResponse
            {
                NewsFeeds = feeds,
                NextStartTick = _posts.Count,
            };
        }

        public NewsLikeableWebFeedItem LikeableWebFeedPost(NewsLikeableWebFeedItem feedItem)
        {
            feedItem.LikeableWebFeedId = Guid.NewGuid().ToString("N");
            _posts.Add(feedItem);
            return feedItem;
        }
    }

    /// <summary>
    /// A logging client that keeps nothing and sends nothing.
    /// </summary>
    public class InMemoryClientLoggingService : IClientLoggingService
    {
    }
}
