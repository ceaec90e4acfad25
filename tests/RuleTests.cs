/*
 * Checks date, money, grid-search and receipt-line rules by calling the DAO and conversion helpers
 * directly, so every expected count depends on the rows in the database those DAOs read. Count
 * starts each grid search from year 115 and kind 1 and replaces a single key, so each assertion
 * measures one filter against that base.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MyLibrary.Plugin;
using ShareTable.DAO;
using ToolsFun;
using Xunit;

namespace tsbReceiptT.Tests
{
    /// <summary>
    /// 作業所依的規則：民國日期、金額、列表查詢條件與分頁、繳回明細順序與序號
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void RocDatesRoundTripAndInvalidOnesAreRefused()
        {
            // The ROC year is the Gregorian year minus 1911, so 2026 becomes 115; converting back
            // must return the same date.
            Assert.Equal("115/12/13", new DateTime(2026, 12, 13).ToTaiwanCalendar("yyyy/MM/dd"));
            Assert.Equal(new DateTime(2026, 12, 13), DBConvert.ToDate(DBConvert.ToRocDate(new DateTime(2026, 12, 13), "yyyy/MM/dd")));
            Assert.True("115/02/28".IsValidDateTime());
            // February has no 30th day, so a well-formed but nonexistent date is refused, as are
            // empty and non-date text.
            Assert.False("115/02/30".IsValidDateTime());
            Assert.False("".IsValidDateTime());
            Assert.False("abc".IsValidDateTime());
        }

        [Fact]
        public void MoneyTextRoundTrips()
        {
            Assert.Equal("1,234", DBConvert.ToMoney(1234m));
            // Money text goes back through ToDecimal with 0 as the fallback, so the expected
            // 1234.5 shows the formatting kept the fraction.
            Assert.Equal(1234.5m, DBConvert.ToDecimal(DBConvert.ToMoney("1234.5"), 0));
            // Unparsable text yields the supplied default, 7, rather than throwing.
            Assert.Equal(7m, DBConvert.ToDecimal("x", 7m));
        }

        /// <summary>
        /// Always asks for page 0 of 10 rows and returns the out total, not the page size, so
        /// totals above 10 can still be checked.
        /// </summary>
        static int Count(string key, string value)
        {
            Dictionary<string, string> search = new Dictionary<string, string> { { "tsbYear", "115" }, { "tsbKind", "1" } };
            search[key] = value;
            int count;
            using (tsbReceipt_SelectDAO dao = new tsbReceipt_SelectDAO())
                dao.GetGridList(search, 0, 10, out count);
            return count;
        }

        [Fact]
        public void GridListFiltersByEachFieldAndPages()
        {
            // An empty value gives 12, the same total as the kind-only search below, so a blank
            // field does not narrow the list.
            Assert.Equal(12, Count("tsbPayeeName", ""));
            Assert.Equal(0, Count("tsbYear", "114"));
            Assert.Equal(1, Count("tsbKind", "3"));
            Assert.Equal(6, Count("tsbWorkUnitNo", "A01"));
            Assert.Equal(4, Count("tsbWorkUserNo", "U1"));
            Assert.Equal(6, Count("tsbPlanCode", "P02"));
            Assert.Equal(1, Count("tsbApplyWordNum", "1150012"));
            Assert.Equal(4, Count("tsbTrustSubsidyName", "單位1"));

            int count;
            using (tsbReceipt_SelectDAO dao = new tsbReceipt_SelectDAO())
                Assert.Equal(new[] { "A0011", "A0012" }, dao.GetGridList(new Dictionary<string, string> { { "tsbKind", "1" } }, 1, 10, out count).Select(m => m.tsbApplyNo));
            Assert.Equal(12, count);
        }

        [Fact]
        public void ReceiptLinesNewestFirstAndMaxSeqZeroWithoutLines()
        {
            using (tsbReceiptDAO dao = new tsbReceiptDAO())
            {
                // With the last argument "1", the lines come back with sequence 2 before 1; with
                // "2" this receipt has none.
                Assert.Equal(new short[] { 2, 1 }, dao.getList(115, "A0001", 1, "D0001", 1, 115, "PP0001", 0, "", "1").Select(m => m.tsbReceiveSeq));
                Assert.Empty(dao.getList(115, "A0001", 1, "D0001", 1, 115, "PP0001", 0, "", "2"));
                // With no lines to count, the maximum sequence is 0 rather than null.
                Assert.Equal(0, dao.GetMaxSeq(115, "A0004", 1, "D0004", 1, 115, "PP0004", 0, ""));
            }
        }
    }
}
