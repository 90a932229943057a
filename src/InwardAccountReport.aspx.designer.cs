namespace LorvaFen
{
    public partial class InwardAccountReport
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
