using System.Text.Encodings.Web;

namespace PelveTix.Shared.Core.Helpers;

public static class SharedEmailHelper
{
  /// <summary>
  /// Local user names are stored lowercased, so a name is lowercased the same way before it is
  /// compared with them. Null stays null.
  /// </summary>
  public static string NormalizeUsername(string username)
  {
    return username?.ToLower();
  }

  /// <summary>
  /// An HTML link for an email body, showing the address itself; the address is HTML-encoded.
  /// </summary>
  public static string ApplyHtmlLink(string link)
  {
    var encodedLink = HtmlEncoder.Default.Encode(link ?? string.Empty);
    return $"<a href=\"{encodedLink}\">{encodedLink}</a>";
  }
}
