using System.Data;

namespace LorvaFen
{
    // The sales report data set that SalesReport and CopyofSalesReport fill and put in
    // Session["ReportDataSet"]. Each table starts empty, with no columns: a page merges the
    // DataTable that LorvaFenLib returns into it (Tables["X"].Merge(dt)), which brings the
    // columns along.
    public class SalesDataSet : DataSet
    {
        public SalesDataSet()
        {
            DataSetName = "SalesDataSet";
            Tables.Add("DSSales");
            Tables.Add("NewSalesDS");
        }
    }
}
