/*
 * Describes one email: sender, subject, body, attachments and three recipient groups, each stored
 * as a single semicolon-separated string. The matching List properties split those strings through
 * GetEmailList on every read, and the attachment list starts empty.
 */
namespace PelveTix.Shared.Core.Models.Email;

public class EmailModel
{
    public const char EmailAddressesDelimiter = ';';

    public EmailModel()
    {
        Attachments = new List<EmailAttachmentModel>();
    }

    public string? FromEmailAddress { get; set; }
    public string? FromName { get; set; }

    public string? MultiRecipientsEmailAddresses { get; set; }

    public IEnumerable<string> MultiRecipientsEmailAddressesList => GetEmailList(MultiRecipientsEmailAddresses);
    public string? Subject { get; set; }
    public string? Body { get; set; }

    public string? CopiesToEmailAddresses { get; set; }

    public IEnumerable<string> CopiesToEmailAddressesList => GetEmailList(CopiesToEmailAddresses);

    public string? BlindCopiesToEmailAddresses { get; set; }

    public IEnumerable<string> BlindCopiesToEmailAddressesList => GetEmailList(BlindCopiesToEmailAddresses);
    
    /// <summary>
    /// Splits on ';', trims each part and drops blank ones, so "a; ;b ;" gives ["a", "b"]. Null or
    /// empty input gives an empty list, never null, and duplicates are kept in order.
    /// </summary>
    public IEnumerable<string> GetEmailList(string? emailAddresses)
    {
        var results = new List<string>();
        if (!string.IsNullOrEmpty(emailAddresses))
        {
            var list = emailAddresses.Split(EmailAddressesDelimiter);
            foreach (var item in list)
            {
                var trimmedEmailAddress = item.Trim();
                if (!string.IsNullOrEmpty(trimmedEmailAddress))
                {
                    results.Add(trimmedEmailAddress);
                }
            }
        }

        return results;
    }

    public List<EmailAttachmentModel> Attachments { get; set; }
}
