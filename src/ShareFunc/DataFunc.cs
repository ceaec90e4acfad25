/*
 * Moves data between Web Forms controls and models. SetSearchValue reads a search panel into a
 * dictionary keyed by each control ID minus its three-character prefix, and ClearCtrlsData resets
 * those controls. SetControls fills text controls from a model's same-named properties by
 * reflection, and ModelToDT turns a model list into a DataTable. BindPlanDDL fills a plan
 * drop-down, and WebMsgFun writes an alert script straight into the response. The search
 * dictionary's keys become column names in tsbReceipt_SelectDAO's list query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ToolsFun;

namespace ShareFunc
{
    public static class DataFunc
    {
        /// <summary>
        /// 將搜尋區各欄位值(ID去掉三碼前綴為鍵)與年度帶入搜尋條件
        /// </summary>
        public static void SetSearchValue(Dictionary<string, string> searchValue, Panel pnl, string year)
        {
            // Only direct children of the panel are read, so controls nested in other containers
            // are skipped. Each TextBox or DropDownList here needs an ID of at least three
            // characters, for example "txttsbPayeeName" becomes key "tsbPayeeName".
            foreach (Control c in pnl.Controls)
            {
                if (c is TextBox)
                    searchValue[c.ID.Substring(3)] = ((TextBox)c).Text.Trim();
                else if (c is DropDownList)
                    searchValue[c.ID.Substring(3)] = ((DropDownList)c).SelectedValue;
            }
            // Set after the loop, so the year argument overrides any panel control whose stripped
            // ID is tsbYear.
            searchValue["tsbYear"] = year;
        }

        /// <summary>
        /// 清除搜尋區，非全部單位權限時單位為使用者單位
        /// </summary>
        public static void ClearCtrlsData(ControlCollection ctrls, string defYear, string unitNo, string mod)
        {
            foreach (Control c in ctrls)
            {
                if (c is TextBox)
                    ((TextBox)c).Text = "";
                else if (c is DropDownList)
                {
                    DropDownList ddl = (DropDownList)c;
                    ddl.ClearSelection();
                    // The unit list is set to the user's unit only when mod is not "2" and the
                    // unit exists in the list; otherwise it stays cleared. The ?? "" keeps null
                    // away from FindByValue.
                    if (ddl.ID.EndsWith("WorkUnitNo") && !"2".Equals(mod) && ddl.Items.FindByValue(unitNo ?? "") != null)
                        ddl.SelectedValue = unitNo;
                }
            }
        }

        /// <summary>
        /// 將model的屬性值帶入ID(去掉前綴)同名的TextBox或Label
        /// </summary>
        public static void SetControls<T>(ControlCollection ctrls, T model, int prefixLength, bool isReadOnly)
        {
            foreach (Control c in ctrls)
            {
                ITextControl t = c as ITextControl;
                // Only TextBox or Label controls with an ID longer than the prefix are looked up.
                // With prefixLength 3, "txttsbApplyNo" maps to tsbApplyNo. IDs with no matching
                // public property are skipped.
                PropertyInfo p = (t is TextBox || t is Label) && c.ID.Length > prefixLength ? typeof(T).GetProperty(c.ID.Substring(prefixLength)) : null;
                if (p == null)
                    continue;
                object v = p.GetValue(model);
                // Dates are shown in ROC form, so 2026-01-03 becomes 115/01/03. Decimals get
                // thousands separators, so 30000 becomes 30,000. Null becomes an empty string.
                if (v is DateTime)
                    t.Text = DBConvert.ToRocDate((DateTime)v, "yyyy/MM/dd");
                else if (v is decimal)
                    t.Text = DBConvert.ToMoney(v);
                else
                    t.Text = Convert.ToString(v);
                if (isReadOnly && t is TextBox)
                    ((TextBox)t).ReadOnly = true;
            }
        }
    }

    public static class DBFunc
    {
        /// <summary>
        /// 將model清單轉為DataTable
        /// </summary>
        public static DataTable ModelToDT<T>(IEnumerable<T> list)
        {
            DataTable dt = new DataTable();
            PropertyInfo[] props = typeof(T).GetProperties();
            foreach (PropertyInfo p in props)
                dt.Columns.Add(p.Name, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType);
            foreach (T item in list)
                dt.Rows.Add(props.Select(p => p.GetValue(item) ?? DBNull.Value).ToArray());
            return dt;
        }
    }

    public static class TmbmFunc
    {
        /// <summary>
        /// 繫結計畫下拉選單(值:計畫代碼，文字:代碼與名稱)
        /// </summary>
        public static void BindPlanDDL(DropDownList ddl, DataTable dt, string firstText, string selectedValue, bool onlyData)
        {
            ddl.Items.Clear();
            // With onlyData false, a prompt item with an empty value comes first, which keeps "no
            // plan chosen" apart from any plan code.
            if (!onlyData)
                ddl.Items.Add(new ListItem(firstText, ""));
            foreach (DataRow dr in dt.Rows)
                ddl.Items.Add(new ListItem(dr["plnPlanCode"] + " " + dr["plnPlanName"], Convert.ToString(dr["plnPlanCode"])));
            // A selectedValue that is not in the list is ignored.
            if (ddl.Items.FindByValue(selectedValue) != null)
                ddl.SelectedValue = selectedValue;
        }
    }

    public static class WebMsgFun
    {
        /// <summary>
        /// 直接輸出訊息至回應
        /// </summary>
        public static void Show(string msg)
        {
            // Unlike JavaScriptExt.Alert, this writes into the output at once, so when called
            // before rendering the script lands ahead of the page markup.
            HttpContext.Current.Response.Write("<script type=\"text/javascript\">alert('" + HttpUtility.JavaScriptStringEncode(msg) + "');</script>");
        }
    }
}
