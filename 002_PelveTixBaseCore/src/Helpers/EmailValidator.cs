/*
 * Checks one address or a semicolon-separated list, returning true only when every trimmed part
 * matches the address pattern, ignoring case.
 */
using System.Text.RegularExpressions;

namespace PelveTix.Base.Core.Helpers;

public class EmailValidator
{
    public static bool IsValidEmail(string email)
    {
        var emailAdresses = new List<string>();
        if (email.Contains(";"))
        {
            emailAdresses = email.Split(';').ToList();
        }
        else
        {
            emailAdresses.Add(email);
        }

        foreach (var emailAdress in emailAdresses)
        {
            if (!Regex.IsMatch(
                    emailAdress.Trim(),
                    @"\A(?:[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?)\Z",
                    RegexOptions.IgnoreCase))
            {
                return false;
            }
        }

        return true;
    }
}
