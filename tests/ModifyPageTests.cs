/*
 * End-to-end tests of the edit page for one record. xUnit builds a new instance for each test, so
 * the constructor's delete-and-seed runs before every test and Dispose cleans up after it, keeping
 * the tests independent. Line operations post hdfOperation, hdfNo and the entry fields to
 * btnOperation. The tests read the table back through Site.Sql after btnSave or btnDelete.
 */
using System;
using System.Linq;
using MyLibrary.Plugin;
using Xunit;

namespace tsbReceiptT.Tests
{
    /// <summary>
    /// 編輯頁的作業，寫入的作業用A0003(預撥餘額30,000)，先放入兩筆繳回(100、200)，結束時刪除
    /// </summary>
    public class ModifyPageTests : IDisposable
    {
        const string Where = " from tsbReceipt where tsbApplyNo='A0003'";
        readonly Site _site = new Site(1);

        public ModifyPageTests()
        {
            // Deleting first clears any rows left from an interrupted run, so the seed insert does
            // not clash.
            Site.Sql("delete" + Where + ";insert into tsbReceipt (tsbYear, tsbApplyNo, tsbApplySeq, tsbDecideNo, tsbDecideSeq, tsbPrePayYear, tsbPrePayNo, tsbPayYear, tsbPayNo, tsbReceiveSeq, tsbKind, tsbReceiveDate, tsbReceiveMoney, tsbMemo)"
                + " values (115, 'A0003', 1, 'D0003', 1, 115, 'PP0003', 0, '', 1, '1', '2026-01-02', 100, '舊一'), (115, 'A0003', 1, 'D0003', 1, 115, 'PP0003', 0, '', 2, '1', '2026-01-03', 200, '舊二')");
        }

        public void Dispose()
        {
            Site.Sql("delete" + Where);
        }

        void Open()
        {
            _site.Get(_site.RowLink("A0003"));
        }

        string Lines()
        {
            // Reads each detail row as sequence, date, amount and reason joined by spaces, with
            // rows joined by semicolons, e.g. "2 115/01/03 200 舊二".
            return string.Join(";", System.Text.RegularExpressions.Regex.Matches(_site.Page, "return false;\">(\\d+)</a></td><td>([^<]*)</td><td>([^<]*)</td><td>([^<]*)</td>")
                .Cast<System.Text.RegularExpressions.Match>().Select(m => m.Groups[1] + " " + m.Groups[2] + " " + m.Groups[3] + " " + m.Groups[4]));
        }

        string Operate(string operation, string no, string money, string date, string memo)
        {
            _site.Post("hdfOperation", operation, "hdfNo", no, "txttsbReceiveMoney", money, "txttsbReceiveDate", date, "txttsbMemo", memo, "btnOperation", "");
            // Returns the first alert, or null when the operation raised none.
            return _site.Alerts.FirstOrDefault();
        }

        [Fact]
        public void EntryNeedsMenuRight()
        {
            Site denied = new Site(3);
            denied.Get(_site.RowLink("A0003"));
            Assert.Contains("您沒有權限進入此單元。", denied.Alerts);
            Assert.DoesNotContain("panView", denied.Page);
        }

        [Fact]
        public void LoadShowsRowBalanceAndLines()
        {
            Open();
            Assert.Equal("受款人3", _site.Fields()["txttsbPayeeName"]);
            Assert.Equal("30,000", _site.Fields()["txtBalanceMoney"]);
            // Lines come newest first, and the offered sequence is 3, one past the highest stored.
            Assert.Equal("2 115/01/03 200 舊二;1 115/01/02 100 舊一", Lines());
            Assert.Equal("3", _site.Fields()["txttsbReceiveSeq"]);
            Assert.Equal(DateTime.Now.ToTaiwanCalendar("yyyy/MM/dd"), _site.Fields()["txttsbReceiveDate"]);
            Assert.Equal("0", _site.Fields()["txttsbReceiveMoney"]);

            // Opening a kind-2 record through the list checks the balance for the other kind.
            _site.Get(Site.List);
            _site.Post("ddltsbKind", "2", "btnPage", "查詢");
            _site.Get(_site.RowLink("A0001"));
            Assert.Equal("50,000", _site.Fields()["txtBalanceMoney"]);
        }

