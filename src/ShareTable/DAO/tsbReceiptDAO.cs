/*
 * Reads and writes returned-payment rows, keyed by the nine shared columns plus a sequence number,
 * and runs the paged list query. tsbReceiptDAO buffers changes: getData remembers each row it
 * returns, Del moves a row to the delete list, and Add queues a new row. Save then runs the
 * deletes, updates every remembered row, and runs the inserts, in that order, before clearing all
 * three lists. To edit a row, a caller must change the object that getData returned.
 * tsbReceipt_SelectDAO builds a filtered, paged query over tsbReceiptList and loads one edit
 * target from tsbReceiptBase.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBModel;
using ShareTable.Models;

namespace ShareTable.DAO
{
    /// <summary>
    /// 繳回資料：Add、Del與getData取出後的修改，於Save時寫入
    /// </summary>
    public class tsbReceiptDAO : baseDAO
    {
        /// <summary>
        /// 列表的一筆(預撥或撥付)，即編輯頁的關聯鍵
        /// </summary>
        [Serializable]
        public class tsbReceiptView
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
            public string tsbKind { get; set; }
            public string tsbApplyWordNum { get; set; }
            public string plnPlanName { get; set; }
            public string tsbTrustSubsidyName { get; set; }
            public string tsbPayeeName { get; set; }
            public string DepartName { get; set; }
            public decimal PrePayBalance { get; set; }
            public decimal PayMoney { get; set; }
            /// <summary>
            /// 已繳回合計
            /// </summary>
            public decimal ReceiveSum { get; set; }
        }

        /// <summary>
        /// Built once from tsbReceipt's properties, so every property there must also exist as a
        /// column.
        /// </summary>
        static readonly string[] _columns = typeof(tsbReceipt).GetProperties().Select(p => p.Name).ToArray();
        readonly List<tsbReceipt> _addList = new List<tsbReceipt>();
        readonly List<tsbReceipt> _delList = new List<tsbReceipt>();
        /// <summary>
        /// Each row here is written back by Save, changed or not.
        /// </summary>
        readonly List<tsbReceipt> _getList = new List<tsbReceipt>();

        public tsbReceiptDAO() { }

        public tsbReceiptDAO(baseDAO dao) : base(dao) { }

        /// <summary>
        /// 取得繳回明細，序號大的在前
        /// </summary>
        public List<tsbReceipt> getList(short tsbYear, string tsbApplyNo, short tsbApplySeq, string tsbDecideNo, int tsbDecideSeq,
            short tsbPrePayYear, string tsbPrePayNo, short tsbPayYear, string tsbPayNo, string tsbKind)
        {
            // Newest first: rows 1 and 2 come back as 2, 1.
            return Query<tsbReceipt>("select * from tsbReceipt where " + KeyWhere + " and tsbKind=@tsbKind order by tsbReceiveSeq desc",
                new { tsbYear, tsbApplyNo, tsbApplySeq, tsbDecideNo, tsbDecideSeq, tsbPrePayYear, tsbPrePayNo, tsbPayYear, tsbPayNo, tsbKind });
        }

        public tsbReceipt getData(short tsbYear, string tsbApplyNo, short tsbApplySeq, string tsbDecideNo, int tsbDecideSeq,
            short tsbPrePayYear, string tsbPrePayNo, short tsbPayYear, string tsbPayNo, int tsbReceiveSeq, string tsbKind)
        {
            tsbReceipt m = Query<tsbReceipt>("select * from tsbReceipt where " + KeyWhere + " and tsbReceiveSeq=@tsbReceiveSeq and tsbKind=@tsbKind",
                new { tsbYear, tsbApplyNo, tsbApplySeq, tsbDecideNo, tsbDecideSeq, tsbPrePayYear, tsbPrePayNo, tsbPayYear, tsbPayNo, tsbReceiveSeq, tsbKind }).FirstOrDefault();
            // Only a found row is tracked; a missing one returns null and queues nothing.
            if (m != null)
                _getList.Add(m);
            return m;
        }

        /// <summary>
        /// 取得最大繳回序號，無資料時為0
        /// </summary>
        public short GetMaxSeq(short tsbYear, string tsbApplyNo, short tsbApplySeq, string tsbDecideNo, int tsbDecideSeq,
            short tsbPrePayYear, string tsbPrePayNo, short tsbPayYear, string tsbPayNo)
        {
            // coalesce gives 0 when no row has these keys, so the next sequence is 1. With rows 1
            // and 2 it returns 2.
            return Convert.ToInt16(Scalar("select coalesce(max(tsbReceiveSeq), 0) from tsbReceipt where " + KeyWhere,
                new { tsbYear, tsbApplyNo, tsbApplySeq, tsbDecideNo, tsbDecideSeq, tsbPrePayYear, tsbPrePayNo, tsbPayYear, tsbPayNo }));
        }

        public void Add(tsbReceipt model)
        {
            _addList.Add(model);
        }

        public void Del(tsbReceipt model)
        {
            // Removing the row from _getList keeps Save from updating a row it deletes. Remove
            // compares by reference, so pass the same object that getData returned.
            _getList.Remove(model);
            _delList.Add(model);
        }

        /// <summary>
        /// 寫入刪除、修改與新增
        /// </summary>
        public void Save()
        {
            // Deleting before inserting lets an insert reuse a sequence number deleted in the same
            // Save without a key clash.
            foreach (tsbReceipt m in _delList)
                Execute("delete from tsbReceipt where " + KeyWhere + " and tsbReceiveSeq=@tsbReceiveSeq", m);
            foreach (tsbReceipt m in _getList)
                Execute("update tsbReceipt set " + string.Join(",", _columns.Select(c => c + "=@" + c)) + " where " + KeyWhere + " and tsbReceiveSeq=@tsbReceiveSeq", m);
            foreach (tsbReceipt m in _addList)
                Execute("insert into tsbReceipt (" + string.Join(",", _columns) + ") values (@" + string.Join(",@", _columns) + ")", m);
            // The lists are cleared only after every statement succeeds; if one throws, they keep
            // their contents.
            _delList.Clear();
            _getList.Clear();
            _addList.Clear();
        }
    }

    /// <summary>
    /// 繳回列表查詢
    /// </summary>
    public class tsbReceipt_SelectDAO : baseDAO
    {
        /// <summary>
        /// These three columns match as substrings; every other key must equal the column's text
        /// form.
        /// </summary>
        static readonly string[] _likeColumns = { "tsbApplyWordNum", "tsbTrustSubsidyName", "tsbPayeeName" };

        /// <summary>
        /// 取得一頁資料(pageIndex由0起)與符合的總筆數
        /// </summary>
        public List<tsbReceiptDAO.tsbReceiptView> GetGridList(Dictionary<string, string> searchValue, int pageIndex, int pageSize, out int allCount)
        {
            // Empty values are dropped so unused fields do not filter. {tsbKind:"1",
            // tsbPayeeName:"人1"} gives "where true and tsbKind::text=@tsbKind and tsbPayeeName
            // like '%' || @tsbPayeeName || '%'".
            Dictionary<string, string> args = searchValue.Where(kv => !string.IsNullOrEmpty(kv.Value)).ToDictionary(kv => kv.Key, kv => kv.Value);
            string where = " where true" + string.Concat(args.Keys.Select(k => _likeColumns.Contains(k) ? " and " + k + " like '%' || @" + k + " || '%'" : " and " + k + "::text=@" + k));
            // Counted before the paging values are added, so the count covers every matching row.
            allCount = Convert.ToInt32(Scalar("select count(*) from tsbReceiptList" + where, args));
            args["pageSize"] = pageSize.ToString();
            // Dictionary values are text, so the SQL casts them back with ::int. pageIndex 1 with
            // pageSize 10 skips 10 rows, leaving rows 11 and 12 of 12. Ordering by all key columns
            // keeps the row order fixed from page to page.
            args["offset"] = (pageIndex * pageSize).ToString();
            return Query<tsbReceiptDAO.tsbReceiptView>("select * from tsbReceiptList" + where + " order by " + KeyColumns + " limit @pageSize::int offset @offset::int", args);
        }

        public ReceiptGridModel GetItem(tsbReceiptDAO.tsbReceiptView keys)
        {
            // KeyWhere needs only the nine key properties, but every property of the list row is
            // bound as a parameter.
            return Query<ReceiptGridModel>("select * from tsbReceiptBase where " + KeyWhere, keys).FirstOrDefault();
        }
    }
}
