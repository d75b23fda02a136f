/*
 * Strips combining accents by decomposing the text, dropping nonspacing marks and recomposing the
 * rest, so "Café" becomes "Cafe". Null and empty input come back as given, and letters with no
 * decomposition, such as "ø", stay.
 */
using System;
using System.Text;

namespace PelveTix.Shared.Core.Helpers
{
  public static class SharedTextHelper
  {
    public static string RemoveDiacritics(string text)
    {
      if (string.IsNullOrEmpty(text))
      {
        return text;
      }

      var normalizedString = text.Normalize(NormalizationForm.FormD);
      var stringBuilder = new StringBuilder();

      foreach (var c in normalizedString)
      {
        if (Char.GetUnicodeCategory(c) != System.Globalization.UnicodeCategory.NonSpacingMark)
        {
          stringBuilder.Append(c);
        }
      }

      return stringBuilder.ToString().Normalize(NormalizationForm.FormC);
    }
  }
}
