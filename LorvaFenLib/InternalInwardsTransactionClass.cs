/*
 * Serves the internal inwards page: it lists and searches entries, saves a header and its lines,
 * and answers product lookups. AddInwardsTransaction only inserts. To save an edit, update the
 * header, delete the old lines with DeleteTransactionRecordforEdit, then add every line again.
 * Each method is a single DBConnection call.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace LorvaFenLib
{
    // Internal inwards: stock given out to branches, the branch chosen per line (header
    // internalinwardsmaster, lines internalinwardstransaction). It moves no stock: the balance of a
    // product is its stock at hand (GetProductStock) less what these lines gave out
    // (GetProductStockIntInwTrans).
    public class InternalInwardsTransactionClass
    {
        private DBConnection db = new DBConnection();

        public string LblBranchId { get; set; }
        public string LblInvNo { get; set; }
        public DataTable DtTempData { get; set; }
        public string UserName { get; set; }
        public string TxtDate { get; set; }
        public int LblUserId { get; set; }
        public string TxtInwardsIdSearch { get; set; }
        public string TxtProductCode { get; set; }

        private const string MasterList =
            "SELECT intinwid AS \"IntInwId\", to_char(intinwdate, 'DD/MM/YYYY') AS \"IntInwDate\" FROM internalinwardsmaster ";

        public DataTable InitialDetails()
        {
            // Lists the entries of branch LblBranchId, newest ID first.
            return db.GetTable(MasterList + "WHERE branchid = @p0::int ORDER BY intinwid DESC", LblBranchId);
        }

        public DataTable SearchRecord()
        {
            return db.GetTable(MasterList + "WHERE intinwid::text = @p0", TxtInwardsIdSearch);
        }

        public DataTable GridDataMaster()
        {
            return InitialDetails();
        }

        public string IdIncrement()
        {
            // The largest stored ID plus one, or 1 on an empty table.
            return db.Scalar("SELECT COALESCE(MAX(intinwid), 0) + 1 FROM internalinwardsmaster").ToString();
        }

        public DataTable GetUserId()
        {
            return db.GetTable("SELECT uid AS \"UId\" FROM usermaster WHERE userid = @p0", UserName);
        }

        public int AddInwardsMaster()
        {
            // The strings go as untyped text, so PostgreSQL casts LblInvNo, TxtDate and
            // LblBranchId to the column types; LblUserId goes as an int.
            return db.Execute("INSERT INTO internalinwardsmaster (intinwid, intinwdate, branchid, uid) VALUES (@p0, @p1, @p2, @p3)",
                LblInvNo, TxtDate, LblBranchId, LblUserId);
        }

        public int UpdateInwardsMaster()
        {
            // The ID is matched as text, so "12" finds entry 12 but " 12" finds nothing.
            return db.Execute("UPDATE internalinwardsmaster SET intinwdate = @p1, branchid = @p2, uid = @p3 WHERE intinwid::text = @p0",
                LblInvNo, TxtDate, LblBranchId, LblUserId);
        }

        public int DeleteTransactionRecordforEdit()
        {
            return db.Execute("DELETE FROM internalinwardstransaction WHERE intinwid::text = @p0", LblInvNo);
        }

        // One line per row of the page's table (IntInwId, ProductCode, ProductName, Branch, BalStock,
        // Quantity); the blank entry row the grid ends with is not stored.
        public int AddInwardsTransaction()
        {
            List<object> args = new List<object>();
            StringBuilder sql = new StringBuilder();
            int lineNo = 0;
            foreach (DataRow row in DtTempData.Rows)
            {
                // Rows with a blank or spaces-only code are skipped and take no line number.
                if (row["ProductCode"].ToString().Trim() == "") continue;
                // n is this row's first parameter: the first stored row uses @p0–@p5, the second
                // @p6–@p11, and so on.
                int n = args.Count;
                sql.AppendFormat(
                    "INSERT INTO internalinwardstransaction (intinwid, lineno, productcode, productname, branchid, balstock, quantity) " +
                    "VALUES (@p{0}::int, {1}, @p{2}, @p{3}, NULLIF(@p{4}, '')::int, NULLIF(@p{5}, '')::numeric, NULLIF(@p{6}, '')::numeric); ",
                    n, ++lineNo, n + 1, n + 2, n + 3, n + 4, n + 5);
                // Each line takes its ID from the row's IntInwId column, not from LblInvNo. Branch
                // holds a branch ID, which is cast to int.
                args.AddRange(new object[] { row["IntInwId"].ToString(), row["ProductCode"].ToString(), row["ProductName"].ToString(),
                    row["Branch"].ToString(), row["BalStock"].ToString(), row["Quantity"].ToString() });
            }
            // When every row was blank, no command runs and 0 is returned; otherwise returns the
            // number of lines inserted.
            return lineNo == 0 ? 0 : db.Execute(sql.ToString(), args.ToArray());
        }

        // The page's line table: six text columns, as the page adds strings to it.
        public DataTable GridDataTransaction()
        {
            return db.GetTable(
                "SELECT intinwid::text AS \"IntInwId\", productcode AS \"ProductCode\", productname AS \"ProductName\", branchid::text AS \"Branch\", " +
                "balstock::text AS \"BalStock\", quantity::text AS \"Quantity\" FROM internalinwardstransaction WHERE intinwid::text = @p0 ORDER BY lineno", LblInvNo);
        }

        public int DeleteMasterRecord()
        {
            // Deletes the header row only; its lines stay until DeleteTransactionRecordforEdit
            // runs.
            return db.Execute("DELETE FROM internalinwardsmaster WHERE intinwid::text = @p0", LblInvNo);
        }

        public DataTable GetBranchName()
        {
            return db.GetTable("SELECT branchname AS \"BranchName\", branchid AS \"BranchID\" FROM branchmaster ORDER BY branchid");
        }

        public DataTable GetProductNameByCode()
        {
            return db.GetTable("SELECT productname AS \"ProductName\" FROM productmaster WHERE productcode = @p0", TxtProductCode);
        }

        // The product's stock at hand, in whole units, over all branches.
        public DataTable GetProductStock()
        {
            // Sums the product's stockmaster rows of every branch, giving 0 when there are none.
            return db.GetTable(
                "SELECT COALESCE(SUM(st.quantity), 0)::int AS \"Stock\" FROM stockmaster st JOIN productmaster p ON p.productid = st.productid WHERE p.productcode = @p0",
                TxtProductCode);
        }

        // What the lines of this page have given out of the product.
        public DataTable GetProductStockIntInwTrans()
        {
            // Lines are matched on the product code alone, so this sum covers every entry and
            // every branch.
            return db.GetTable("SELECT COALESCE(SUM(quantity), 0)::int AS \"Quantity\" FROM internalinwardstransaction WHERE productcode = @p0", TxtProductCode);
        }

        public DataTable GetProductData()
        {
            // A code that matches no product returns no row.
            return db.GetTable("SELECT price AS \"Rate\", productname AS \"ProductName\" FROM productmaster WHERE productcode = @p0", TxtProductCode);
        }
    }
}
