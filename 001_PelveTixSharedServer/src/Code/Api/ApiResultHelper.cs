/*
 * Builds the fixed echo text that sample APIs return to show they respond. It holds a greeting,
 * the given API name in quotes and the server's local time, joined by the platform newline. The
 * constants name the sample APIs.
 */
using System;

namespace PelveTix.Shared.Server.Code.Api
{
    public class ApiResultHelper
    {
        public const string BaseSampleApiName = "BaseSampleApi";
        public const string BaseSampleAuthApiName = "BaseSampleAuthApi";
        public const string BaseApiSampleItemName = "BaseSampleItem";

        public static string GetStandardEchoResult(string apiName)
        {
            // Local server time, not UTC, in a sortable 24-hour format.
            string time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            return "Hello my friend! Thank you for calling me." + Environment.NewLine +
                   "I am PelveTix and this is my echo from the api: '" + apiName + "'" + Environment.NewLine +
                   "I'm alive and kicking! My date and time is local: " + time;
        }
    }
}
