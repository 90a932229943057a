/*
 * Reads and sets stock per branch and product. The reads start from productmaster and LEFT JOIN
 * stockmaster for the chosen branch, so every product appears and a missing stock row shows 0
 * quantity and 0 loose. UpdateStockMaster writes one branch-product pair, inserting the row or
 * overwriting its numbers.
 */
using System.Data;

namespace LorvaFenLib
{
    public class StockMasterClass
    {
        private DBConnection db = new DBConnection();

        public string DpdSelectBranch { get; set; }
        public string DpdProduct { get; set; }
        public string LblProductID { get; set; }
        public string LblProductCode { get; set; }
        public string TxtQuantity { get; set; }
        public string TxtLoose { get; set; }

        /// <summary>
        /// The branch test sits in the join rather than in a WHERE clause, so products without a
        /// stock row in that branch stay in the result. Callers append their ORDER BY or WHERE to
        /// this text.
        /// </summary>
        private const string StockSql = @"SELECT p.productid AS ""ProductID"", p.productcode AS ""ProductCode"", p.productname AS ""ProductName"",
            COALESCE(s.quantity, 0) AS ""Quantity"", COALESCE(s.loose, 0) AS ""Loose""
            FROM productmaster p LEFT JOIN stockmaster s ON s.productid = p.productid AND s.branchid = @p0::int ";

        // Stock of every product in the branch.
        public DataTable GetSock()
        {
            return db.GetTable(StockSql + "ORDER BY p.productcode", DpdSelectBranch);
        }

        // Stock of one product in the branch.
        public DataTable GetProductSock()
        {
            // @p1 picks the product by id and gives one row, or none if no product has that id.
            return db.GetTable(StockSql + "WHERE p.productid = @p1::int", DpdSelectBranch, DpdProduct);
        }

        public DataTable GetBranchName()
        {
            return db.GetTable(@"SELECT branchname AS ""BranchName"", branchid AS ""BranchID"" FROM branchmaster ORDER BY branchid");
        }

        public DataTable GetProductName()
        {
            return db.GetTable(@"SELECT productcode AS ""ProductCode"", productid AS ""ProductID"" FROM productmaster ORDER BY productcode");
        }

        // Column 3 is the pieces per unit.
        public DataTable GetProductData()
        {
            // Looks the product up by LblProductID, not by DpdProduct.
            return db.GetTable(@"SELECT productid AS ""ProductID"", productcode AS ""ProductCode"", productname AS ""ProductName"", pcsctn AS ""PcsCtn""
                FROM productmaster WHERE productid = @p0::int", LblProductID);
        }

        /// <summary>
        /// An empty quantity or loose is stored as 0. The SELECT from branchmaster yields a row
        /// only for an existing branch, so an unknown branch id inserts nothing and returns 0. ON
        /// CONFLICT on (branchid, productid) replaces both numbers rather than adding to them.
        /// </summary>
        public int UpdateStockMaster()
        {
            // No row is saved for the "Select" branch (0).
            return db.Execute(@"INSERT INTO stockmaster (branchid, productid, quantity, loose)
                SELECT branchid, @p1::int, COALESCE(NULLIF(@p2, ''), '0')::int, COALESCE(NULLIF(@p3, ''), '0')::int
                FROM branchmaster WHERE branchid = @p0::int
                ON CONFLICT (branchid, productid) DO UPDATE SET quantity = EXCLUDED.quantity, loose = EXCLUDED.loose",
                DpdSelectBranch, LblProductID, TxtQuantity, TxtLoose);
        }
    }
}
