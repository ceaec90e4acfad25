namespace tsbReceiptT.Web.FrmtsbReceiptT_tsbReceipt {
    
    
    public partial class Default {
        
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
        /// pnlSearch control.
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要修改，請將欄位宣告從 Designer 檔案中移到片語檔案中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel pnlSearch;
        
        /// <summary>
        /// txttsbApplyWordNum control.
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要修改，請將欄位宣告從 Designer 檔案中移到片語檔案中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txttsbApplyWordNum;
        
        /// <summary>
        /// ddltsbWorkUnitNo control.
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要修改，請將欄位宣告從 Designer 檔案中移到片語檔案中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.DropDownList ddltsbWorkUnitNo;
        
        /// <summary>
        /// txttsbWorkUserNo control.
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要修改，請將欄位宣告從 Designer 檔案中移到片語檔案中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txttsbWorkUserNo;
        
        /// <summary>
        /// ddltsbKind control.
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要修改，請將欄位宣告從 Designer 檔案中移到片語檔案中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.DropDownList ddltsbKind;
        
        /// <summary>
        /// ddltsbPlanCode control.
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要修改，請將欄位宣告從 Designer 檔案中移到片語檔案中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.DropDownList ddltsbPlanCode;
        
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
        /// btnSearchClear control.
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要修改，請將欄位宣告從 Designer 檔案中移到片語檔案中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button btnSearchClear;
        
        /// <summary>
        /// hdfMenuID control.
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要修改，請將欄位宣告從 Designer 檔案中移到片語檔案中。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdfMenuID;
        
        /// <summary>
        /// GridView1 control.
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要修改，請將欄位宣告從 Designer 檔案中移到片語檔案中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.GridView GridView1;
        
        /// <summary>
        /// hdfPageIndex control.
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要修改，請將欄位宣告從 Designer 檔案中移到片語檔案中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.HiddenField hdfPageIndex;
        
        /// <summary>
        /// hdfPageSize control.
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要修改，請將欄位宣告從 Designer 檔案中移到片語檔案中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.HiddenField hdfPageSize;
        
        /// <summary>
        /// hdfItemsCount control.
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要修改，請將欄位宣告從 Designer 檔案中移到片語檔案中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.HiddenField hdfItemsCount;
        
        /// <summary>
        /// hdfSelectedIndex control.
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要修改，請將欄位宣告從 Designer 檔案中移到片語檔案中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.HiddenField hdfSelectedIndex;
        
        /// <summary>
        /// btnPage control.
        /// </summary>
        /// <remarks>
        /// 自動產生的欄位。
        /// 若要修改，請將欄位宣告從 Designer 檔案中移到片語檔案中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button btnPage;
    }
}
