using System;
using Xamarin.Forms;
using System.Text.RegularExpressions;
using System.Net;
using Newtonsoft.Json;
namespace PririNia
{
    public static class Stringfonc
    {
        /// <summary>
        /// Order matters. Entities are decoded last, so an encoded "&amp;lt;" stays as text and is
        /// not taken for a tag. Whitespace between tags is collapsed before br tags become line
        /// breaks, so those breaks survive.
        /// </summary>
        public static string HtmlToPlainText(string html)
        {
            var regexBreak = new Regex(@"<(br|BR)\s{0,1}\/{0,1}>", RegexOptions.Multiline);
            // Also matches a "<" with no closing ">" up to the end of the line, so a truncated tag
            // at the end is removed too.
            const string stripFormatting = @"<[^>]*(>|$)";//match any character between '<' and '>', even when end tag is missing
            var stripFormattingRegex = new Regex(stripFormatting, RegexOptions.Multiline);
            // Removes runs of whitespace between one tag's end and the next tag's start.
            var tagWhiteSpaceRegex = new Regex(@"(>|$)(\s|\n|\r)+<", RegexOptions.Multiline);
            var text = html;
            //Remove tag whitespace/line breaks
            text = tagWhiteSpaceRegex.Replace(text, "><");
            //Replace <br /> with line breaks
            text = regexBreak.Replace(text, Environment.NewLine);

            //Strip formatting'
            text = stripFormattingRegex.Replace(text, string.Empty);
            //Decode html specific characters
            text = WebUtility.HtmlDecode(text);

            return text;
        }
        public static string Stringlimit(string S, int limit)
        {
            // The result is at most limit + 2 characters, because ".." is appended when the input
            // is cut, e.g. "abcdef" with limit 3 gives "abc..". A null S throws.
            if (S.Length <= limit)
            {
                return S;
            }
            return S.Substring(0, limit) + "..";
        }



        /// <summary>
        /// Splits the first ten characters into pairs, e.g. "abcdefghij" gives "ab cd ef gh ij".
        /// Fewer than ten characters throws; anything beyond ten is dropped.
        /// </summary>
        public static string telSeparation(string tel)
        {
            return tel.Substring(0, 2) + " " + tel.Substring(2, 2) + " " + tel.Substring(4, 2) + " " + tel.Substring(6, 2) + " " + tel.Substring(8, 2);
        }


    }
}
