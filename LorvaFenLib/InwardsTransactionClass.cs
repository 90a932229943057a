/*
 * Keeps purchases (inwards) in the database. A page sets the public properties, then calls one
 * method per step, and each query goes through the instance's DBConnection with its arguments
 * bound in order to @p0, @p1 and so on. IdIncrement gives the next id, and AddInwardsTransaction
 * writes the header, the lines from DtTempData and the stock. DeleteMasterRecord, also used by
 * update for an edit, takes the stock off before dropping the header. The other methods fill
 * pickers, grids, and the purchase and supplier credit reports, mostly scoped to LblBranchId.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace LorvaFenLib
{
    // Purchases (inwards): header inwardsmaster, lines inwardstransaction. Saving a purchase adds
    // its line quantities to the branch's stock; update() and DeleteMasterRecord() take them off again.
    public class InwardsTransactionClass
    {
        private DBConnection db = new DBConnection();

        public string LblBranchId { get; set; }
        public string LblInvNo { get; set; }
        public string Lblpayment { get; set; }
        public string TxtTotAmt { get; set; }
        public string DpdSupplierName { get; set; }
        public DataTable dtempedit { get; set; }
        public string UserName { get; set; }
        public string TxtDate { get; set; }
        public int LblUserId { get; set; }
        public string TxtTotQuantity { get; set; }
        public string TxtNarration { get; set; }
        public string Luser { get; set; }
        /// <summary>
        /// The page's line table. AddInwardsTransaction reads its ProductID, Quantity, Rate,
        /// Amount, OpeningQuantity, OpeningLoose, ClosingQuantity and ClosingLoose columns by name,
        /// so a missing column throws.
        /// </summary>
        public DataTable DtTempData { get; set; }
        public string TxtProductCode { get; set; }
        public string DpdProductCode { get; set; }
        public string TxtInwardsIdSearch { get; set; }

        /// <summary>
        /// Ends in a space so callers can append WHERE directly. The LEFT JOIN keeps purchases with
        /// no matching supplier, with SupplierName null.
        /// </summary>
        private const string MasterList =
            "SELECT m.inwardsid AS \"InwardsId\", m.inwardsdate AS \"InwardsDate\", s.suppliername AS \"SupplierName\", " +
            "m.narration AS \"Narration\", m.totalamount AS \"TotalAmount\", m.totalquantity AS \"TotalQuantity\", m.supplierid AS \"SupplierID\" " +
            "FROM inwardsmaster m LEFT JOIN suppliermaster s ON s.supplierid = m.supplierid ";

        // Takes the stock of the purchase's lines off its branch (run before its lines go).
        private const string ReverseStock =
            "UPDATE stockmaster st SET quantity = st.quantity - l.quantity FROM inwardstransaction l JOIN inwardsmaster m ON m.inwardsid = l.inwardsid " +
            "WHERE l.inwardsid = @p0 AND st.productid = l.productid AND st.branchid = m.branchid; ";

        public string IdIncrement()
        {
            // Ids are 'P' plus a number. The text after the first character is cast to int, the
            // largest is taken and one is added, so P9 and P10 give 'P11'. With no purchases,
            // COALESCE yields 0 and the first id is 'P1'. An id whose tail is not numeric makes
            // the cast fail.
            return db.Scalar("SELECT 'P' || (COALESCE(MAX(substring(inwardsid from 2)::int), 0) + 1) FROM inwardsmaster").ToString();
        }

        public DataTable InitialDetails()
        {
            // Sorting by length before the text puts P10 above P9, which a plain text sort would
            // not. Within that, the newest date comes first.
            return db.GetTable(MasterList + "WHERE m.branchid = @p0 ORDER BY m.inwardsdate DESC, length(m.inwardsid) DESC, m.inwardsid DESC", LblBranchId);
        }

        public DataTable SearchRecord()
        {
            return db.GetTable(MasterList + "WHERE m.inwardsid = @p0", TxtInwardsIdSearch);
        }

        public DataTable GridDataMaster()
        {
            // Gives the same rows as InitialDetails, so LblBranchId must be set.
            return InitialDetails();
        }

        // Columns as the page's line table (CreateTable), all text, as the page adds "" to them.
        public DataTable GridDataTransaction()
        {
            // Lines come back in lineno order, which is the order AddInwardsTransaction numbered
            // them from DtTempData. Each ::text cast turns a number into a string column.
            return db.GetTable(
                "SELECT l.inwardsid AS \"InwardsId\", l.productid::text AS \"ProductID\", p.productcode AS \"ProductCode\", p.productname AS \"ProductName\", " +
                "l.quantity::text AS \"Quantity\", l.rate::text AS \"Rate\", l.amount::text AS \"Amount\", l.openingquantity::text AS \"OpeningQuantity\", " +
                "l.openingloose::text AS \"OpeningLoose\", l.closingquantity::text AS \"ClosingQuantity\", l.closingloose::text AS \"ClosingLoose\" " +
                "FROM inwardstransaction l JOIN productmaster p ON p.productid = l.productid WHERE l.inwardsid = @p0 ORDER BY l.lineno", LblInvNo);
        }

        // Header, lines and stock in one batch, so that they are saved together or not at all.
        public int AddInwardsTransaction()
        {
            // The header values fill @p0 to @p8, so @p0 is the purchase id and @p7 the branch id.
            // The line inserts and the stock update below refer back to those positions.
            List<object> args = new List<object> { LblInvNo, TxtDate, DpdSupplierName, LblUserId, TxtTotQuantity, TxtTotAmt, TxtNarration, LblBranchId, Luser };
            // NULLIF turns an empty total into NULL before the numeric cast, so a blank text box
            // saves NULL instead of failing the cast.
            StringBuilder sql = new StringBuilder(
                "INSERT INTO inwardsmaster (inwardsid, inwardsdate, supplierid, uid, totalquantity, totalamount, narration, branchid, luser) " +
                "VALUES (@p0, @p1, @p2, @p3, NULLIF(@p4, '')::numeric, NULLIF(@p5, '')::numeric, @p6, @p7, @p8); ");
            int lineNo = 0;
            foreach (DataRow row in DtTempData.Rows)
            {
                // Each line's eight values go after those already in args, so n is the index of
                // its first one. With 9 header values, the first line uses @p9 to @p16 and the
                // second @p17 to @p24.
                int n = args.Count;
                // lineNo is written into the SQL as a literal starting at 1. It sets the order in
                // which GridDataTransaction reads the lines back.
                sql.AppendFormat(
                    "INSERT INTO inwardstransaction (inwardsid, lineno, productid, quantity, rate, amount, openingquantity, openingloose, closingquantity, closingloose) " +
                    "VALUES (@p0, {0}, @p{1}, @p{2}, NULLIF(@p{3}, '')::numeric, NULLIF(@p{4}, '')::numeric, NULLIF(@p{5}, '')::numeric, NULLIF(@p{6}, '')::numeric, NULLIF(@p{7}, '')::numeric, NULLIF(@p{8}, '')::numeric); ",
                    ++lineNo, n, n + 1, n + 2, n + 3, n + 4, n + 5, n + 6, n + 7);
                args.AddRange(new object[] { row["ProductID"].ToString(), row["Quantity"].ToString(), row["Rate"].ToString(), row["Amount"].ToString(),
                    row["OpeningQuantity"].ToString(), row["OpeningLoose"].ToString(), row["ClosingQuantity"].ToString(), row["ClosingLoose"].ToString() });
            }
            // This update comes after the line inserts in the same batch, so it can join them. It
            // adds line quantities to the matching stockmaster rows of branch @p7. A product with
            // no stock row in that branch gets nothing added, since no row is inserted.
            sql.Append(
                "UPDATE stockmaster st SET quantity = st.quantity + l.quantity FROM inwardstransaction l " +
                "WHERE l.inwardsid = @p0 AND st.productid = l.productid AND st.branchid = @p7::int");
            db.Execute(sql.ToString(), args.ToArray());
            // Returns 1 without looking at what Execute returned.
            return 1;
        }

        // Edit: undoes the saved purchase (its stock, lines and header) before the page saves it again.
        public int update()
        {
            return DeleteMasterRecord();
        }

        public int DeleteMasterRecord()
        {
            // ReverseStock goes first because it joins the purchase's lines and header. Once the
            // DELETE has removed them, the update would find nothing to subtract.
            return db.Execute(ReverseStock + "DELETE FROM inwardsmaster WHERE inwardsid = @p0", LblInvNo);
        }

        public int DeleteTransactionRecordforEdit()
        {
            // Removes only the lines; the header and the stock stay as they are.
            return db.Execute("DELETE FROM inwardstransaction WHERE inwardsid = @p0", LblInvNo);
        }

        public char CheckExisting()
        {
            object n = db.Scalar("SELECT COUNT(*) FROM productmaster WHERE productcode = @p0", TxtProductCode);
            // COUNT(*) arrives as an object. Any non-zero count gives 'Y', duplicates included.
            return System.Convert.ToInt32(n) == 0 ? 'N' : 'Y';
        }

        public DataTable GetProductCode()
        {
            // Case-insensitive prefix match: 'ab' finds 'AB12' and 'abc'. An empty TxtProductCode
            // becomes '%' and matches every code.
            return db.GetTable("SELECT productcode AS \"ProductCode\" FROM productmaster WHERE productcode ILIKE @p0 || '%' ORDER BY productcode", TxtProductCode);
        }

        public DataTable GetProductNameByCode()
        {
            return db.GetTable("SELECT productid AS \"ProductID\", productname AS \"ProductName\" FROM productmaster WHERE productcode = @p0", TxtProductCode);
        }

        public DataTable GetProductData()
        {
            return db.GetTable("SELECT productid AS \"ProductID\", productname AS \"ProductName\" FROM productmaster WHERE productcode = @p0", TxtProductCode);
        }

        // The product's stock in the branch: [2] quantity, [3] loose (0 when the branch holds none).
        public DataTable GetProductData1()
        {
            // The branch test sits in the LEFT JOIN's ON clause, so a product with no stock row in
            // the branch still returns a row with quantity and loose of 0. An unknown code returns
            // no rows.
            return db.GetTable(
                "SELECT p.productid AS \"ProductID\", p.productname AS \"ProductName\", COALESCE(st.quantity, 0) AS \"Quantity\", COALESCE(st.loose, 0) AS \"Loose\" " +
                "FROM productmaster p LEFT JOIN stockmaster st ON st.productid = p.productid AND st.branchid = @p1::int WHERE p.productcode = @p0", TxtProductCode, LblBranchId);
        }

        public DataTable GetSupplierName()
        {
            return db.GetTable("SELECT suppliername AS \"SupplierName\", supplierid AS \"SupplierID\" FROM suppliermaster ORDER BY suppliername");
        }

        public DataTable GetUserId()
        {
            return db.GetTable("SELECT uid AS \"UId\" FROM usermaster WHERE userid = @p0", UserName);
        }

        public DataTable GetDPD()
        {
            return db.GetTable("SELECT branchname AS \"BranchName\", branchid AS \"BranchID\" FROM branchmaster ORDER BY branchid");
        }

        public DataTable GetPurchaseReport()
        {
            // One row per purchase line in lineno order, with TotalAmount repeated on each line of
            // the same purchase. The inner joins leave out purchases with no lines.
            return db.GetTable(
                "SELECT m.inwardsid AS \"InwardsId\", to_char(m.inwardsdate, 'DD/MM/YYYY') AS \"InwardsDate\", s.suppliername AS \"SupplierName\", " +
                "p.productcode AS \"ProductCode\", p.productname AS \"ProductName\", l.quantity AS \"Quantity\", l.rate AS \"Rate\", l.amount AS \"Amount\", " +
                "m.totalamount AS \"TotalAmount\", b.branchname AS \"BranchName\" " +
                "FROM inwardsmaster m JOIN inwardstransaction l ON l.inwardsid = m.inwardsid JOIN productmaster p ON p.productid = l.productid " +
                "LEFT JOIN suppliermaster s ON s.supplierid = m.supplierid JOIN branchmaster b ON b.branchid = m.branchid " +
                "WHERE m.branchid = @p0::int ORDER BY m.inwardsdate, m.inwardsid, l.lineno", LblBranchId);
        }

        // Per year and supplier: what the branch bought, what was paid against it and what is still owed.
        public DataTable GetAnnualCreditReport()
        {
            // The subquery sums payments per purchase before the join, so several payments to one
            // purchase do not repeat its total. For example, a purchase of 1000 with payments of
            // 300 and 200 adds 1000 bought, 500 given and 500 outstanding to its year and
            // supplier. GROUP BY 1 is the year, and grouping by supplierid keeps two suppliers
            // with the same name apart.
            return db.GetTable(
                "SELECT extract(year FROM m.inwardsdate)::int AS \"Year\", s.suppliername AS \"SupplierName\", b.branchname AS \"BranchName\", " +
                "SUM(m.totalamount) AS \"PurchaseAmount\", SUM(COALESCE(g.given, 0)) AS \"AmountGiven\", SUM(m.totalamount - COALESCE(g.given, 0)) AS \"Outstanding\" " +
                "FROM inwardsmaster m JOIN suppliermaster s ON s.supplierid = m.supplierid JOIN branchmaster b ON b.branchid = m.branchid " +
                "LEFT JOIN (SELECT inwardsid, SUM(amountgiven) AS given FROM payments GROUP BY inwardsid) g ON g.inwardsid = m.inwardsid " +
                "WHERE m.branchid = @p0::int GROUP BY 1, s.supplierid, s.suppliername, b.branchname ORDER BY 1, s.suppliername", LblBranchId);
        }
    }
}
