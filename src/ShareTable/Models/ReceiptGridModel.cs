/*
 * View models for the edit page. ReceiptGridModel carries the keys and display fields of the
 * record that payments are returned against, including its balance and paid amount.
 * ReceiptModifyGridModel holds one detail line while it is edited. Both are marked Serializable.
 */
using System;

namespace ShareTable.Models
{
    /// <summary>
    /// 編輯中的繳回對象資料
    /// </summary>
    [Serializable]
    public class ReceiptGridModel
    {
        public short tsbYear { get; set; }
        public string tsbApplyNo { get; set; }
        public short tsbApplySeq { get; set; }
        public string tsbDecideNo { get; set; }
        public short tsbDecideSeq { get; set; }
        public short tsbPrePayYear { get; set; }
        public string tsbPrePayNo { get; set; }
        public short tsbPayYear { get; set; }
        public string tsbPayNo { get; set; }
        public string tsbApplyWordNum { get; set; }
        public string tsbFeeName { get; set; }
        public string plnPlanName { get; set; }
        public string oulOutlayName { get; set; }
        public string tsbTrustSubsidyName { get; set; }
        public string tsbPayeeName { get; set; }
        /// <summary>
        /// 預撥餘額
        /// </summary>
        public decimal PrePayBalance { get; set; }
        /// <summary>
        /// 撥付金額
        /// </summary>
        public decimal PayMoney { get; set; }
    }

    /// <summary>
    /// 繳回明細(編輯中)
    /// </summary>
    [Serializable]
    public class ReceiptModifyGridModel
    {
        public string No { get; set; }
        /// <summary>
        /// old:原有 new:新增 modify:修改
        /// </summary>
        public string OldStatus { get; set; }
        /// <summary>
        /// Values are held as display text, for example "115/01/03" for the date and "1,234" for
        /// the amount.
        /// </summary>
        public string tsbReceiveSeq { get; set; }
        public string tsbReceiveDate { get; set; }
        public string tsbReceiveMoney { get; set; }
        public string tsbMemo { get; set; }
        public string tsbPayBackNo { get; set; }
        public string tsbGroupNo { get; set; }
    }
}
