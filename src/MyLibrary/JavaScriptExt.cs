/*
 * Gathers small shared helpers: a startup alert for the current page, a thin wrapper over Json.NET
 * deserialization, extension methods for ROC dates and dictionary lookups, and the PageFormStatus
 * enum that basePage parses from the query string.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using Newtonsoft.Json;
using ToolsFun;

namespace MyLibrary
{
    public static class JavaScriptExt
    {
        /// <summary>
        /// 頁面載入後顯示訊息
        /// </summary>
        public static void Alert(string msg)
        {
            // The cast throws if the current handler is not a Page, so this works only from page
            // code.
            Page page = (Page)HttpContext.Current.Handler;
            // The message is JavaScript-escaped because it sits inside single quotes. The fixed
            // key "alert" means a second call for the same page type in one request is not
            // registered again.
            ScriptManager.RegisterStartupScript(page, page.GetType(), "alert", "alert('" + HttpUtility.JavaScriptStringEncode(msg) + "');", true);
        }
    }

    public static class JsonConvertExt
    {
        public static T GetDeserializeData<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}

namespace MyLibrary.Plugin
{
    public static class PluginExt
    {
        /// <summary>
        /// 轉為民國日期文字
        /// </summary>
        public static string ToTaiwanCalendar(this DateTime value, string format)
        {
            return DBConvert.ToRocDate(value, format);
        }

        /// <summary>
        /// 是否為正確的民國日期
        /// </summary>
        public static bool IsValidDateTime(this string value)
        {
            return DBConvert.ToDate(value).HasValue;
        }

        /// <summary>
        /// 取值，沒有時為預設值
        /// </summary>
        public static TValue GetValue<TKey, TValue>(this IDictionary<TKey, TValue> dic, TKey key)
        {
            TValue value;
            // A missing key gives default(TValue), for example null for strings, where the indexer
            // would throw.
            return dic.TryGetValue(key, out value) ? value : default(TValue);
        }
    }
}

namespace MyLibrary.DataStruct
{
    /// <summary>
    /// 表單狀態
    /// </summary>
    public enum PageFormStatus
    {
        Add,
        Edit,
        View
    }
}
