/*
 * Pulls news items from a remote news API into local storage for each active download setting, and
 * posts single feed items back to that API. DownloadAllActiveNewsStreams reads the active settings
 * and builds a connection for each from the shared endpoint URL and that setting's credentials. It
 * then hands a client to FetchNewsStream, which asks for items after the setting's stored start
 * tick and adds only items not already stored for the tenant. FetchNewsStream then either records
 * an error on the setting or advances its start tick. Client creation goes through
 * CreateClientNewsService, which picks an in-memory or REST client.
 */
using PelveTix.Auth.Client.Code.ApiClients;
using PelveTix.Auth.Client.Code.ApiClients.Connections;
using PelveTix.Auth.Client.Code.ApiClients.InMemory;
using PelveTix.Auth.Client.Code.ApiClients.Rest;
using PelveTix.Auth.Client.Models.News;
using PelveTix.Auth.Client.SharedInterfaces;
using PelveTix.Auth.Contract.SharedInterfaces;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities.News;
using PelveTix.Base.Core.Models.News;
using PelveTix.Base.Core.Services.News;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Server.Configuration;
using System.Collections.Generic;
using System.Linq;
using System;

namespace PelveTix.Base.Server.Code.News
{
    public class NewsAppService : INewsAppService
    {
        private IStorage _storage;
        private IAuthContractLogger _authContractLogger;
        private IAuthClientHelper _authClientHelper;
        private AuthApiHelper _authApiHelper;
        private NewsSettings _newsSettings;
        private NewsDownloadService _newsDownloadService;
        private bool _useTestFacade;

        public NewsAppService(IStorage storage, IAuthContractLogger authContractLogger, IAuthClientHelper authClientHelper, AuthApiHelper authApiHelper, AppSettings appSettings, NewsDownloadService newsDownloadService)
        {
            _storage = storage;
            _authContractLogger = authContractLogger;
            _authClientHelper = authClientHelper;
            _authApiHelper = authApiHelper;
            _newsSettings = appSettings.NewsSettings;
            _newsDownloadService = newsDownloadService;
        }

        /// <summary>
        /// Download all active news streams
        /// </summary>
        /// <returns></returns>
        public ServiceStatus DownloadAllActiveNewsStreams()
        {
            // GetActiveSettings materializes its list, so the storage query runs once before any
            // network call; settings are processed one after another in SortOrder.
            var newsSettingsModels = GetActiveSettings();
            foreach (var newsSettingsModel in newsSettingsModels)
            {
                var newsSettingConnection = new NewsSettingsConnection()
                {
                    ApiUrl = _newsSettings.EndPointUrl,
                    ClientName = newsSettingsModel.ClientName,
                    ClientSecurityKey = newsSettingsModel.ClientSecurityKey
                };

                var clientNewsService = CreateClientNewsService(newsSettingConnection);

                FetchNewsStream(clientNewsService, newsSettingsModel.SettingId, newsSettingsModel.TenantId, newsSettingsModel.Name, newsSettingsModel.StartTick);
            }

            // The status is true even when some streams fail; per-setting failures show up only
            // through UpdateLastError and the logged warning inside FetchNewsStream.
            return new ServiceStatus(true);
        }

