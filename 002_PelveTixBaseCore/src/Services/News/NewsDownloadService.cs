/*
 * Stores news posts downloaded for a tenant under a download setting, and tracks that setting's
 * progress. Add validates the incoming model and writes one feed row plus one row per photo, video
 * and comment, all linked by the generated feed id and committed in a single SaveChanges. Add does
 * not check for duplicates itself, so FeedExist lets a caller skip a post that is already stored.
 * UpdateStartTick and UpdateLastError record where the next download starts and the last failure,
 * and each saves at once.
 */
using PelveTix.Auth.Client.Models.News;
using PelveTix.Auth.Contract.ConfigEntities;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities.News;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Shared.Core.Models;

namespace PelveTix.Base.Core.Services.News
{
    public class NewsDownloadService
    {
        private IStorage _storage;
        private IDateTimeProvider _dateTimeProvider;

        public NewsDownloadService(IStorage storage, IDateTimeProvider dateTimeProvider)
        {
            _storage = storage;
            _dateTimeProvider = dateTimeProvider;
        }

        /// <summary>
        /// First throws if no setting has the given id, so the setting must already exist.
        /// StartTick is replaced, while SuccessfulAddedNews is a running total: a stored 40 plus a
        /// call passing 5 gives 45.
        /// </summary>
        public void UpdateStartTick(string newsDownloadSettingId, long newStartTick, int successfulAddedNews)
        {
            var downloadSetting = _storage.NewsDownloadSettings.First(x => x.NewsDownloadSettingId == newsDownloadSettingId);

            downloadSetting.StartTick = newStartTick;
            downloadSetting.SuccessfulAddedNews = downloadSetting.SuccessfulAddedNews + successfulAddedNews;
            downloadSetting.ModifiedUtc = _dateTimeProvider.Now();

            _storage.SaveChanges();
        }

        /// <summary>
        /// The message replaces the previous one as given, so null or an empty string overwrites
        /// it. StartTick and SuccessfulAddedNews are left unchanged.
        /// </summary>
        public void UpdateLastError(string newsDownloadSettingId, string error)
        {
            var downloadSetting = _storage.NewsDownloadSettings.First(x => x.NewsDownloadSettingId == newsDownloadSettingId);

            downloadSetting.LastErrorMessage = error;
            downloadSetting.ModifiedUtc = _dateTimeProvider.Now();

            _storage.SaveChanges();
        }

        /// <summary>
        /// A post counts as stored only when source feed id, post id and tenant all match, so the
        /// same post id under another tenant or feed is treated as new.
        /// </summary>
        public bool FeedExist(string likeableWebFeedId, string postId, string tenantId)
        {
            return _storage.NewsDownloadFeeds.Any(x => x.LikeableWebFeedId == likeableWebFeedId && x.PostId == postId && x.TenantId == tenantId);
        }

