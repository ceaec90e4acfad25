<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Modify.aspx.cs" Inherits="tsbReceiptT.Web.FrmtsbReceiptT_tsbReceipt.Modify" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <script type="text/javascript">
        var lineFields = ['txttsbReceiveDate', 'txttsbReceiveMoney', 'txttsbMemo', 'txttsbGroupNo', 'txttsbPayBackNo'];
        // 點選明細：帶入編輯欄位
        function selectLine(a) {
            var cells = a.parentNode.parentNode.cells;
            document.getElementById('hdfNo').value = a.innerText.trim();
            for (var i = 0; i < lineFields.length; i++)
                document.getElementById(lineFields[i]).value = cells[i + 1].innerText.trim();
        }
        function doOperation(op) {
            document.getElementById('hdfOperation').value = op;
            document.getElementById('btnOperation').click();
        }
        // 操作完成(js為1)時清空編輯欄位，日期保留
        function upCallBack(js) {
            if (js != '1') return;
            document.getElementById('hdfNo').value = '';
            for (var i = 1; i < lineFields.length; i++)
                document.getElementById(lineFields[i]).value = '';
        }
    </script>
    <title>繳回作業-編輯</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:Panel ID="panView" runat="server">
            申請編號 <asp:TextBox ID="txttsbApplyNo" runat="server" ReadOnly="true" />
            申請文號 <asp:TextBox ID="txttsbApplyWordNum" runat="server" />
            費用 <asp:Label ID="labtsbFeeName" runat="server" />
            可繳回餘額 <asp:TextBox ID="txtBalanceMoney" runat="server" /><br />
            計畫 <asp:TextBox ID="txtplnPlanName" runat="server" />
            經費 <asp:TextBox ID="txtoulOutlayName" runat="server" />
            受託補助 <asp:TextBox ID="txttsbTrustSubsidyName" runat="server" />
            受款人 <asp:TextBox ID="txttsbPayeeName" runat="server" />
        </asp:Panel>
        <div id="editDiv" runat="server">
            繳回金額 <asp:TextBox ID="txttsbReceiveMoney" runat="server" />
            序號 <asp:TextBox ID="txttsbReceiveSeq" runat="server" ReadOnly="true" />
            <asp:HiddenField ID="hdfNo" runat="server" />
            繳回日期 <asp:TextBox ID="txttsbReceiveDate" runat="server" />
            <asp:TextBox ID="txttsbDecideSeq" runat="server" Visible="false" /><br />
            事由 <asp:TextBox ID="txttsbMemo" runat="server" />
            組別 <asp:TextBox ID="txttsbGroupNo" runat="server" />
            繳回編號 <asp:TextBox ID="txttsbPayBackNo" runat="server" />
            <asp:HiddenField ID="hdfOperation" runat="server" />
            <input type="button" value="新增" onclick="doOperation('insert');" />
            <input type="button" value="修改" onclick="doOperation('modify');" />
            <input type="button" value="移除" onclick="doOperation('delete');" />
        </div>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" EmptyDataText="尚無繳回資料">
            <Columns>
                <asp:TemplateField HeaderText="項次">
                    <ItemTemplate><a href="#" onclick="selectLine(this); return false;"><%# Eval("No") %></a></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="tsbReceiveDate" HeaderText="繳回日期" />
                <asp:BoundField DataField="tsbReceiveMoney" HeaderText="繳回金額" />
                <asp:BoundField DataField="tsbMemo" HeaderText="事由" />
                <asp:BoundField DataField="tsbGroupNo" HeaderText="組別" />
                <asp:BoundField DataField="tsbPayBackNo" HeaderText="繳回編號" />
            </Columns>
        </asp:GridView>
        <asp:Panel ID="divPagination" runat="server" />
        <asp:Button ID="btnOperation" runat="server" OnClick="btnOperation_Click" style="display: none" />
        <asp:Panel ID="Panel1" runat="server">
            <asp:Button ID="btnDelete" runat="server" Text="全部刪除" OnClick="btnDel_Click" OnClientClick="return confirm('確定刪除全部繳回資料？');" />
            <asp:Button ID="btnSave" runat="server" Text="儲存" OnClick="btnSave_Click" />
        </asp:Panel>
    </form>
</body>
</html>
