/*
 * Drives the running web site over HTTP as one signed-in user for each Site instance, and tests
 * run one at a time. The constructor signs in through a stub page that redirects to the list. The
 * cookie container keeps that session for later requests. Get and Post each replace Page and
 * record the final address, and Post rebuilds the form from fields scraped out of the current
 * Page, so a page must be fetched before posting. Sql reads single values straight from the
 * configured database.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Npgsql;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace tsbReceiptT.Tests
{
    /// <summary>
    /// 執行中網站的使用者：經登入替代頁登入，取得頁面，帶頁面欄位(含__VIEWSTATE等)回傳表單
    /// </summary>
    class Site
    {
        /// <summary>
        /// Also sent as the sign-in ReturnUrl, so construction ends on this list page.
        /// </summary>
        public const string List = "/FrmtsbReceiptT_tsbReceipt/Default.aspx?MenuID=TSB01";
        /// <summary>
        /// Each instance has its own cookie container, so sessions of different users stay apart.
        /// </summary>
        readonly HttpClient _client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri("http://127.0.0.1:8080") };
        /// <summary>
        /// Final address after redirects; Post resolves the form action against it.
        /// </summary>
        Uri _uri;

        public string Page { get; private set; }

        public Site(short userSysNo, string unitNo = "A01")
        {
            // The list path contains ? and =, so it is escaped to stay one ReturnUrl value instead
            // of splitting the stub's query.
            Get("/stubs/SignIn.aspx?UserSysNo=" + userSysNo + "&UserName=test" + userSysNo + "&UnitNo=" + unitNo + "&DefYear=115&ReturnUrl=" + Uri.EscapeDataString(List));
        }

        public string Get(string path)
        {
            HttpResponseMessage res = _client.GetAsync(path).Result;
            // After any redirects, this is the address the content actually came from.
            _uri = res.RequestMessage.RequestUri;
            return Page = res.Content.ReadAsStringAsync().Result;
        }

        /// <summary>
        /// 目前頁面的表單欄位(停用的下拉選單不送出)
        /// </summary>
        public Dictionary<string, string> Fields()
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            // Only hidden and text inputs are taken, so checkboxes and buttons must be passed to
            // Post explicitly.
            foreach (Match m in Regex.Matches(Page, "<input[^>]*type=\"(?:hidden|text)\"[^>]*>"))
                form[Attr(m.Value, "name")] = Attr(m.Value, "value");
            // The lookahead skips a select whose opening tag is disabled, and name must be its
            // first attribute; with no selected option the value is empty.
            foreach (Match m in Regex.Matches(Page, "<select name=\"([^\"]*)\"(?![^>]*disabled).*?</select>", RegexOptions.Singleline))
                form[m.Groups[1].Value] = Attr(Regex.Match(m.Value, "<option selected=\"selected\"[^>]*>").Value, "value");
            return form;
        }

        /// <summary>
        /// 以目前頁面的欄位加上成對的(名稱, 值)回傳
        /// </summary>
        public string Post(params string[] values)
        {
            Dictionary<string, string> form = Fields();
            // Values alternate name then value, so an odd count fails on the missing last value.
            for (int i = 0; i < values.Length; i += 2)
                form[values[i]] = values[i + 1];
            // The action is resolved against the current address, so a relative action such as
            // "./x.aspx" stays in the same folder.
            HttpResponseMessage res = _client.PostAsync(new Uri(_uri, Attr(Regex.Match(Page, "<form[^>]*>").Value, "action")), new FormUrlEncodedContent(form)).Result;
            return Page = res.Content.ReadAsStringAsync().Result;
        }

        /// <summary>
        /// Text ends at the first apostrophe, so a message containing one is cut short.
        /// </summary>
        public string[] Alerts { get { return Regex.Matches(Page, @"alert\('([^']*)'\)").Cast<Match>().Select(m => m.Groups[1].Value).ToArray(); } }

        /// <summary>
        /// 列表中申請編號為applyNo那一筆的編輯頁連結
        /// </summary>
        public string RowLink(string applyNo)
        {
            // The apply number must appear between encoded quotes (%22); if no row matches, only
            // the folder path is returned.
            return "/FrmtsbReceiptT_tsbReceipt/" + WebUtility.HtmlDecode(Regex.Match(Page, "href='(Modify[^']*%22" + applyNo + "%22[^']*)'").Groups[1].Value);
        }

        static string Attr(string tag, string name)
        {
            // Needs a leading space and double quotes; a missing attribute gives an empty string.
            return WebUtility.HtmlDecode(Regex.Match(tag, " " + name + "=\"([^\"]*)\"").Groups[1].Value);
        }

        public static object Sql(string sql)
        {
            using (NpgsqlConnection conn = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString))
            {
                conn.Open();
                // Returns the first column of the first row, or null when there are no rows.
                return new NpgsqlCommand(sql, conn).ExecuteScalar();
            }
        }
    }
}
