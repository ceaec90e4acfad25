/*
 * Gives pages a shared base that reads the signed-in user's name, unit and default year from
 * session entries. It also copies the query string into a dictionary and parses the form mode from
 * the FormStatus query value. Mod and SearchValue are left for the page to fill.
 * PageCloseAndRefresh registers a startup script that alerts, clicks a named button in the opener
 * window so it reloads, then closes the current window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using MyLibrary.DataStruct;

namespace Core.BaseForm
{
    /// <summary>
    /// 頁面共用基底，使用者資料取自登入時設定的Session
    /// </summary>
    public class basePage : Page
    {
        /// <summary>
        /// 作業權限
        /// </summary>
        public string Mod { get; set; }

        public string UserName { get { return Session["default_UserName"] as string; } }

        public string UnitNo { get { return Session["default_UnitNo"] as string; } }

        /// <summary>
        /// 預設年度(民國年)
        /// </summary>
        public string DefYear { get { return Session["default_DefYear"] as string; } }

        /// <summary>
        /// 搜尋條件值
        /// </summary>
        public Dictionary<string, string> SearchValue { get; } = new Dictionary<string, string>();

        public Dictionary<string, string> QueryString
        {
            // Null keys, which come from values passed without a name, are dropped because
            // ToDictionary throws on a null key. A repeated key yields its values joined with
            // commas.
            get { return Request.QueryString.AllKeys.Where(k => k != null).ToDictionary(k => k, k => Request.QueryString[k]); }
        }

        public PageFormStatus FormStatus
        {
            get
            {
                PageFormStatus status;
                // A missing or unparsable value falls back to View. Enum.TryParse also accepts
                // numbers, so "1" gives Edit.
                return Enum.TryParse(Request.QueryString["FormStatus"], out status) ? status : PageFormStatus.View;
            }
        }

        /// <summary>
        /// 顯示訊息，按下開啟視窗的按鈕以重新整理，並關閉本視窗
        /// </summary>
        public void PageCloseAndRefresh(string msg, string buttonId)
        {
            ScriptManager.RegisterStartupScript(this, GetType(), "close", "alert('" + HttpUtility.JavaScriptStringEncode(msg) + "');"
                + "if (window.opener && !window.opener.closed) window.opener.document.getElementById('" + buttonId + "').click();window.close();", true);
        }
    }
}
