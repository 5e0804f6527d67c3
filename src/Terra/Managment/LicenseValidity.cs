/*
 * Builds and reads activation validity marks made of a flag, '|' and a timestamp. The timestamp is
 * written and parsed with one invariant-culture pattern, so the text round-trips on any locale.
 */
using System;
using System.Globalization;

namespace Terra.Managment
{
    /// <summary>
    /// Značka platnosti aktivácie: platnosť a dátum zápisu, napr. "1|2026-12-13 10:20:30".
    /// </summary>
    public static class LicenseValidity
    {
        private const string DateFormat = "yyyy-MM-dd HH:mm:ss";

        public static string GetKey(bool valid)
        {
            return string.Format("{0}|{1}", valid ? "1" : "0", DateTime.Now.ToString(DateFormat, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Platná je len čitateľná značka zapísaná s hodnotou true.
        /// </summary>
        public static bool IsKeyValid(string key)
        {
            DateTime date;
            string[] parts = (key ?? string.Empty).Split('|');
            // Needs exactly two parts, flag "1" and a parsable time; "0|...", a missing '|' or an
            // extra one all give false.
            return parts.Length == 2 && parts[0] == "1" && TryGetDate(parts[1], out date);
        }

        public static DateTime GetDate(string key)
        {
            DateTime date;
            string[] parts = (key ?? string.Empty).Split('|');
            // Ignores the flag; unreadable text returns DateTime.MinValue.
            return parts.Length == 2 && TryGetDate(parts[1], out date) ? date : DateTime.MinValue;
        }

        private static bool TryGetDate(string text, out DateTime date)
        {
            return DateTime.TryParseExact(text, DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
        }
    }
}
