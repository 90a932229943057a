// Stand-in for the AjaxControlToolkit, which no registry here serves: only the controls and
// members that LorvaFen uses. The extenders draw no client-side behaviour; the modal popup is
// shown or hidden by the server and stays so across postbacks until the other call, or
// until its OK button is clicked.
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    public class ToolkitScriptManager : ScriptManager
    {
    }

    public class ModalPopupExtender : Control
    {
        public string TargetControlID { get; set; }
        public string PopupControlID { get; set; }
        public string OkControlID { get; set; }

        private bool Shown
        {
            get { return ViewState["Shown"] != null && (bool)ViewState["Shown"]; }
            set { ViewState["Shown"] = value; }
        }

        public void Show() { Shown = true; }

        public void Hide() { Shown = false; }

        // The OK button closes the popup: its click posts the form back.
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            Control ok = OkControlID == null ? null : NamingContainer.FindControl(OkControlID);
            if (ok != null && Page.IsPostBack && Page.Request.Form[ok.UniqueID] != null) Hide();
        }

        protected override void OnPreRender(System.EventArgs e)
        {
            base.OnPreRender(e);
            Control popup = NamingContainer.FindControl(PopupControlID);
            CssStyleCollection style = popup is WebControl ? ((WebControl)popup).Style
                : popup is HtmlControl ? ((HtmlControl)popup).Style : null;
            if (style == null) return;
            if (Shown) style.Remove("display");
            else style["display"] = "none";
        }
    }

    public class CalendarExtender : Control
    {
        public string TargetControlID { get; set; }
        public string Format { get; set; }
    }

    public class TextBoxWatermarkExtender : Control
    {
        public string TargetControlID { get; set; }
        public string WatermarkText { get; set; }
    }

    public class AutoCompleteExtender : Control
    {
        public string TargetControlID { get; set; }
        public string ServiceMethod { get; set; }
        public int MinimumPrefixLength { get; set; }
    }
}
