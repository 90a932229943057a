namespace LorvaFen
{
    public partial class ProductMaster
    {
        protected global::AjaxControlToolkit.ToolkitScriptManager ToolkitScriptManager1;
        protected global::System.Web.UI.WebControls.HiddenField btnHiddenDtl1;
        protected global::AjaxControlToolkit.ModalPopupExtender ModalPopupExtender1;
        protected global::System.Web.UI.WebControls.Panel Panel2;
        protected global::System.Web.UI.WebControls.Label lblProduct;
        protected global::System.Web.UI.WebControls.Label lblError1;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.TextBox txtProductCodeSrch;
        protected global::AjaxControlToolkit.TextBoxWatermarkExtender TextBoxWatermarkExtender1;
        protected global::AjaxControlToolkit.AutoCompleteExtender AutoCompleteExtender7;
        protected global::System.Web.UI.WebControls.TextBox txtProductNameSrch;
        protected global::AjaxControlToolkit.TextBoxWatermarkExtender TextBoxWatermarkExtender2;
        protected global::System.Web.UI.WebControls.Button btnReset;
        protected global::System.Web.UI.UpdatePanel UpdatePanel5lbAddRec;
        protected global::System.Web.UI.WebControls.LinkButton lbAddRec;
        protected global::System.Web.UI.UpdatePanel UpdatePanel3;
        protected global::System.Web.UI.WebControls.GridView GV;
        protected global::System.Web.UI.UpdatePanel UpdatePanel7;
        protected global::System.Web.UI.WebControls.DropDownList dpdGTP;
        protected global::System.Web.UI.WebControls.DropDownList dpdRC;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel4;
        protected global::System.Web.UI.UpdatePanel UpdatePanel6;
        protected global::System.Web.UI.WebControls.Label lblError;
        protected global::System.Web.UI.WebControls.ValidationSummary VS1;
        protected global::System.Web.UI.WebControls.Label lblRecord;
        protected global::System.Web.UI.WebControls.Button btnClose;
        protected global::System.Web.UI.WebControls.Label lblMsg;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::System.Web.UI.WebControls.TextBox txtProductCode;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.Label lblMsg0;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.DropDownList dpdGroupName;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.UpdatePanel UpdatePanel13;
        protected global::System.Web.UI.WebControls.TextBox txtProductDescription;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
        protected global::System.Web.UI.WebControls.Label lblMsg1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel5;
        protected global::System.Web.UI.WebControls.DropDownList dpdUOM;
        protected global::System.Web.UI.UpdatePanel UpdatePanel9;
        protected global::System.Web.UI.WebControls.TextBox txtOpening;
        protected global::System.Web.UI.UpdatePanel UpdatePanel8;
        protected global::System.Web.UI.WebControls.TextBox txtPcsCtn;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator5;
        protected global::System.Web.UI.UpdatePanel UpdatePanel11;
        protected global::System.Web.UI.WebControls.TextBox txtCase;
        protected global::System.Web.UI.UpdatePanel UpdatePanel12;
        protected global::System.Web.UI.WebControls.TextBox txtPrice;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel14;
        protected global::System.Web.UI.UpdatePanel UpdatePanel10;
        protected global::System.Web.UI.WebControls.Image imgModelPicture;
        protected global::System.Web.UI.WebControls.HiddenField HiddenModelPicturePath;
        protected global::System.Web.UI.UpdatePanel UpdatePanelFile;
        protected global::System.Web.UI.WebControls.FileUpload FileUploadModel;
        protected global::System.Web.UI.WebControls.Label lblProductID;
        protected global::System.Web.UI.WebControls.Label lblProductCodeOld;
        protected global::System.Web.UI.UpdatePanel UpdatePanelSave;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnCancel;
    }
}
