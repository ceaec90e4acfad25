<%@ Page Language="C#" %>
<%-- 登入替代頁(stand-in)：代替上層系統的登入，將查詢字串的使用者資料放入Session後轉至ReturnUrl；是否可進入作業仍由sysMenuBaseDAO.checkMenu決定 --%>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        foreach (string key in new[] { "UserSysNo", "UserName", "UnitNo", "DefYear" })
            Session["default_" + key] = Request.QueryString[key];
        Response.Redirect(Request.QueryString["ReturnUrl"] ?? "~/");
    }
</script>
