/*
 * Downloads all active news streams, fetches one stream through a given client from a start tick,
 * and posts a feed item to a selected setting.
 */
using PelveTix.Auth.Client.Code.ApiClients;
using PelveTix.Auth.Client.Models.News;
using PelveTix.Shared.Core.Models;

namespace PelveTix.Base.Server.Code.News;

public interface INewsAppService
{
    ServiceStatus DownloadAllActiveNewsStreams();
    void FetchNewsStream(IClientNewsService clientNewsService, string settingId, string tenantId, string name, long startTick);
    bool PostNewsStream(NewsLikeableWebFeedItem feedItem, string selectedSettingId);
}
