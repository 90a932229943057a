/*
 * Feeds the product-wise purchase report page. Two lookups fill the product and branch pickers.
 * The report query then reads the picked values from DpdProduct and DpdBranchId, so both must be
 * set before GetProductWiseReportIn is called.
 */
using System.Data;

namespace LorvaFenLib
{
    // The product-wise purchase report: the purchase lines of a product in a branch ("0" = all).
    public class InwardProductWiseRptClass
    {
        private DBConnection db = new DBConnection();

        public string DpdProduct { get; set; }
        public string DpdBranchId { get; set; }

        public DataTable GetProductCodeFill()
        {
            return db.GetTable("SELECT productid AS \"ProductID\", productcode AS \"ProductCode\" FROM productmaster ORDER BY productcode");
        }

        public DataTable GetBranchFill()
        {
            return db.GetTable("SELECT branchid AS \"BranchID\", branchname AS \"BranchName\" FROM branchmaster ORDER BY branchid");
        }

        public DataTable GetProductWiseReportIn()
        {
            return db.GetTable(
                "SELECT b.branchname AS \"BranchName\", p.productcode AS \"ProductCode\", p.productname AS \"ProductName\", m.inwardsid AS \"InwardsId\", " +
                "to_char(m.inwardsdate, 'DD/MM/YYYY') AS \"InwardsDate\", s.suppliername AS \"SupplierName\", l.quantity AS \"Quantity\", l.rate AS \"Rate\", l.amount AS \"Amount\" " +
                "FROM inwardstransaction l JOIN inwardsmaster m ON m.inwardsid = l.inwardsid JOIN productmaster p ON p.productid = l.productid " +
                "JOIN branchmaster b ON b.branchid = m.branchid LEFT JOIN suppliermaster s ON s.supplierid = m.supplierid " +
                "WHERE (@p0 = '0' OR l.productid = @p0::int) AND (@p1 = '0' OR m.branchid = @p1::int) " +
                "ORDER BY b.branchname, p.productcode, m.inwardsdate, m.inwardsid", DpdProduct, DpdBranchId);
        }
    }
}
