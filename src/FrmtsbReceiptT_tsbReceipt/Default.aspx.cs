/*
 * Lists receipt records in a paged grid after checking the user's menu permission, which comes
 * from the session user and the MenuID query value. Page_Load runs first on every request: it sets
 * Mod and, on first load, fills the plan and work-unit dropdowns. Page_PreRender then seeds the
 * paging hidden fields and calls ReLoad, which copies the search panel into SearchValue and binds
 * the grid. Paging state lives in hidden fields, so later postbacks through btnPage rerun the same
 * query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Transactions;
using System.Web.UI;

using Core.BaseForm;

using tsbReceiptT.Web.ViewModels.FrmtsbReceiptT_tsbReceipt;
using ShareTable.DAO;
using ShareTable.Models;
using ShareFunc;
using ToolsFun;
using MyLibrary;

namespace tsbReceiptT.Web.FrmtsbReceiptT_tsbReceipt
{
    public partial class Default : basePage
    {
        #region 網頁屬性設定
        public DefaultPageSettingViewModel PageSetting { get; set; }
        #endregion

        protected void Page_PreRender(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                hdfPageIndex.Value = "0";
                // Page size comes from the PageSize app setting; ReLoad converts a missing or
                // non-numeric value to 0.
                hdfPageSize.Value = ConfigExt.GetAppConfig("PageSize");
                hdfSelectedIndex.Value = "1";
                hdfItemsCount.Value = "0";
                ReLoad();
                // Only Mod "2" lets the user pick a work unit; any other permission level leaves
                // the dropdown fixed.
                if (Mod.Equals("2"))
                    ddltsbWorkUnitNo.Enabled = true;
                else
                    ddltsbWorkUnitNo.Enabled = false;
            }

        }

        protected void Page_Load(object sender, EventArgs e)
        {
            ////判斷權限
            string MenuID = Request.QueryString["MenuID"];
            short userSysNo = DBConvert.ToShort(Session["default_UserSysNo"], 0);
            using (sysMenuBaseDAO menuDAO = new sysMenuBaseDAO())
                this.Mod = menuDAO.checkMenu(MenuID, userSysNo);
            if (string.IsNullOrWhiteSpace(this.Mod))
            {
                WebMsgFun.Show("您沒有權限進入此單元。");
                // Response.End stops the request here, so none of the loading below runs for a
                // user without access.
                Response.End();
            }

            hdfMenuID.Value = MenuID;

            if (!IsPostBack)
            {
                using (codPlanCodeDAO dao = new codPlanCodeDAO())
                {
                    DataTable dt = DBFunc.ModelToDT<codPlanCodeDAO.codPlanCodeView>(dao.getList(DBConvert.ToShort(this.DefYear, 0)));
                    TmbmFunc.BindPlanDDL(ddltsbPlanCode, dt, "", "", false);
                    ddltsbWorkUnitNo.DataSource = new codDepartNameDAO(dao).getList();
                    ddltsbWorkUnitNo.DataBind();
                    // The placeholder with an empty value is inserted after DataBind, so binding
                    // does not clear it.
                    ddltsbWorkUnitNo.Items.Insert(0, new System.Web.UI.WebControls.ListItem(".............", ""));
                }
            }
        }

        public void ReLoad()
        {
            // All four kind-dependent columns are shown first and then two are hidden; the indexes
            // depend on the column order in the markup.
            GridView1.Columns[3].Visible = GridView1.Columns[4].Visible = GridView1.Columns[9].Visible = GridView1.Columns[10].Visible = true;
            // Kind "1" hides columns 4 and 10; any other value hides columns 3 and 9.
            if (ddltsbKind.SelectedValue == "1")
            {
                ////非統籌欄位
                GridView1.Columns[4].Visible = false;
                ////統籌欄位
                GridView1.Columns[10].Visible = false;
            }
            else
            {
                ////統籌欄位
                GridView1.Columns[3].Visible = false;
                ////非統籌欄位
                GridView1.Columns[9].Visible = false;
            }
            int PageIndex = DBConvert.ToInt(hdfPageIndex.Value, 0);
            int PageSize = DBConvert.ToInt(hdfPageSize.Value, 0);
            int AllCount = 0;

            //將搜尋條件值帶入搜尋用的class
            DataFunc.SetSearchValue(SearchValue, pnlSearch, DefYear.ToString());
            using (tsbReceipt_SelectDAO dao = new tsbReceipt_SelectDAO())
            {
                // AllCount receives the total row count across all pages, which the pager reads
                // from hdfItemsCount.
                GridView1.DataSource = dao.GetGridList(SearchValue, PageIndex, PageSize, out AllCount);
                GridView1.DataBind();
            }
            hdfItemsCount.Value = AllCount.ToString();
            // Every reload resets the selection to the first row.
            hdfSelectedIndex.Value = "1";
        }


        #region Button Event
        /// <summary>
        /// 清除條件事件
        /// </summary>
        protected void btnSearchClear_Click(object sender, EventArgs e)
        {
            DataFunc.ClearCtrlsData(pnlSearch.Controls, this.DefYear, this.UnitNo, this.Mod);
            // The kind is set back to "1" after clearing, so the next ReLoad shows that kind's
            // column set.
            ddltsbKind.SelectedValue = "1";
        }

        protected void btnPage_Click(object sender, EventArgs e)
        {
            try
            {
                ReLoad();

                // After the postback, the page runs the client function upCallBack.
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "ucCB", "upCallBack();", true);
            }
            catch (Exception ex)
            {
                string msg = "資料查詢發生錯誤！" + System.Environment.NewLine;
                // The inner exception's message is preferred when one exists.
                if (ex.InnerException != null)
                {
                    ex = ex.InnerException;
                    msg += DBConvert.ToErrorMsg(ex.Message);
                }
                else
                    msg += DBConvert.ToErrorMsg(ex.Message);
                MyLibrary.JavaScriptExt.Alert(msg);
            }
        }
        #endregion



    }


}
