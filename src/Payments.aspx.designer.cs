namespace LorvaFen {
    
    
    public partial class Payments {
        
        /// <summary>
        /// ToolkitScriptManager1 control.
        /// </summary>
        protected global::AjaxControlToolkit.ToolkitScriptManager ToolkitScriptManager1;
        
        /// <summary>
        /// btnHiddenDtl1 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.HiddenField btnHiddenDtl1;
        
        /// <summary>
        /// ModalPopupExtender1 control.
        /// </summary>
        protected global::AjaxControlToolkit.ModalPopupExtender ModalPopupExtender1;
        
        /// <summary>
        /// Panel2 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Panel Panel2;
        
        /// <summary>
        /// lblError1 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblError1;
        
        /// <summary>
        /// btnSearch control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button btnSearch;
        
        /// <summary>
        /// txtInwardsIdSrch control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtInwardsIdSrch;
        
        /// <summary>
        /// TextBoxWatermarkExtender1 control.
        /// </summary>
        protected global::AjaxControlToolkit.TextBoxWatermarkExtender TextBoxWatermarkExtender1;
        
        /// <summary>
        /// btnReset control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button btnReset;
        
        /// <summary>
        /// btnSupplier control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button btnSupplier;
        
        /// <summary>
        /// dpdSupplierNameSelection control.
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList dpdSupplierNameSelection;
        
        /// <summary>
        /// txtSupplierNameSrch control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtSupplierNameSrch;
        
        /// <summary>
        /// TextBoxWatermarkExtender3 control.
        /// </summary>
        protected global::AjaxControlToolkit.TextBoxWatermarkExtender TextBoxWatermarkExtender3;
        
        /// <summary>
        /// Date control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button Date;
        
        /// <summary>
        /// txtSupplierDateSrch control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtSupplierDateSrch;
        
        /// <summary>
        /// TextBoxWatermarkExtender4 control.
        /// </summary>
        protected global::AjaxControlToolkit.TextBoxWatermarkExtender TextBoxWatermarkExtender4;
        
        /// <summary>
        /// CalendarExtender1 control.
        /// </summary>
        protected global::AjaxControlToolkit.CalendarExtender CalendarExtender1;
        
        /// <summary>
        /// UpdatePanel16 control.
        /// </summary>
        protected global::System.Web.UI.UpdatePanel UpdatePanel16;
        
        /// <summary>
        /// TextBoxWatermarkExtender2 control.
        /// </summary>
        protected global::AjaxControlToolkit.TextBoxWatermarkExtender TextBoxWatermarkExtender2;
        
        /// <summary>
        /// UpdatePanel5 control.
        /// </summary>
        protected global::System.Web.UI.UpdatePanel UpdatePanel5;
        
        /// <summary>
        /// lbAddRec control.
        /// </summary>
        protected global::System.Web.UI.WebControls.LinkButton lbAddRec;
        
        /// <summary>
        /// UpdatePanel3 control.
        /// </summary>
        protected global::System.Web.UI.UpdatePanel UpdatePanel3;
        
        /// <summary>
        /// GV control.
        /// </summary>
        protected global::System.Web.UI.WebControls.GridView GV;
        
        /// <summary>
        /// UpdatePanel7 control.
        /// </summary>
        protected global::System.Web.UI.UpdatePanel UpdatePanel7;
        
        /// <summary>
        /// dpdGTP control.
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList dpdGTP;
        
        /// <summary>
        /// dpdRC control.
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList dpdRC;
        
        /// <summary>
        /// Panel1 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Panel Panel1;
        
        /// <summary>
        /// UpdatePanel4 control.
        /// </summary>
        protected global::System.Web.UI.UpdatePanel UpdatePanel4;
        
        /// <summary>
        /// UpdatePanel6 control.
        /// </summary>
        protected global::System.Web.UI.UpdatePanel UpdatePanel6;
        
        /// <summary>
        /// lblError control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblError;
        
        /// <summary>
        /// VS1 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.ValidationSummary VS1;
        
        /// <summary>
        /// lblRecord control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblRecord;
        
        /// <summary>
        /// btnClose control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button btnClose;
        
        /// <summary>
        /// UpdatePanel14 control.
        /// </summary>
        protected global::System.Web.UI.UpdatePanel UpdatePanel14;
        
        /// <summary>
        /// dpdSupplierName control.
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList dpdSupplierName;
        
        /// <summary>
        /// txtInwardsId control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtInwardsId;
        
        /// <summary>
        /// UpdatePanel8 control.
        /// </summary>
        protected global::System.Web.UI.UpdatePanel UpdatePanel8;
        
        /// <summary>
        /// lblSupplierID control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblSupplierID;
        
        /// <summary>
        /// lblMsg control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblMsg;
        
        /// <summary>
        /// UpdatePanel2 control.
        /// </summary>
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        
        /// <summary>
        /// txtDate control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtDate;
        
        /// <summary>
        /// txtDate_CalendarExtender control.
        /// </summary>
        protected global::AjaxControlToolkit.CalendarExtender txtDate_CalendarExtender;
        
        /// <summary>
        /// UpdatePanel9 control.
        /// </summary>
        protected global::System.Web.UI.UpdatePanel UpdatePanel9;
        
        /// <summary>
        /// dpdPaymentMode control.
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList dpdPaymentMode;
        
        /// <summary>
        /// UpdatePanel10 control.
        /// </summary>
        protected global::System.Web.UI.UpdatePanel UpdatePanel10;
        
        /// <summary>
        /// txtAmount control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtAmount;
        
        /// <summary>
        /// UpdatePanel11 control.
        /// </summary>
        protected global::System.Web.UI.UpdatePanel UpdatePanel11;
        
        /// <summary>
        /// txtBankName control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtBankName;
        
        /// <summary>
        /// UpdatePanel13 control.
        /// </summary>
        protected global::System.Web.UI.UpdatePanel UpdatePanel13;
        
        /// <summary>
        /// txtAmountGiven control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtAmountGiven;
        
        /// <summary>
        /// UpdatePanel23 control.
        /// </summary>
        protected global::System.Web.UI.UpdatePanel UpdatePanel23;
        
        /// <summary>
        /// txtBranchName control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtBranchName;
        
        /// <summary>
        /// UpdatePanel15 control.
        /// </summary>
        protected global::System.Web.UI.UpdatePanel UpdatePanel15;
        
        /// <summary>
        /// txtBalanceAmount control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtBalanceAmount;
        
        /// <summary>
        /// UpdatePanel22 control.
        /// </summary>
        protected global::System.Web.UI.UpdatePanel UpdatePanel22;
        
        /// <summary>
        /// txtChequeNo control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtChequeNo;
        
        /// <summary>
        /// txtTotalAmountReceived control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtTotalAmountReceived;
        
        /// <summary>
        /// UpdatePanelClose control.
        /// </summary>
        protected global::System.Web.UI.UpdatePanel UpdatePanelClose;
        
        /// <summary>
        /// txtChequeDate control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtChequeDate;
        
        /// <summary>
        /// txtChequeDate_CalendarExtender control.
        /// </summary>
        protected global::AjaxControlToolkit.CalendarExtender txtChequeDate_CalendarExtender;
        
        /// <summary>
        /// UpdatePanel12 control.
        /// </summary>
        protected global::System.Web.UI.UpdatePanel UpdatePanel12;
        
        /// <summary>
        /// txtChequeAmount control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtChequeAmount;
        
        /// <summary>
        /// lblflg control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblflg;
        
        /// <summary>
        /// lblPaymentId control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblPaymentId;
        
        /// <summary>
        /// lblSupplierNameOld control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblSupplierNameOld;
        
        /// <summary>
        /// lblBranchId control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblBranchId;
        
        /// <summary>
        /// UpdatePanel1 control.
        /// </summary>
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        
        /// <summary>
        /// btnSave control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button btnSave;
        
        /// <summary>
        /// btnCancel control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button btnCancel;
        
        /// <summary>
        /// UpdatePanel21 control.
        /// </summary>
        protected global::System.Web.UI.UpdatePanel UpdatePanel21;
        
        /// <summary>
        /// lnkMsg control.
        /// </summary>
        protected global::System.Web.UI.WebControls.LinkButton lnkMsg;
        
        /// <summary>
        /// ModalPopupExtenderMsg control.
        /// </summary>
        protected global::AjaxControlToolkit.ModalPopupExtender ModalPopupExtenderMsg;
        
        /// <summary>
        /// PanelMessage control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Panel PanelMessage;
        
        /// <summary>
        /// lblheader control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblheader;
        
        /// <summary>
        /// lblMessage control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblMessage;
        
        /// <summary>
        /// Button1 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
