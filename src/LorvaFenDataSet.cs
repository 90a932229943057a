using System.Data;

namespace LorvaFen
{
    // The report data set that the report pages fill and put in Session["ReportDataSet"]
    // (or "ReportDataSet1"). Each table starts empty, with no columns: a page merges the
    // DataTable that LorvaFenLib returns into it (Tables["X"].Merge(dt)), which brings the
    // columns along. Table names are spelled as the pages spell them.
    public class LorvaFenDataSet : DataSet
    {
        public LorvaFenDataSet()
        {
            DataSetName = "LorvaFenDataSet";
            Tables.Add("AccountDS");
            Tables.Add("AnnualCreditosDS");
            Tables.Add("InwardAccDS");
            Tables.Add("InwardProductWise");
            Tables.Add("MisclDS");
            Tables.Add("OutstandingDS");
            Tables.Add("OutwardReturn");
            Tables.Add("PurchaseDS");
            Tables.Add("QuotationDS");
            Tables.Add("SupplierOutstandingDS");
            Tables.Add("WeltaraDS1");
            Tables.Add("WeltaraDS2");
        }
    }
}

// PaymentReceived.aspx.cs imports this namespace (using LorvaFenDataSetTableAdapters;) and
// uses nothing from it; declaring it here is enough for the directive to compile.
namespace LorvaFenDataSetTableAdapters
{
}
