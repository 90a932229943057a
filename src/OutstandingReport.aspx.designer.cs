namespace LorvaFen
{
    public partial class OutstandingReport
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
