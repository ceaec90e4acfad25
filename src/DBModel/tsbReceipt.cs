/*
 * Holds one returned-payment row whose property names match the table's columns. tsbReceiptDAO
 * depends on this: it builds its insert and update column lists from these properties and binds
 * each one as a same-named parameter. The first nine properties are the shared key, and
 * tsbReceiveSeq numbers the rows under that key.
 */
using System;

namespace DBModel
{
    /// <summary>
    /// 繳回資料
    /// </summary>
    public class tsbReceipt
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
        public short tsbReceiveSeq { get; set; }
        public string tsbKind { get; set; }
        public DateTime? tsbReceiveDate { get; set; }
        public decimal tsbReceiveMoney { get; set; }
        public string tsbMemo { get; set; }
        public string tsbGroupNo { get; set; }
        public string tsbPayBackNo { get; set; }
        public string tsbCreateUser { get; set; }
        public DateTime? tsbCreateDTime { get; set; }
        public string tsbModifyUser { get; set; }
        public DateTime? tsbModifyDTime { get; set; }
    }
}
