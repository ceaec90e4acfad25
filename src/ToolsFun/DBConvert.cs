/*
 * Parses and formats values for the pages, with dates in the ROC calendar, whose year is the
 * Gregorian year minus 1911. The number parsers return the given default for any text that does
 * not parse. ToRocDate and ToDate convert between DateTime and ROC date text, and ToErrorMsg
 * collapses whitespace in messages. ConfigExt reads one appSettings entry.
 */
using System;
using System.Configuration;
using System.Globalization;
using System.Text.RegularExpressions;

namespace ToolsFun
{
    /// <summary>
    /// 資料型別轉換
    /// </summary>
    public static class DBConvert
    {
        public static short ToShort(object value, short defaultValue)
        {
            short result;
            // Convert.ToString turns null into an empty string, which fails to parse and yields
            // defaultValue.
            return short.TryParse(Convert.ToString(value), out result) ? result : defaultValue;
        }

        public static int ToInt(object value, int defaultValue)
        {
            int result;
            return int.TryParse(Convert.ToString(value), out result) ? result : defaultValue;
        }

        /// <summary>
        /// 轉為數值，可含千分位
        /// </summary>
        public static decimal ToDecimal(object value, decimal defaultValue)
        {
            decimal result;
            // NumberStyles.Number allows thousands separators and a sign, so "1,234" gives 1234
            // and "-10" gives -10. InvariantCulture fixes the separators as comma and period.
            return decimal.TryParse(Convert.ToString(value), NumberStyles.Number, CultureInfo.InvariantCulture, out result) ? result : defaultValue;
        }

        /// <summary>
        /// 轉為含千分位的金額文字
        /// </summary>
        public static string ToMoney(object value)
        {
            // Trailing zeros are dropped: 30000 gives "30,000" and 1234.5 gives "1,234.5".
            return ToDecimal(value, decimal.Zero).ToString("#,0.##", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 西元日期轉民國日期文字，格式中的yyyy為民國年
        /// </summary>
        public static string ToRocDate(DateTime? value, string format)
        {
            if (!value.HasValue)
                return "";
            // The ROC year is inserted as a quoted literal and copied as-is. For 2026-01-03 and
            // "yyyy/MM/dd", the format becomes "'115'/MM/dd", giving "115/01/03".
            return value.Value.ToString(format.Replace("yyyy", "'" + (value.Value.Year - 1911) + "'"), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 民國日期文字(yyy/MM/dd)轉西元日期，不正確時為null
        /// </summary>
        public static DateTime? ToDate(string value)
        {
            // Accepts one to three year digits and one or two month and day digits, with spaces
            // around them allowed.
            Match m = Regex.Match(value ?? "", @"^\s*(\d{1,3})/(\d{1,2})/(\d{1,2})\s*$");
            DateTime result;
            // Year 115 becomes 2026 before exact parsing, which rejects impossible days, so
            // "115/02/30" gives null.
            if (m.Success && DateTime.TryParseExact((int.Parse(m.Groups[1].Value) + 1911) + "/" + m.Groups[2].Value + "/" + m.Groups[3].Value,
                    "yyyy/M/d", CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
                return result;
            return null;
        }

        public static string ToErrorMsg(string msg)
        {
            // Runs of whitespace, line breaks included, become single spaces.
            return Regex.Replace(msg ?? "", @"\s+", " ").Trim();
        }

        public static string ToErrorMsg(Exception ex)
        {
            return ToErrorMsg(ex.Message);
        }
    }

    public static class ConfigExt
    {
        public static string GetAppConfig(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }
    }
}
