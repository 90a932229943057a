// Stand-in for SAP Crystal Reports, a report renderer that is not rebuilt here.
// Types the wrapper classes only name: ExportOptions in a ToolboxBitmap attribute and
// RequestContext as a parameter type. Neither has members.
namespace CrystalDecisions.Shared
{
    public class ExportOptions
    {
    }

    public class RequestContext
    {
    }
}
