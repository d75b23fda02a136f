/*
 * Parses 52-character API keys into an application id, a user id and two timestamps, and wraps
 * them in a CommandMessageUserAuthInfo. DecryptApiKey splits the key into four strings.
 * GetAuthInfoByApiKey turns those strings into the info object. The private converter renders each
 * 19-digit tick count as a date string, which GetAuthInfoByApiKey then parses back into a
 * DateTime. ValidateApiKey checks only the length and is separate from this parsing path.
 */
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using PelveTix.Base.Core.Data.Entities.AuthSync;
using PelveTix.Base.Core.Data;

namespace PelveTix.Base.Server.Code.ApiClients.CommandMessages
{
    public class CommandMessageAuthenticationService : ICommandMessageAuthenticationService
    {

        /// <summary>
        /// Accepts any non-empty key whose length is 40 or 52, whatever its characters are; only
        /// the 52-character form can later be parsed by DecryptApiKey.
        /// </summary>
        public bool ValidateApiKey(string apiKey)
        {
            if (string.IsNullOrEmpty(apiKey))
            {
                return false;
            }

            if (apiKey.Length == 40 || apiKey.Length == 52)
            {
                return true;
            }

            return false;
        }

        public CommandMessageUserAuthInfo? GetAuthInfoByApiKey(string apiKey)
        {
            // Expects a non-null key and returns null for any key that DecryptApiKey rejects; the
            // array order is application id, user id, created date, expire date.
            var parts = DecryptApiKey(apiKey);
            if (parts == null)
            {
                return null;
            }

            var info = new CommandMessageUserAuthInfo()
            {
                ApplicationId = parts[0],
                UserId = parts[1],
                CreatedDate = DateTime.Parse(parts[2]),
                ExpireDate = DateTime.Parse(parts[3])
            };

            return info;
        }

        public string[]? DecryptApiKey(string apiKey)
        {
            if (apiKey.Length != 52)
            {
                return null;
            }

            // In a 52-character key, characters 0–13 hold the two interleaved ids, characters
            // 14–32 the first 19-digit tick count and characters 33–51 the second.
            string dateTime2 = apiKey.Substring(apiKey.Length - 19);
            string dateTime1 = apiKey.Substring(apiKey.Length - 38, 19);
            string apiKeyChars = apiKey.Substring(0, 14);

            var regex2 = new Regex("^[0-9]{19}$");
            if (!regex2.IsMatch(dateTime1) || !regex2.IsMatch(dateTime2))
            {
                return null;
            }

            // The 14-character prefix must be three capitals, one digit, one capital and then nine
            // digits. Characters at even positions build the first id and those at odd positions
            // the second, so "ABC1D123456789" gives "ACD2468" and "B113579".
            var regex = new Regex("^([A-Z]{3})([0-9]{1})([A-Z]{1})[0-9]+$");
            string first = "";
            string second = "";
            if (regex.IsMatch(apiKeyChars))
            {
                bool first1 = true;
                for (int i = 0; i < apiKeyChars.Length; i++)
                {
                    if (first1)
                    {
                        first += apiKeyChars[i];
                    }
                    else
                    {
                        second += apiKeyChars[i];
                    }

                    first1 = !first1;
            }
            }
            else
            {
                return null;
            }

            string dt1 = ConvertNoSpacedDateTimeToDateTimeString(dateTime1);
            string dt2 = ConvertNoSpacedDateTimeToDateTimeString(dateTime2);
            return [first, second, dt1, dt2];
        }

        private string ConvertNoSpacedDateTimeToDateTimeString(string date)
        {
            string withouText = date;
            for (int i = 0; i < date.Length; i++)
            {
                if (date[i] != '0')
                {
                    break;
                }

                withouText = date.Substring(i + 1);
                }

            // The digits are read as DateTime ticks once leading zeros are dropped; a value above
            // long.MaxValue or DateTime.MaxValue.Ticks throws instead of returning a date.
            long dtNum = long.Parse(withouText);
            var dt = new DateTime(dtNum);
            return dt.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
