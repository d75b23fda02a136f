/*
 * Hashes text with SHA-256 over its UTF-8 bytes and writes the 32-byte result as 64 lowercase hex
 * characters. ValidateHash hashes the given text again and compares ignoring case, so a stored
 * hash in uppercase still matches.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace PelveTix.Shared.Core.Helpers;

public class SharedHashHelper
{
  public static string HashString(string input)
  {
    using (SHA256 sha256 = SHA256.Create())
    {
      byte[] hashBytes = sha256.ComputeHash(Encoding.UTF8.GetBytes(input));
      StringBuilder sb = new StringBuilder();

      foreach (byte b in hashBytes)
      {
        sb.Append(b.ToString("x2"));
      }

      return sb.ToString();
    }
  }

  public static bool ValidateHash(string originalString, string hashedString)
  {
    var originalHash = HashString(originalString);
    return originalHash.Equals(hashedString, StringComparison.OrdinalIgnoreCase);
  }
}