        [Fact]
        public void AddLine()
        {
            Open();
            Assert.Null(Operate("insert", "", "1,234", "115/12/01", "新增"));
            Assert.Contains("upCallBack('1')", _site.Page);
            // The new line takes sequence 3, and its amount is shown again with a thousands
            // separator.
            Assert.StartsWith("3 115/12/01 1,234 新增;2 ", Lines());
        }

        [Fact]
        public void ChangeOldLine()
        {
            Open();
            Assert.Null(Operate("modify", "1", "150", "115/01/05", "改"));
            Assert.EndsWith(";1 115/01/05 150 改", Lines());
            _site.Post("btnSave", "儲存");
            // Saving stores the new amount, reason and Gregorian date, and sets the modify user.
            Assert.Equal("150.00 改 2026-01-05 test1", Site.Sql("select tsbReceiveMoney || ' ' || tsbMemo || ' ' || tsbReceiveDate || ' ' || tsbModifyUser" + Where + " and tsbReceiveSeq=1"));
        }

        [Fact]
        public void RemoveOldLine()
        {
            Open();
            // The line disappears at once, but the table changes only on save.
            Assert.Null(Operate("delete", "2", "", "", ""));
            Assert.Equal("1 115/01/02 100 舊一", Lines());
            _site.Post("btnSave", "儲存");
            Assert.Equal("1", Site.Sql("select string_agg(tsbReceiveSeq::text, ',')" + Where));
        }

        [Fact]
        public void SaveWritesNewLinesAndRefreshesList()
        {
            Open();
            Operate("insert", "", "50", "115/12/01", "新一");
            Operate("insert", "", "60", "115/12/02", "新二");
            _site.Post("btnSave", "儲存");
            Assert.Contains("資料儲存成功！", _site.Alerts);
            // The success script clicks btnPage in the opener to refresh the list, then closes
            // this window.
            Assert.Contains("window.opener.document.getElementById('btnPage').click();window.close();", _site.Page);
            // The new rows get sequences 3 and 4 after the existing 2, and the total is 100 + 200
            // + 50 + 60 = 410.
            Assert.Equal("3,4 410.00", Site.Sql("select string_agg(tsbReceiveSeq::text, ',' order by tsbReceiveSeq) filter (where tsbReceiveSeq > 2) || ' ' || sum(tsbReceiveMoney)" + Where));
        }

        [Fact]
        public void DeleteAll()
        {
            Open();
            _site.Post("btnDelete", "全部刪除");
            Assert.Contains("資料刪除成功！", _site.Alerts);
            // Compared as long because count(*) returns bigint.
            Assert.Equal(0L, Site.Sql("select count(*)" + Where));
        }

        [Fact]
        public void LineAndSaveRefusalsChangeNothing()
        {
            Open();
            Assert.Equal("請輸入繳回金額！", Operate("insert", "", "", "115/12/01", "x"));
            Assert.Equal("繳回金額須大於0！", Operate("insert", "", "0", "115/12/01", "x"));
            Assert.Equal("繳回金額須大於0！", Operate("insert", "", "-10", "115/12/01", "x"));
            Assert.Equal("請輸入正確的日期！", Operate("insert", "", "10", "115/02/30", "x"));
            Assert.Equal("請輸入事由！", Operate("insert", "", "10", "115/12/01", " "));
            Assert.Equal("繳回總金額(30001)不得大於可繳回餘額(30000)！", Operate("insert", "", "29,701", "115/12/01", "x"));
            Assert.Equal("繳回總金額(30001)不得大於可繳回餘額(30000)！", Operate("modify", "2", "29901", "115/12/01", "x"));
            // upCallBack gets '0' after a refusal, where AddLine shows '1' after a success.
            Assert.Contains("upCallBack('0')", _site.Page);
            Assert.Equal("2 115/01/03 200 舊二;1 115/01/02 100 舊一", Lines());
            _site.Post("btnSave", "儲存");
            // After the refusals, the stored total is still 100 + 200 = 300.
            Assert.Equal("300.00", Site.Sql("select sum(tsbReceiveMoney)::text" + Where));

            _site.Get(Site.List);
            // A record opened with no lines (A0004 here) is refused on save.
            _site.Get(_site.RowLink("A0004"));
            _site.Post("btnSave", "儲存");
            Assert.Contains("請至少登打一筆繳回資料才可儲存！", _site.Alerts);
        }
    }
}
