using System.Collections.Generic;
using System.Globalization;

namespace PelveTix.Shared.Core.Helpers.Search
{
    /// <summary>
    /// Swaps the characters that mark key and value pairs, and other punctuation, for rarely used
    /// letters so that they can appear inside indexed content.
    /// </summary>
    public class LuceneCharacterHelper
    {
        /// <summary>
        /// These characters are used to define the key and field value pair in a custom field
        /// Sometimes the user may want to put these characters into the string content, in that case, these characters
        /// will become a problem. LuceneCharacterHelper will swap these characters with the otherwise unused foreign characters
        /// So, when a user search for the character =, it will firstly replace that with "ƶ" and then search on the document content field.
        /// </summary>
        #region ReplacementCharacters

        private readonly List<string> NormalCharacters;

        /// <summary>
        /// This list runs in parallel with NormalCharacters: entry i replaces normal character i,
        /// so both lists must keep the same order and length.
        /// </summary>
        private readonly List<string> NotNormalCharacters;
        /// <summary>
        /// The same mapping for search terms, except that a space becomes a single separator
        /// character instead of the separator, a space and the separator.
        /// </summary>
        private readonly List<string> SearchTermNotNormalCharacters;
        public string EqualCharacter = "ƶ";
        public string SeperatorCharacter = "ṽ";

        public LuceneCharacterHelper()
        {
            // The entries are replaced one after another in this order. None of the replacement
            // characters appears in this list, so a later step never rewrites the output of an
            // earlier one.
            NormalCharacters = new List<string> { "=", ":", ".", "@", "+", "_", "-", "/", " ", ";" };

            NotNormalCharacters = new List<string>
            {
                EqualCharacter,
                "ṡ",
                "ĵ",
                "ƙ",
                "ȉ",
                "ử",
                "ṝ",
                "ṩ",
                "ẍ",
                SeperatorCharacter + " " + SeperatorCharacter
            };

            // used for terms, we can't combinje ṽṽ
            SearchTermNotNormalCharacters = new List<string>
            {
                EqualCharacter,
                "ṡ",
                "ĵ",
                "ƙ",
                "ȉ",
                "ử",
                "ṝ",
                "ṩ",
                "ẍ",
                SeperatorCharacter
            };
        }

        #endregion ReplacementCharacters

        #region Methods

        /// <summary>
        /// Encodes text for indexing. Null or empty input returns an empty string. For example,
        /// "a=b c" becomes "aƶbṽ ṽc".
        /// </summary>
        public string ReplaceNormalCharactersToForeign(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }

            var ignoreCase = false;
            var culture = CultureInfo.InvariantCulture;

            var result = text;
            for (var i = 0; i < NormalCharacters.Count; i++)
            {
                // This is an ordinal, case-sensitive replace, so only exact characters are
                // swapped.
                result = result.Replace(NormalCharacters[i], NotNormalCharacters[i], ignoreCase, culture);
            }

            return result;
        }

        /// <summary>
        /// Reverses ReplaceNormalCharactersToForeign by turning the separator, space and separator
        /// back into a single space. A lone separator produced by the term method is left
        /// unchanged.
        /// </summary>
        public string ReplaceForeignCharactersToNormal(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }

            var ignoreCase = false;
            var culture = CultureInfo.InvariantCulture;

            var result = text;
            for (var i = 0; i < NormalCharacters.Count; i++)
            {
                result = result.Replace(NotNormalCharacters[i], NormalCharacters[i], ignoreCase, culture);
            }

            return result;
        }

        /// <summary>
        /// Encodes a search term. A space maps to one separator, so "a b" becomes "aṽb" and matches
        /// no indexed content, which encodes a space as three characters.
        /// </summary>
        public string TermReplaceNormalCharactersToForeign(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }

            var ignoreCase = false;
            var culture = CultureInfo.InvariantCulture;

            var result = text;
            for (var i = 0; i < NormalCharacters.Count; i++)
            {
                result = result.Replace(NormalCharacters[i], SearchTermNotNormalCharacters[i], ignoreCase, culture);
            }

            return result;
        }

        #endregion Methods
    }
}
