// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.
using System.Net.Http;
using PelveTix.Auth.Client.Code.ApiClients.Connections;
using PelveTix.Auth.Client.Models.News;
using PelveTix.Auth.Client.SharedInterfaces;
using PelveTix.Auth.Contract.SharedInterfaces;

namespace PelveTix.Auth.Client.Code.ApiClients.Rest
{
    /// <summary>
    /// The news service over HTTP at the connection's ApiUrl, authorized as the connection's client
    /// (Basic): POST api/newsfeed and POST api/likeablewebfeed.
    /// </summary>
    public class RestClientNewsService : IClientNewsService
    {
        private readonly NewsSettingsConnection _connection;
        private readonly IAuthContractLogger _logger;
        private readonly IAuthClientHelper _authClientHelper;
        private readonly AuthApiHelper _authApiHelper;

        public RestClientNewsService(NewsSettingsConnection connection, IAuthContractLogger logger, IAuthClientHelper authClientHelper, AuthApiHelper authApiHelper)
        {
            _connection = connection;
            _logger = logger;
            _authClientHelper = authClientHelper;
            _authApiHelper = authApiHelper;
        }

        public NewsFeedResponse Newsfeed(NewsFeedRequest newsFeedRequest)
        {
            return Send<NewsFeedResponse>("api/newsfeed", newsFeedRequest);
        }

        public NewsLikeableWebFeedItem LikeableWebFeedPost(NewsLikeableWebFeedItem feedItem)
        {
            return Send<NewsLikeableWebFeedItem>("api/likeablewebfeed", feedItem);
        }

        private T Send<T>(string relativePath, object body)
        {
            var url = _authApiHelper.CombineUrl(_connection.ApiUrl, relativePath);
            _logger?.LogDebug("News service request: POST " + url);
            var credentials = _authClientHelper.GetBasicAuthCredentials(_connection.ClientName, _connection.ClientSecurityKey);
            return _authApiHelper.Send<T>(_authClientHelper.CreateRestClient(), HttpMethod.Post, url, body, "Basic", credentials);
        }
    }
}