        /// <summary>
        /// On a validation failure nothing is staged or saved, and the returned status carries
        /// every message. On success the status carries the new feed id as its data. Photos, Videos
        /// and Comments must be non-null, because foreach over null throws.
        /// </summary>
        public ServiceStatus Add(NewsFeedModel model, string tenantId, string newsDownloadSettingId)
        {
            var validate = ValidateAdd(model, tenantId, newsDownloadSettingId);

            if (validate.Any())
            {
                return new ServiceStatus(validate);
            }

            // The id variable is reused for the photo, video and comment rows; each gets a fresh
            // GenerateUniqueId value before GetId combines it with that row's entity type name.
            var id = ConfigIdHelper.GenerateUniqueId();
            var newsDownloadFeedId = ConfigIdHelper.GetId("PelveTix", ConfigModuleType.PelveTix.ToString(), nameof(NewsDownloadFeed), id);
            var newsDownloadFeed = new NewsDownloadFeed(tenantId)
                              {
                                  NewsDownloadFeedId = newsDownloadFeedId,
                                  NewsDownloadSettingId = newsDownloadSettingId,
                                  LikeableWebFeedId = model.LikeableWebFeedId,
                                  PostId = model.PostId,
                                  Caption = model.Caption,
                                  Text = model.Text,
                                  Tags = model.Tags,
                                  UserId = model.UserId,
                                  UserName = model.UserName,
                                  UserPresentationName = model.UserPresentationName,
                                  LocationName = model.LocationName,
                                  Latitude = model.Latitude,
                                  Longitude = model.Longitude,
                                  Likes = model.Likes,
                                  Dislikes = model.Dislikes,
                                  ViewCount = model.ViewCount,
                                  Href = model.Href,
                                  HrefDescription = model.HrefDescription,
                                  HrefTitle = model.HrefTitle,
                                  AttachedMediaType = model.AttachedMediaType,
                                  StatusType = model.StatusType,
                                  Removed = model.Removed,
                                  SourceSystem = model.SourceSystem,
                                  Source = model.Source,
                                  SourceUrl = model.SourceUrl,
                                  SharedDescription = model.SharedDescription,
                                  SharedLink = model.SharedLink,
                                  SharedLinkImageUrl = model.SharedLinkImageUrl,
                                  SharedTitle = model.SharedTitle,
                                  Created = model.Created,
                                  Updated = model.Updated,
                                  ServiceUpdated = model.ServiceUpdated,
                                  CreatedUtc = _dateTimeProvider.Now(),
                                  ModifiedUtc = _dateTimeProvider.Now()
                              };

            // Add only stages the row, and nothing is written until the SaveChanges at the end, so
            // a failure while building the child rows leaves no partial feed stored by this call.
            _storage.Add(newsDownloadFeed);

            foreach (var newsFeedPhotoModel in model.Photos)
            {
                id = ConfigIdHelper.GenerateUniqueId();
                var newsDownloadPhotoId = ConfigIdHelper.GetId("PelveTix", ConfigModuleType.PelveTix.ToString(), nameof(NewsDownloadPhoto), id);

                // Each photo is linked to its feed only through the generated feed id, and the
                // model's PhotoIndex is copied as is rather than renumbered.
                var newsDownloadPhoto = new NewsDownloadPhoto(tenantId)
                                    {
                                        NewsDownloadPhotoId = newsDownloadPhotoId,
                                        NewsDownloadFeedId = newsDownloadFeedId,
                                        LinkUrl = newsFeedPhotoModel.LinkUrl,
                                        Alt = newsFeedPhotoModel.Alt,
                                        Width = newsFeedPhotoModel.Width,
                                        Height = newsFeedPhotoModel.Height,
                                        PhotoIndex = newsFeedPhotoModel.PhotoIndex,
                                        CreatedUtc = _dateTimeProvider.Now(),
                                        ModifiedUtc = _dateTimeProvider.Now()
                                    };

                _storage.Add(newsDownloadPhoto);
            }

            foreach (var newsFeedVideoModel in model.Videos)
            {
                id = ConfigIdHelper.GenerateUniqueId();
                var newsDownloadVideoId = ConfigIdHelper.GetId(
                    "PelveTix",
                    ConfigModuleType.PelveTix.ToString(),
                    nameof(NewsDownloadVideo),
                    id);

                // Videos are linked the same way, keeping the model's VideoIndex unchanged.
                var newsDownloadVideo = new NewsDownloadVideo(tenantId)
                                    {
                                        NewsDownloadVideoId = newsDownloadVideoId,
                                        NewsDownloadFeedId = newsDownloadFeedId,
                                        LinkUrl = newsFeedVideoModel.LinkUrl,
                                        PictureUrl = newsFeedVideoModel.PictureUrl,
                                        EmbedHtml = newsFeedVideoModel.EmbedHtml,
                                        Height = newsFeedVideoModel.Height,
                                        Width = newsFeedVideoModel.Width,
                                        Filter = newsFeedVideoModel.Filter,
                                        VideoIndex = newsFeedVideoModel.VideoIndex,
                                        CreatedUtc = _dateTimeProvider.Now(),
                                        ModifiedUtc = _dateTimeProvider.Now()
                                    };

                _storage.Add(newsDownloadVideo);
            }

            foreach (var newsFeedCommentModel in model.Comments)
            {
                id = ConfigIdHelper.GenerateUniqueId();
                var newsDownloadCommentId = ConfigIdHelper.GetId(
                    "PelveTix",
                    ConfigModuleType.PelveTix.ToString(),
                    nameof(NewsDownloadComment),
                    id);

                // A comment keeps only its text and like count from the model, plus the feed link.
                var newsDownloadComment = new NewsDownloadComment(tenantId)
                                      {
                                          NewsDownloadCommentId = newsDownloadCommentId,
                                          NewsDownloadFeedId = newsDownloadFeedId,
                                          Text = newsFeedCommentModel.Text,
                                          Likes = newsFeedCommentModel.Likes,
                                          CreatedUtc = _dateTimeProvider.Now(),
                                          ModifiedUtc = _dateTimeProvider.Now()
                                      };

                _storage.Add(newsDownloadComment);
            }

            // One commit writes the feed and all of its children together.
            _storage.SaveChanges();

            var serviceStatus = new ServiceStatus(true);

            serviceStatus.AddData(newsDownloadFeedId);

            return serviceStatus;
        }

        #region Validate

        /// <summary>
        /// Checks every rule and collects all failures instead of stopping at the first, so a model
        /// missing both LikeableWebFeedId and PostId returns two messages; an empty list means the
        /// input is valid. The model itself must not be null, because its fields are read directly.
        /// </summary>
        private List<string> ValidateAdd(NewsFeedModel model, string tenantId, string newsDownloadSettingId)
        {
            var validate  = new List<string>();

            if (string.IsNullOrEmpty(tenantId))
            {
                validate.Add("TenantId is missing!");
            }

            if (string.IsNullOrEmpty(newsDownloadSettingId))
            {
                validate.Add("NewsDownloadSettingId is missing!");
            }

            if (string.IsNullOrEmpty(model.LikeableWebFeedId))
            {
                validate.Add("LikeableWebFeedId is missing!");
            }

            if (string.IsNullOrEmpty(model.PostId))
            {
                validate.Add("PostId is missing!");
            }

            return validate;
        }

        #endregion
    }
}
