/*
 * Sends log and heartbeat messages to a monitoring endpoint over HTTP. Each public Send method
 * starts an async send and then blocks on Result, so the caller's thread waits until the request
 * finishes or times out. For each send it builds a new HttpClient with Basic authentication and
 * the configured timeout, turns the message into JSON with Json.NET, PUTs it to a route from
 * RoutingDefinitions, and disposes the client at the end. Failures come back as exceptions, not as
 * a false flag.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using PelveTix.Base.Server.Code.Logging.Contracts;
using Newtonsoft.Json;
using System.Net;

namespace PelveTix.Base.Server.Code.Logging {
    public class RestService : IRestService {
        private readonly string _endPointUrl;
        private readonly int _timeOutInSeconds;

        public const string ValraRiaUserName = "valraria";

        public const string ValraRiaPassword = "<monitor-password>";

        /// <summary>
        /// endPointUrl becomes each client's BaseAddress, so it must be an absolute URI. The routes
        /// start with '/', so any path in endPointUrl is replaced by the route rather than
        /// extended.
        /// </summary>
        public RestService(string endPointUrl, int timeOutInSeconds) {
            _endPointUrl = endPointUrl;
            _timeOutInSeconds = timeOutInSeconds;
        }

        public RestResult SendLogMessage(LogMessage logMessage) {
            var taskCompletedTask = this.SendLogMessageAsync(logMessage);
            // Result blocks the calling thread. A failed status or a timeout surfaces here as an
            // AggregateException that wraps the underlying exception.
            return taskCompletedTask.Result;
        }

        public RestResult SendHeartbeatMessage(HeartbeatMessage heartbeatMessage) {
            var taskCompletedTask = this.SendHeartbeatAsync(heartbeatMessage);
            return taskCompletedTask.Result;
        }

        /// <summary>
        /// A fresh HttpClient is built for every message; the caller disposes it after the send.
        /// </summary>
        private HttpClient Create() {
            // The scheme expects "user:password" as ASCII bytes, which the header line below
            // Base64-encodes.
            var bytes = Encoding.ASCII.GetBytes(string.Format("{0}:{1}", ValraRiaUserName, ValraRiaPassword));
            var client = new HttpClient {
                BaseAddress = new Uri(_endPointUrl),
            };
            client.DefaultRequestHeaders.Accept.Clear();
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(bytes));
            // The constructor's arguments are days, hours, minutes and seconds, so 30 gives a
            // 30-second timeout. A value of 0 or less makes the Timeout setter throw.
            client.Timeout = new TimeSpan(0, 0, 0, _timeOutInSeconds);


            return client;
        }

        private async Task<RestResult> SendLogMessageAsync(LogMessage logMessage) {
            // The using block disposes the client only after the awaited PUT and body read
            // complete.
            using (HttpClient client = Create()) {

            var content = GetHttpContentAsJson(logMessage);

            HttpResponseMessage response = await client.PutAsync(RoutingDefinitions.LogMessage_Put, content).ConfigureAwait(false);

            // This throws HttpRequestException on any non-2xx status, so every RestResult that is
            // returned has IsSuccess true.
            response.EnsureSuccessStatusCode();

            // The body is stored in ErrorMessage even on success.
            var jsonResponse = await response.Content.ReadAsStringAsync();

            return new RestResult { IsSuccess = response.IsSuccessStatusCode, ErrorMessage = jsonResponse };
            }
        }

        /// <summary>
        /// Follows the same flow as SendLogMessageAsync but posts to the heartbeat route.
        /// </summary>
        private async Task<RestResult> SendHeartbeatAsync(HeartbeatMessage heartbeatMessage) {
            using (HttpClient client = Create()) {

            var content = GetHttpContentAsJson(heartbeatMessage);

            HttpResponseMessage response = await client.PutAsync(RoutingDefinitions.HeartbeatMessage_Put, content).ConfigureAwait(false);

            response.EnsureSuccessStatusCode();

            var jsonResponse = await response.Content.ReadAsStringAsync();

            return new RestResult { IsSuccess = response.IsSuccessStatusCode, ErrorMessage = jsonResponse };
            }
        }

        /// <summary>
        /// Serializes any object to JSON and wraps it as UTF-8 content labelled application/json.
        /// </summary>
        private HttpContent GetHttpContentAsJson(object value) {
            string json = JsonConvert.SerializeObject(value);
            return new StringContent(json, Encoding.UTF8, "application/json");
        }
    }
}
