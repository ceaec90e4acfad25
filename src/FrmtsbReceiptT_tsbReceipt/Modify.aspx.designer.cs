namespace tsbReceiptT.Web.FrmtsbReceiptT_tsbReceipt {
    
    
    public partial class Modify {
        
        /// <summary>
        /// form1 control.
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要修改，請將欄位宣告從 Designer 檔案中移到片語檔案中。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        
        /// <summary>
        /// ScriptManager1 control.
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要修改，請將欄位宣告從 Designer 檔案中移到片語檔案中。
        /// </remarks>
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        
        /// <summary>
        /// panView control.
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要修改，請將欄位宣告從 Designer 檔案中移到片語檔案中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel panView;
        
        /// <summary>
        /// txttsbApplyNo control.
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要修改，請將欄位宣告從 Designer 檔案中移到片語檔案中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txttsbApplyNo;
        
        /// <summary>
        /// txttsbApplyWordNum control.
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要修改，請將欄位宣告從 Designer 檔案中移到片語檔案中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txttsbApplyWordNum;
        
        /// <summary>
        /// labtsbFeeName control.
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要修改，請將欄位宣告從 Designer 檔案中移到片語檔案中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label labtsbFeeName;
        
        /// <summary>
        /// txtBalanceMoney control.
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要修改，請將欄位宣告從 Designer 檔案中移到片語檔案中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtBalanceMoney;
        
        /// <summary>
        /// txtplnPlanName control.
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要修改，請將欄位宣告從 Designer 檔案中移到片語檔案中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtplnPlanName;
        
        /// <summary>
        /// txtoulOutlayName control.
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要修改，請將欄位宣告從 Designer 檔案中移到片語檔案中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtoulOutlayName;
        
        /// <summary>
        /// txttsbTrustSubsidyName control.
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要修改，請將欄位宣告從 Designer 檔案中移到片語檔案中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txttsbTrustSubsidyName;
        
        /// <summary>
        /// txttsbPayeeName control.
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要修改，請將欄位宣告從 Designer 檔案中移到片語檔案中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txttsbPayeeName;
        
        /// <summary>
        /// editDiv control.
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要修改，請將欄位宣告從 Designer 檔案中移到片語檔案中。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl editDiv;
        
        /// <summary>
        /// txttsbReceiveMoney control.
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要修改，請將欄位宣告從 Designer 檔案中移到片語檔案中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txttsbReceiveMoney;
        
        /// <summary>
        /// txttsbReceiveSeq control.
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要修改，請將欄位宣告從 Designer 檔案中移到片語檔案中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txttsbReceiveSeq;
        
        /// <summary>
        /// hdfNo control.
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要修改，請將欄位宣告從 Designer 檔案中移到片語檔案中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.HiddenField hdfNo;
        
        /// <summary>
        /// txttsbReceiveDate control.
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要修改，請將欄位宣告從 Designer 檔案中移到片語檔案中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txttsbReceiveDate;
        
        /// <summary>
        /// txttsbDecideSeq control.
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要修改，請將欄位宣告從 Designer 檔案中移到片語檔案中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txttsbDecideSeq;
        
        /// <summary>
        /// txttsbMemo control.
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要修改，請將欄位宣告從 Designer 檔案中移到片語檔案中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txttsbMemo;
        
        /// <summary>
        /// txttsbGroupNo control.
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要修改，請將欄位宣告從 Designer 檔案中移到片語檔案中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txttsbGroupNo;
        
        /// <summary>
        /// txttsbPayBackNo control.
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要修改，請將欄位宣告從 Designer 檔案中移到片語檔案中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txttsbPayBackNo;
        
        /// <summary>
        /// hdfOperation control.
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要修改，請將欄位宣告從 Designer 檔案中移到片語檔案中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.HiddenField hdfOperation;
        
        /// <summary>
        /// GridView1 control.
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要修改，請將欄位宣告從 Designer 檔案中移到片語檔案中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.GridView GridView1;
        
        /// <summary>
        /// divPagination control.
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要修改，請將欄位宣告從 Designer 檔案中移到片語檔案中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel divPagination;
        
        /// <summary>
        /// btnOperation control.
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要修改，請將欄位宣告從 Designer 檔案中移到片語檔案中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button btnOperation;
        
        /// <summary>
        /// Panel1 control.
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要修改，請將欄位宣告從 Designer 檔案中移到片語檔案中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel Panel1;
        
        /// <summary>
        /// btnDelete control.
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要修改，請將欄位宣告從 Designer 檔案中移到片語檔案中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button btnDelete;
        
        /// <summary>
        /// btnSave control.
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要修改，請將欄位宣告從 Designer 檔案中移到片語檔案中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button btnSave;
    }
}
