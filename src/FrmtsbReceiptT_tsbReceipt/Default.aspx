<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="tsbReceiptT.Web.FrmtsbReceiptT_tsbReceipt.Default" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <script type="text/javascript">
        // 依總筆數與每頁筆數畫出分頁，點選時設定頁碼並重新查詢
        function upCallBack() {
            var index = document.getElementById('hdfPageIndex');
            var pages = Math.ceil(document.getElementById('hdfItemsCount').value / document.getElementById('hdfPageSize').value) || 0;
            var html = '共 ' + document.getElementById('hdfItemsCount').value + ' 筆 ';
            for (var i = 0; i < pages; i++)
                html += i == index.value ? ' <b>' + (i + 1) + '</b>'
                    : ' <a href="#" onclick="document.getElementById(\'hdfPageIndex\').value = ' + i + '; document.getElementById(\'btnPage\').click(); return false;">' + (i + 1) + '</a>';
            document.getElementById('pager').innerHTML = html;
        }
    </script>
    <title>繳回作業</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:Panel ID="pnlSearch" runat="server">
            申請文號 <asp:TextBox ID="txttsbApplyWordNum" runat="server" />
            單位 <asp:DropDownList ID="ddltsbWorkUnitNo" runat="server" DataTextField="DepartName" DataValueField="DepartNo" />
            承辦人 <asp:TextBox ID="txttsbWorkUserNo" runat="server" />
            類別 <asp:DropDownList ID="ddltsbKind" runat="server">
                <asp:ListItem Value="1" Text="預撥" />
                <asp:ListItem Value="2" Text="撥付" />
                <asp:ListItem Value="3" Text="撥付(統籌)" />
            </asp:DropDownList>
            計畫 <asp:DropDownList ID="ddltsbPlanCode" runat="server" />
            受託補助 <asp:TextBox ID="txttsbTrustSubsidyName" runat="server" />
            受款人 <asp:TextBox ID="txttsbPayeeName" runat="server" />
            <asp:Button ID="btnPage" runat="server" Text="查詢" OnClick="btnPage_Click" OnClientClick="if (event.isTrusted) document.getElementById('hdfPageIndex').value = '0';" />
            <asp:Button ID="btnSearchClear" runat="server" Text="清除" OnClick="btnSearchClear_Click" />
        </asp:Panel>
        <input type="hidden" id="hdfMenuID" runat="server" />
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" EmptyDataText="查無資料">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate>
                        <a href='<%# "Modify.aspx?MenuID=" + HttpUtility.UrlEncode(hdfMenuID.Value) + "&tsbKind=" + Eval("tsbKind") + "&FormStatus=Edit&Keys=" + HttpUtility.UrlEncode(Newtonsoft.Json.JsonConvert.SerializeObject(Container.DataItem)) %>'
                            onclick="window.open(this.href, '_blank'); return false;">繳回</a>
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="tsbYear" HeaderText="年度" />
                <asp:BoundField DataField="tsbApplyWordNum" HeaderText="申請文號" />
                <asp:BoundField DataField="tsbPrePayNo" HeaderText="預撥編號" />
                <asp:BoundField DataField="tsbPayNo" HeaderText="撥付編號" />
                <asp:BoundField DataField="plnPlanName" HeaderText="計畫" />
                <asp:BoundField DataField="tsbTrustSubsidyName" HeaderText="受託補助" />
                <asp:BoundField DataField="tsbPayeeName" HeaderText="受款人" />
                <asp:BoundField DataField="DepartName" HeaderText="單位" />
                <asp:BoundField DataField="PrePayBalance" HeaderText="預撥餘額" DataFormatString="{0:#,0.##}" />
                <asp:BoundField DataField="PayMoney" HeaderText="撥付金額" DataFormatString="{0:#,0.##}" />
                <asp:BoundField DataField="ReceiveSum" HeaderText="已繳回" DataFormatString="{0:#,0.##}" />
            </Columns>
        </asp:GridView>
        <div id="pager"></div>
        <asp:HiddenField ID="hdfPageIndex" runat="server" />
        <asp:HiddenField ID="hdfPageSize" runat="server" />
        <asp:HiddenField ID="hdfItemsCount" runat="server" />
        <asp:HiddenField ID="hdfSelectedIndex" runat="server" />
    </form>
    <script type="text/javascript">upCallBack();</script>
</body>
</html>
