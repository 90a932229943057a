// Stand-in for SAP Crystal Reports, a report renderer that is not rebuilt here.
// The viewer draws no layout. It renders, as plain HTML, the loaded report's file name,
// the name and text of each text object set on it, and every table of its data source
// with a header row of column names and one row per data row, so that a report's
// figures can be seen and checked.
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using CrystalDecisions.CrystalReports.Engine;

namespace CrystalDecisions.Web
{
    public class CrystalReportViewer : WebControl
    {
        // Set on every request by the page; not kept in view state.
        public object ReportSource { get; set; }

        protected override HtmlTextWriterTag TagKey
        {
            get { return HtmlTextWriterTag.Div; }
        }

        // The HTML is made when the control renders, so there is nothing to refresh.
        public void RefreshReport()
        {
        }

        // Plain HTML has no zoom.
        public void Zoom(int zoomFactor)
        {
        }

        // Written as plain markup with no indentation, so that each cell's text is exactly
        // the value.
        protected override void RenderContents(HtmlTextWriter writer)
        {
            ReportDocument report = ReportSource as ReportDocument;
            if (report == null)
                return;

            writer.Write("<div class=\"report-file\">" + Encode(report.ReportName) + "</div>");
            foreach (TextObject text in report.ReportDefinition.ReportObjects.Items)
                writer.Write("<div class=\"report-text\" data-name=\"" + Encode(text.Name) + "\"><b>"
                    + Encode(text.Name) + "</b>: <span>" + Encode(text.Text) + "</span></div>");

            foreach (DataTable table in report.Tables)
            {
                writer.Write("<table class=\"report-table\" data-table=\"" + Encode(table.TableName)
                    + "\" border=\"1\"><caption>" + Encode(table.TableName) + "</caption><tr>");
                foreach (DataColumn column in table.Columns)
                    writer.Write("<th>" + Encode(column.ColumnName) + "</th>");
                writer.Write("</tr>");
                foreach (DataRow row in table.Rows)
                {
                    if (row.RowState == DataRowState.Deleted)
                        continue;
                    writer.Write("<tr>");
                    foreach (DataColumn column in table.Columns)
                        writer.Write("<td>" + Encode(Convert.ToString(row[column])) + "</td>");
                    writer.Write("</tr>");
                }
                writer.Write("</table>");
            }
        }

        private static string Encode(string value)
        {
            return HttpUtility.HtmlEncode(value ?? "");
        }
    }
}