        public void FetchNewsStream(IClientNewsService clientNewsService, string settingId, string tenantId, string name, long startTick)
        {
            // Init variables
            int numberOfItems = 0;
            int newItemsCount = 0;
            int itemsAlreadyExistIngnored = 0;
            string errorMessage = string.Empty;
            long nextStartTick = 0;

            try
            {
                // Build News request
                var newsFeedRequest = new NewsFeedRequest()
                {
                    StartTick = startTick
                };

                // Execute Newsfeek
                var newsFeedResponse = clientNewsService.Newsfeed(newsFeedRequest);

                // Handle news feed response
                if (newsFeedResponse != null)
                {
                    // Handle news feed response payload
                    if (newsFeedResponse.NewsFeeds != null)
                    {
                        // numberOfItems is the total the response holds; at the end it is compared
                        // with new plus skipped items to decide whether the start tick may move.
                        numberOfItems = newsFeedResponse.NewsFeeds.Count();

                        // foreach news feed, add if not preveoulsy downloaded
                        foreach (var newsFeed in newsFeedResponse.NewsFeeds)
                        {
                            // Check if news feed already have been downloaded
                            if (!_newsDownloadService.FeedExist(newsFeed.LikeableWebFeedId, newsFeed.PostId, tenantId))
                            {
                                var serviceStatus = _newsDownloadService.Add(newsFeed, tenantId, settingId);
                                if (serviceStatus.StatusOk)
                                {
                                    newItemsCount += 1;
                                }
                                else
                                {
                                    // A failed add does not stop the loop; each failure appends
                                    // its message, comma-separated, giving "a, b" after two
                                    // failures.
                                    if (!string.IsNullOrEmpty(errorMessage))
                                    {
                                        errorMessage += ", ";
                                    }
                                    errorMessage += serviceStatus.InternalErrorMessage;
                                }
                            }
                            else
                            {
                                itemsAlreadyExistIngnored += 1;
                            }
                        }

                        nextStartTick = newsFeedResponse.NextStartTick;
                    }
                    else
                    {
                        errorMessage = "News feed list is empty/null!";
                    }
                }
                else
                {
                    errorMessage = "News feed response is empty!";
                }
            }
            catch (Exception ex)
            {
                errorMessage = $"Unhandled exception occured when fetching news feeds! Exception: {ex.Message}";
            }

            // Handle possible error outcomes and update the news download setting record
            if (!string.IsNullOrEmpty(errorMessage))
            {
                // On any error the start tick stays unchanged, so the next run asks again from the
                // same tick and relies on FeedExist to skip what was already stored.
                _newsDownloadService.UpdateLastError(settingId, errorMessage);
                string warningMessage = $"{errorMessage}, settingid: {settingId}, name: {name}, tenantid {tenantId}";
                _authContractLogger.LogWarning(warningMessage);
            }
            else
            {
                var itemsInSync = newItemsCount + itemsAlreadyExistIngnored;
                // The tick moves only when at least one item was new and every item was either
                // added or skipped. Example: 5 items, with 3 new and 2 already stored, gives 5 ==
                // 5, so UpdateStartTick(settingId, next, 3) runs. If all 5 already existed,
                // newItemsCount is 0 and nothing is written. A failed add whose
                // InternalErrorMessage is empty leaves errorMessage empty, but the sum falls
                // short, so the tick stays.
                if (newItemsCount > 0 && itemsInSync == numberOfItems)
                {
                    _newsDownloadService.UpdateStartTick(settingId, nextStartTick, newItemsCount);
                }
            }
        }

        public bool PostNewsStream(NewsLikeableWebFeedItem feedItem, string selectedSettingId)
        {
            // Any exception, including First finding no setting with this id, is swallowed and
            // reported as false.
            try
            {
                var newsSettingsConnection = GetNewsSettingsConnection(selectedSettingId);
                var clientNewsService = CreateClientNewsService(newsSettingsConnection);

                var postedFeedItem = clientNewsService.LikeableWebFeedPost(feedItem);
                // Success means the API returned an item carrying a non-empty LikeableWebFeedId; a
                // null result or an empty id gives false.
                if (postedFeedItem != null && !string.IsNullOrEmpty(postedFeedItem.LikeableWebFeedId))
                {
                    return true;
                }

                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public NewsSettingsConnection GetNewsSettingsConnection(string settingId)
        {
            // First throws InvalidOperationException when no setting has this id; it does not
            // check IsActive or DeletedUtc, so inactive or deleted settings can still be used for
            // posting.
            var newsDownloadSetting = _storage.NewsDownloadSettings.First(x => x.NewsDownloadSettingId == settingId); 
            return new NewsSettingsConnection()
            {
                ApiUrl = _newsSettings.EndPointUrl,
                ClientSecurityKey = newsDownloadSetting.ClientSecurityKey,
                ClientName = newsDownloadSetting.ClientName,
            };
        }

        public IEnumerable<NewsSettingModel> GetActiveSettings()
        {
            // Only active settings that are not soft-deleted are returned, ordered by SortOrder;
            // the models carry the client security key because the download loop builds
            // credentials from them.
            var newsDownloadSettings = _storage.NewsDownloadSettings.Where(ns => ns.IsActive && ns.DeletedUtc == null)
                .OrderBy(ns => ns.SortOrder)
                .Select(ns => new NewsSettingModel()
                {
                    SettingId = ns.NewsDownloadSettingId,
                    Name = ns.Name,
                    Description = ns.Description,
                    SortOrder = ns.SortOrder,
                    ClientName = ns.ClientName,
                    ClientSecurityKey = ns.ClientSecurityKey,
                    StartTick = ns.StartTick,
                    IsActive = ns.IsActive,
                    TenantId = ns.TenantId
                }).ToList();

            return newsDownloadSettings;
        }

        #region hard coupled code

        public IClientNewsService CreateClientNewsService(NewsSettingsConnection newsSettingsConnection)
        {
            // When true, the in-memory client is returned and the connection is ignored; otherwise
            // a REST client is built from the connection and the injected logger and helpers.
            if (_useTestFacade)
            {
                return new InMemoryClientNewsService();
            }
            else
            {
                return new RestClientNewsService(newsSettingsConnection, _authContractLogger, _authClientHelper, _authApiHelper);
            }    
        }

        #endregion

    }
}
