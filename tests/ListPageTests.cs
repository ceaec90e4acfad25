/*
 * End-to-end tests of the list page, run through a Site object that opens the page, posts form
 * fields and exposes the page text, alerts and field values. They check that Site(3) gets a
 * refusal alert instead of the grid and that the first load fills the drop-downs and shows ten of
 * twelve rows. They also check that search and paging change the count and the columns, that
 * clearing restores defaults, and that a row link opens the edit page.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace tsbReceiptT.Tests
{
    /// <summary>
    /// 列表頁的作業
    /// </summary>
    public class ListPageTests
    {
        static int Rows(string page)
        {
            // Counts grid rows by their edit links, one per row.
            return Regex.Matches(page, "FormStatus=Edit").Count;
        }

        [Fact]
        public void EntryNeedsMenuRight()
        {
            Assert.Contains("id=\"GridView1\"", new Site(1).Page);
            Site denied = new Site(3);
            Assert.Contains("您沒有權限進入此單元。", denied.Alerts);
            Assert.DoesNotContain("GridView1", denied.Page);
        }

        [Fact]
        public void FirstLoadFillsListsAndFirstPage()
        {
            Site site = new Site(1);
            Assert.Contains("<option value=\"P02\">P02 社區照顧計畫</option>", site.Page);
            Assert.Matches("<select name=\"ddltsbWorkUnitNo\" id=\"ddltsbWorkUnitNo\">\\s*<option selected=\"selected\" value=\"\">.............</option>", site.Page);
            Assert.Equal("10", site.Fields()["hdfPageSize"]);
            Assert.Equal("12", site.Fields()["hdfItemsCount"]);
            Assert.Equal(10, Rows(site.Page));
            // Site(2) gets the unit drop-down disabled, unlike Site(1).
            Assert.Contains("disabled=\"disabled\" id=\"ddltsbWorkUnitNo\"", new Site(2).Page);
        }

        [Fact]
        public void SearchAndPaging()
        {
            Site site = new Site(1);
            // Page index 1 with a page size of 10 leaves the last two of twelve rows.
            site.Post("hdfPageIndex", "1", "btnPage", "查詢");
            Assert.Equal(2, Rows(site.Page));
            Assert.Contains(">PP0011<", site.Page);
            Assert.Equal("12", site.Fields()["hdfItemsCount"]);
            Assert.Contains("upCallBack();", site.Page);

            // Kind 2 changes both the count and the column headers, so the grid's columns follow
            // the kind.
            site.Post("hdfPageIndex", "0", "ddltsbKind", "2", "btnPage", "查詢");
            Assert.Equal("1", site.Fields()["hdfItemsCount"]);
            Assert.Contains("撥付編號", site.Page);
            Assert.DoesNotContain("預撥編號", site.Page);

            // Payee name is matched as a substring in the list query, and "人1" finds four rows.
            site.Post("ddltsbKind", "1", "txttsbPayeeName", "人1", "btnPage", "查詢");
            Assert.Equal("4", site.Fields()["hdfItemsCount"]);
            Assert.Contains("預撥餘額", site.Page);
            Assert.DoesNotContain("撥付金額", site.Page);
        }

        [Fact]
        public void ClearPutsSearchBack()
        {
            // Clearing empties the text and resets the kind, and for this site the unit returns to
            // B02 instead of the blank option.
            Site site = new Site(2, "B02");
            site.Post("txttsbPayeeName", "x", "ddltsbKind", "2", "btnSearchClear", "清除");
            Assert.Equal("", site.Fields()["txttsbPayeeName"]);
            Assert.Equal("1", site.Fields()["ddltsbKind"]);
            Assert.Contains("<option selected=\"selected\" value=\"B02\">", site.Page);
        }

        [Fact]
        public void RowOpensEditPage()
        {
            Site site = new Site(1);
            string link = site.RowLink("A0002");
            // The link carries the kind, the Edit status and a Keys value, and the page opens it
            // in a new window.
            Assert.Contains("MenuID=TSB01&tsbKind=1&FormStatus=Edit&Keys=", link);
            Assert.Contains("window.open(this.href, '_blank')", site.Page);
            site.Get(link);
            Assert.Equal("A0002", site.Fields()["txttsbApplyNo"]);
        }
    }
}
