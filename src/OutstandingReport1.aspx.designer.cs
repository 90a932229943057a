namespace LorvaFen
{
    public partial class OutstandingReport1
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
