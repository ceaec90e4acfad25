/*
 * Edits the receive rows attached to one receipt record, which is chosen by a JSON Keys value in
 * the query string. On first load, Page_PreRender loads the header and its stored rows and caches
 * both in ViewState, tagging each grid row old, new or modify. btnOperation inserts, edits or
 * removes rows in that cached list only, queues removed stored rows for deletion and keeps the
 * running total within the shown balance. btnSave applies the deletions, inserts and updates in
 * one transaction, and btnDel removes every stored row of the record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using System.Web.UI;

using Core.BaseForm;
using DBModel;
using ShareTable.DAO;
using ShareTable.Models;
using ShareFunc;
using ToolsFun;
using MyLibrary;
using MyLibrary.Plugin;
using MyLibrary.DataStruct;


namespace tsbReceiptT.Web.FrmtsbReceiptT_tsbReceipt
{
    public partial class Modify : basePage
    {

        /// <summary>
        /// Working copy of the grid rows, kept in ViewState between postbacks. When it is empty,
        /// the getter returns a new list that is not stored, so changes persist only after the list
        /// is assigned back through the setter.
        /// </summary>
        List<ReceiptModifyGridModel> _modelListVs
        {
            get
            {
                if (ViewState["ModelList"] == null)
                    return new List<ReceiptModifyGridModel>();
                else
                    return ViewState["ModelList"] as List<ReceiptModifyGridModel>;
            }
            set { ViewState["ModelList"] = value; }
        }

        /// <summary>
        /// Receive sequence numbers of stored rows removed in the grid, waiting to be deleted on
        /// save. The same assign-back rule as for _modelListVs applies.
        /// </summary>
        List<int> _deleteListVs
        {
            get
            {
                if (ViewState["DeleteList"] == null)
                    return new List<int>();
                else
                    return ViewState["DeleteList"] as List<int>;
            }
            set { ViewState["DeleteList"] = value; }
        }

        /// <summary>
        /// Header record loaded on the first visit and null before that; btnSave and btnDel read
        /// its key fields to find the receive rows.
        /// </summary>
        ReceiptGridModel _dataModel
        {
            get
            {
                if (ViewState["DataModel"] == null)
                    return null;
                else
                    return ViewState["DataModel"] as ReceiptGridModel;
            }
            set { ViewState["DataModel"] = value; }
        }

        #region 設定關聯鍵(Keys)屬性
        /// <summary>
        /// Record keys deserialized from the query string; their tsbKind scopes every read, write
        /// and delete of receive rows.
        /// </summary>
        public tsbReceiptDAO.tsbReceiptView Keys
        {
            get
            {
                return ViewState["Keys"] != null ? ViewState["Keys"] as tsbReceiptDAO.tsbReceiptView : null;
            }
            set
            {
                ViewState["Keys"] = value;
            }
        }
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            #region 權限
            string MenuID = Request.QueryString["MenuID"];
            short userSysNo = DBConvert.ToShort(Session["default_UserSysNo"], 0);
            //取得作業權限

            using (sysMenuBaseDAO menuDAO = new sysMenuBaseDAO())
                this.Mod = menuDAO.checkMenu(MenuID, userSysNo);
            if (string.IsNullOrWhiteSpace(this.Mod))
            {
                WebMsgFun.Show("您沒有權限進入此單元。");
                // The response ends here, so a user without a menu right gets no data.
                Response.End();
            }
            #endregion
        }

        protected void Page_PreRender(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Keys must be filled from the query string before the null check below.
                InitAllKeys();
                List<ReceiptModifyGridModel> lstModel = null;
                if (Keys != null)
                {
                    // The balance source is chosen by the tsbKind query value, while the row query
                    // further down uses Keys.tsbKind instead.
                    string tsbKind = base.QueryString.GetValue<string, string>("tsbKind");
                    List<tsbReceipt> receiptList;
                    using (tsbReceipt_SelectDAO dao = new tsbReceipt_SelectDAO())
                    {
                        ReceiptGridModel model = dao.GetItem(Keys);
                        this._dataModel = model;
                        DataFunc.SetControls<ShareTable.Models.ReceiptGridModel>(panView.Controls, model, 3, false);

                        // Kind "1" uses the prepay balance and kinds "2" and "3" use the pay
                        // amount; for any other value this code leaves the balance box untouched.
                        if ("1".Equals(tsbKind))
                        {
                            txtBalanceMoney.Text = DBConvert.ToMoney(model.PrePayBalance);
                        }
                        else if ("2".Equals(tsbKind))
                        {
                            txtBalanceMoney.Text = DBConvert.ToMoney(model.PayMoney);
                        }
                        else if ("3".Equals(tsbKind))
                        {
                            txtBalanceMoney.Text = DBConvert.ToMoney(model.PayMoney);
                        }

                        // Shares the select DAO's context and reads every receive row matching the
                        // header's year, apply, decide, prepay and pay keys and the kind.
                        receiptList = new tsbReceiptDAO(dao).getList(model.tsbYear, model.tsbApplyNo, model.tsbApplySeq,
                                    model.tsbDecideNo, model.tsbDecideSeq,
                                    DBConvert.ToShort(model.tsbPrePayYear, 0), model.tsbPrePayNo,
                                    DBConvert.ToShort(model.tsbPayYear, 0), model.tsbPayNo, this.Keys.tsbKind);
                    }
                    if (0 < receiptList.Count)
                    {
                        // Rows are numbered from the count downward: with three rows, the first
                        // gets No "3", then "2", then "1". This matches the renumbering after a
                        // removal and the Count+1 number given to an inserted top row.
                        int rowCount = receiptList.Count;
                        lstModel = receiptList.Select(m =>
                            {
                                var model = new ReceiptModifyGridModel();
                                model.No = (rowCount--).ToString();

                                // Rows loaded from the database start as old, and btnSave skips
                                // them unless an edit turns them into modify.
                                model.OldStatus = "old";
                                model.tsbReceiveSeq = m.tsbReceiveSeq.ToString();
                                model.tsbReceiveDate = DBConvert.ToRocDate(m.tsbReceiveDate, "yyyy/MM/dd");
                                model.tsbReceiveMoney = DBConvert.ToMoney(m.tsbReceiveMoney);
                                model.tsbMemo = m.tsbMemo;
                                model.tsbPayBackNo = m.tsbPayBackNo;
                                model.tsbGroupNo = m.tsbGroupNo;
                                return model;
                            }).ToList();
                    }
                }

                if (lstModel == null)
                    lstModel = new List<ReceiptModifyGridModel>();
                _modelListVs = lstModel;
                setGridView1DataSource(lstModel);
                // The proposed next sequence is the highest stored one plus one, so rows 1, 2 and
                // 5 give 6; with no rows it is 1.
                if (0 < lstModel.Count)
                    txttsbReceiveSeq.Text = (lstModel.Max(x => DBConvert.ToInt(x.tsbReceiveSeq, 0)) + 1).ToString();
                else txttsbReceiveSeq.Text = "1";
                // The default receive date is today, written in the same Taiwan-calendar format
                // the grid rows use.
                txttsbReceiveDate.Text = DateTime.Now.Date.ToTaiwanCalendar("yyyy/MM/dd");
                txttsbReceiveMoney.Text = "0";
                setControlsEnable();
            }
        }

        /// <summary>
        /// 初始化關聯鍵(Keys)過程
        /// </summary>
        private void InitAllKeys()
        {
            if (!IsPostBack)
            {
                // Any Keys already in ViewState is kept, otherwise an empty view is used; a
                // non-empty Keys query value then replaces either.
                Keys = Keys != null ? Keys : new tsbReceiptDAO.tsbReceiptView();
                string DataKeys = QueryString.GetValue<string, string>("Keys");
                if (!string.IsNullOrEmpty(DataKeys))
                {
                    Keys = JsonConvertExt.GetDeserializeData<tsbReceiptDAO.tsbReceiptView>(DataKeys);
                }
            }
        }

        private void setControlsEnable()
        {
            txttsbApplyWordNum.ReadOnly = true;
            txtBalanceMoney.ReadOnly = true;
            txtplnPlanName.ReadOnly = true;
            txttsbTrustSubsidyName.ReadOnly = true;
            txtoulOutlayName.ReadOnly = true;
            txttsbPayeeName.ReadOnly = true;
        }

        #region 按鈕與後端事件
        /// <summary>
        /// 儲存過程
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            List<ReceiptModifyGridModel> modelList = _modelListVs;
            ReceiptGridModel dataModel = _dataModel;
            //1.檢查要異動的是否至少有一筆
            if (modelList.Count == 0)
            {
                JavaScriptExt.Alert("請至少登打一筆繳回資料才可儲存！");
                setGridView1DataSource(modelList);
                return;
            }
            //2.檢查合計總和是否大於可繳回餘額
            decimal _insertSum = modelList.Sum(m => DBConvert.ToDecimal(m.tsbReceiveMoney, Decimal.Zero));
            decimal _balanceMoney = DBConvert.ToDecimal(txtBalanceMoney.Text, Decimal.Zero);
            if (_balanceMoney < _insertSum)
            {
                JavaScriptExt.Alert("繳回總金額(" + _insertSum + ")不得大於可繳回餘額(" + _balanceMoney + ")！");
                setGridView1DataSource(modelList);
                return;
            }
            //3.儲存各種編輯後的資料
            bool isOK = true;
            string Msg = "";
            // All deletes, inserts and updates share one TransactionScope; if Complete is not
            // reached, disposing the scope rolls everything back, so a failure commits none of the
            // changes.
            using (System.Transactions.TransactionScope TScope = new System.Transactions.TransactionScope())
            {
                try
                {
                    // Writes happen only in Edit form status; in any other status this block is
                    // skipped and the success path below still runs.
                    if (FormStatus == PageFormStatus.Edit)
                    {
                        using (tsbReceiptDAO dao = new tsbReceiptDAO())
                        {
                            //a.先刪除中要刪除的資料
                            List<int> dList = _deleteListVs;
                            // Deletions are saved before the maximum sequence is read, so
                            // GetMaxSeq sees only the rows that remain.
                            if (0 < dList.Count)
                            {
                                foreach (int delSeq in dList)
                                {
                                    tsbReceipt delModel = dao.getData(dataModel.tsbYear, dataModel.tsbApplyNo, dataModel.tsbApplySeq, dataModel.tsbDecideNo, dataModel.tsbDecideSeq,
                                                    DBConvert.ToShort(dataModel.tsbPrePayYear, 0), dataModel.tsbPrePayNo,
                                                    DBConvert.ToShort(dataModel.tsbPayYear, 0), dataModel.tsbPayNo, delSeq, Keys.tsbKind);

                                    dao.Del(delModel);
                                }
                                dao.Save();
                            }

                            //b.過濾修改中要異動的資料
                            short receiveSeq = dao.GetMaxSeq(dataModel.tsbYear, dataModel.tsbApplyNo, dataModel.tsbApplySeq, dataModel.tsbDecideNo, dataModel.tsbDecideSeq,
                                                    DBConvert.ToShort(dataModel.tsbPrePayYear, 0), dataModel.tsbPrePayNo,
                                                    DBConvert.ToShort(dataModel.tsbPayYear, 0), dataModel.tsbPayNo);

                            foreach (ReceiptModifyGridModel item in modelList)
                            {
                                tsbReceipt PMODel = null;
                                //oldStatus=old代表編輯前已存在的資料
                                if ("old".Equals(item.OldStatus))
                                {
                                    continue;
                                }

                                if ("new".Equals(item.OldStatus))
                                {
                                    //newStatus=new代表編輯新增的資料
                                    PMODel = new tsbReceipt();
                                    PMODel.tsbYear = dataModel.tsbYear;
                                    PMODel.tsbApplyNo = dataModel.tsbApplyNo;
                                    PMODel.tsbApplySeq = dataModel.tsbApplySeq;
                                    PMODel.tsbDecideNo = dataModel.tsbDecideNo;
                                    PMODel.tsbDecideSeq = dataModel.tsbDecideSeq;
                                    PMODel.tsbPayYear = DBConvert.ToShort(dataModel.tsbPayYear, 0);
                                    PMODel.tsbPayNo = dataModel.tsbPayNo;
                                    PMODel.tsbPrePayYear = DBConvert.ToShort(dataModel.tsbPrePayYear, 0);
                                    PMODel.tsbPrePayNo = dataModel.tsbPrePayNo;
                                    PMODel.tsbReceiveSeq = ++receiveSeq;
                                    PMODel.tsbCreateDTime = DateTime.Now;
                                    PMODel.tsbCreateUser = UserName;
                                    PMODel.tsbKind = Keys.tsbKind;
                                }

                                // Modify rows are fetched by their stored sequence and updated on
                                // the returned object; unlike new rows, they are not passed to
                                // Add.
                                if ("modify".Equals(item.OldStatus))
                                {
                                    PMODel = dao.getData(dataModel.tsbYear, dataModel.tsbApplyNo, dataModel.tsbApplySeq, dataModel.tsbDecideNo, dataModel.tsbDecideSeq,
                                                    DBConvert.ToShort(dataModel.tsbPrePayYear, 0), dataModel.tsbPrePayNo,
                                                    DBConvert.ToShort(dataModel.tsbPayYear, 0), dataModel.tsbPayNo, DBConvert.ToInt(item.tsbReceiveSeq, 0), Keys.tsbKind);
                                }

                                // Grid values overwrite the fields of both new and modified
                                // records, and the date string is parsed back with
                                // DBConvert.ToDate.
                                PMODel.tsbModifyDTime = DateTime.Now;
                                PMODel.tsbModifyUser = UserName;
                                PMODel.tsbReceiveMoney = DBConvert.ToDecimal(item.tsbReceiveMoney, Decimal.Zero);
                                PMODel.tsbReceiveDate = DBConvert.ToDate(item.tsbReceiveDate);
                                PMODel.tsbMemo = item.tsbMemo;
                                PMODel.tsbGroupNo = item.tsbGroupNo;
                                PMODel.tsbPayBackNo = item.tsbPayBackNo;
                                if ("new".Equals(item.OldStatus))
                                    dao.Add(PMODel);

                            }
                            dao.Save();
                        }
                    }

                    Msg = "資料儲存成功！";
                    // Complete comes last in the try block, so any exception above leaves the
                    // transaction uncommitted.
                    TScope.Complete();
                }
                catch (Exception ex)
                {
                    isOK = false;
                    Msg = "資料儲存發生錯誤！" + System.Environment.NewLine;
                    // The inner exception's detail is used when there is one.
                    if (ex.InnerException != null)
                        Msg += DBConvert.ToErrorMsg(ex.InnerException);
                    else
                        Msg += DBConvert.ToErrorMsg(ex.Message);
                }
            }

            if (isOK)
            {
                // On success the page closes and refreshes, passing "btnPage", the id of the list
                // page's reload button.
                base.PageCloseAndRefresh(Msg, "btnPage");
            }
            else
            {
                // On failure the page stays open, with the grid rebound and the message shown.
                setGridView1DataSource(modelList);
                JavaScriptExt.Alert(Msg);
            }
        }

        /// <summary>
        /// 刪除過程
        /// </summary>
        protected void btnDel_Click(object sender, EventArgs e)
        {
            // Removes every stored receive row of the header and kind in one transaction; the
            // working list in the grid plays no part.
            bool isOK = true;
            string Msg = "";
            using (System.Transactions.TransactionScope TScope = new System.Transactions.TransactionScope())
            {
                try
                {
                    using (tsbReceiptDAO dao = new tsbReceiptDAO())
                    {
                        ReceiptGridModel DataModel = _dataModel;
                        // Rows are found by the header keys cached on first load and by
                        // Keys.tsbKind.
                        List<tsbReceipt> receiptList = dao.getList(DataModel.tsbYear, DataModel.tsbApplyNo, DataModel.tsbApplySeq, DataModel.tsbDecideNo, DataModel.tsbDecideSeq,
                                            DBConvert.ToShort(DataModel.tsbPrePayYear, 0), DataModel.tsbPrePayNo,
                                            DBConvert.ToShort(DataModel.tsbPayYear, 0), DataModel.tsbPayNo, Keys.tsbKind);

                        foreach (tsbReceipt m in receiptList)
                            dao.Del(m);

                        dao.Save();
                    }
                    Msg = "資料刪除成功！";
                    TScope.Complete();
                }
                catch (Exception ex)
                {
                    isOK = false;
                    Msg = "資料刪除發生錯誤！" + System.Environment.NewLine;
                    if (ex.InnerException != null)
                        Msg += DBConvert.ToErrorMsg(ex.InnerException);
                    else
                        Msg += DBConvert.ToErrorMsg(ex.Message);
                }
            }
            if (isOK)
            {
                base.PageCloseAndRefresh(Msg, "btnPage");
            }
            else
            {
                // On failure the grid is rebound from the cached list, so unsaved edits stay
                // visible.
                setGridView1DataSource(_modelListVs);
                JavaScriptExt.Alert(Msg);
            }
        }

        /// <summary>
        /// 操作項目輸入移除的處理
        /// </summary>
        protected void btnOperation_Click(object sender, EventArgs e)
        {
            string RetMsg = "";
            // hdfOperation selects the action: "delete" is handled here, and any other value goes
            // to operationIM.
            if ("delete".Equals(hdfOperation.Value))
            {
                List<ReceiptModifyGridModel> _modelList = _modelListVs;
                // Rows are matched by their display number in hdfNo, not by their receive
                // sequence.
                ReceiptModifyGridModel x = _modelList.Where(m => m.No == hdfNo.Value).FirstOrDefault();
                if (x == null)
                    RetMsg = "尚未選擇要移除的項目！";
                else
                {
                    //選取的數值若不是新增加的，則要加入刪除清單
                    if ("new" != x.OldStatus)
                    {
                        List<int> _delList = _deleteListVs;
                        _delList.Add(DBConvert.ToInt(x.tsbReceiveSeq, 0));
                        _deleteListVs = _delList;
                    }

                    _modelList.Remove(x);
                    int _count = 0;
                    // Renumbers from the count downward after the removal; for example, removing
                    // No "2" from four rows leaves three rows numbered 3, 2 and 1 from the top.
                    for (int i = _modelList.Count; 0 < i; i--)
                        _modelList[_count++].No = i.ToString();

                    _modelListVs = _modelList;
                }
            }
            else
            {
                RetMsg = operationIM();
            }

            setGridView1DataSource(_modelListVs);
            // upCallBack receives "1" on success and "0" when a message was shown.
            string js = "1";
            if (0 < RetMsg.Length)
            {
                JavaScriptExt.Alert(RetMsg);
                js = "0";
            }
            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "ucCB", "upCallBack('" + js + "');", true);
        }

        /// <summary>
        /// 新增明細or更新資料的處理過程
        /// </summary>
        private string operationIM()
        {
            List<ReceiptModifyGridModel> _modelList = _modelListVs;
            // Checks run in order and return the first failing message; an empty string means the
            // list was changed, or the operation was neither insert nor modify.
            if (string.IsNullOrWhiteSpace(txttsbReceiveMoney.Text))
                return "請輸入繳回金額！";
            decimal _receiveMoney = DBConvert.ToDecimal(txttsbReceiveMoney.Text, Decimal.Zero);
            if (_receiveMoney <= decimal.Zero)
                return "繳回金額須大於0！";
            if (!txttsbReceiveDate.Text.IsValidDateTime())
                return "請輸入正確的日期！";
            if (string.IsNullOrWhiteSpace(txttsbMemo.Text))
                return "請輸入事由！";

            //檢查是否超過可繳回餘額
            decimal _insertSum = _modelList.Sum(m => DBConvert.ToDecimal(m.tsbReceiveMoney, Decimal.Zero));
            decimal _balanceMoney = DBConvert.ToDecimal(txtBalanceMoney.Text, Decimal.Zero);
            if ("insert".Equals(hdfOperation.Value))
            {
                // With 600 already listed and 500 entered against a balance of 1000, the total of
                // 1100 is refused.
                _insertSum += DBConvert.ToDecimal(txttsbReceiveMoney.Text, Decimal.Zero);
                if (_balanceMoney < _insertSum)
                    return "繳回總金額(" + _insertSum + ")不得大於可繳回餘額(" + _balanceMoney + ")！";
                else
                {
                    var x = new ReceiptModifyGridModel();
                    x.OldStatus = "new";
                    // The new row takes Count+1 and goes to the top, which keeps the numbers
                    // descending from the first row.
                    x.No = (_modelList.Count + 1).ToString();
                    x.tsbReceiveMoney = DBConvert.ToMoney(txttsbReceiveMoney.Text);
                    x.tsbReceiveDate = txttsbReceiveDate.Text;
                    x.tsbMemo = txttsbMemo.Text;
                    x.tsbGroupNo = txttsbGroupNo.Text;
                    x.tsbPayBackNo = txttsbPayBackNo.Text;
                    _modelList.Insert(0, x);
                }
            }
            else if ("modify".Equals(hdfOperation.Value))
            {
                if (_modelList.Count == 0)
                    return "請選擇增加明細！";
                ReceiptModifyGridModel x = _modelList.Where(m => m.No == hdfNo.Value).FirstOrDefault();
                if (x == null)
                    return "尚未選擇項目！";
                else
                {
                    // The edited row's old amount is swapped for the new one: with rows of 300 and
                    // 300, changing one to 500 gives 600 - 300 + 500 = 800.
                    _insertSum = _insertSum - DBConvert.ToDecimal(x.tsbReceiveMoney, Decimal.Zero) + DBConvert.ToDecimal(txttsbReceiveMoney.Text, Decimal.Zero);
                    if (_balanceMoney < _insertSum)
                        return "繳回總金額(" + _insertSum + ")不得大於可繳回餘額(" + _balanceMoney + ")！";
                    else
                    {
                        // A new row stays new so that save inserts it, and a stored row becomes
                        // modify so that save updates it.
                        if ("new" != x.OldStatus) //非新增
                            x.OldStatus = "modify"; //修改
                        x.tsbReceiveMoney = DBConvert.ToMoney(txttsbReceiveMoney.Text);
                        x.tsbReceiveDate = txttsbReceiveDate.Text;
                        x.tsbMemo = txttsbMemo.Text;
                        x.tsbGroupNo = txttsbGroupNo.Text;
                        x.tsbPayBackNo = txttsbPayBackNo.Text;
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Binds the given list to the grid; it is called after every change and before each early
        /// return.
        /// </summary>
        private void setGridView1DataSource(List<ReceiptModifyGridModel> lst)
        {
            GridView1.DataSource = lst;
            GridView1.DataBind();
        }
        #endregion
    }
}
