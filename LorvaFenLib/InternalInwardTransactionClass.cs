/*
 * Serves the internal inward page: it lists a branch's transfers, looks products up in a branch's
 * stock, and writes a transfer's header, lines and stock moves. To save an edit, update() must run
 * first, while the stored header still names the old branches, and AddInwardTransaction after it.
 * Each method is a single DBConnection call, so each batch runs as one command. IDs are compared
 * as text (intinwid::text = @p0), so LblInvNo must hold the plain number.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace LorvaFenLib
{
    // Internal inward: a transfer of stock from branch DpdfromDate to branch DpdTo (header
    // internalinwardmaster, lines internalinwardtransaction). Saving takes each line's quantity off
    // the From branch's stockmaster row and adds it to the To branch's; update() and
    // DeleteMasterRecord() give it back, using the branches stored with the transfer.
    public class InternalInwardTransactionClass
    {
        private DBConnection db = new DBConnection();

        public string LblBranchId { get; set; }
        public string LblInvNo { get; set; }
        public string DpdfromDate { get; set; }
        public string DpdTo { get; set; }
        public string TxtProductCode { get; set; }
        public string TxtProductID { get; set; }
        public string UserName { get; set; }
        public DataTable DttempEdit { get; set; }
        public string TxtDate { get; set; }
        public int LblUserId { get; set; }
        public string Luser { get; set; }
        public DataTable DtTempData { get; set; }
        public string TxtInwardsIdSearch { get; set; }

        /// <summary>
        /// Joins branchmaster twice, f for the From branch and t for the To branch. Both are inner
        /// joins, so a transfer whose branch row is missing is not listed. Callers append the WHERE
        /// and ORDER BY.
        /// </summary>
        private const string MasterList =
            "SELECT m.intinwid AS \"IntInwId\", to_char(m.intinwdate, 'DD/MM/YYYY') AS \"IntInwDate\", f.branchname AS \"FromBranchName\", t.branchname AS \"ToBranchName\" " +
            "FROM internalinwardmaster m JOIN branchmaster f ON f.branchid = m.frombranchid JOIN branchmaster t ON t.branchid = m.tobranchid ";

        // Gives the stock of the transfer's saved lines back: From regains, To loses the quantity.
        private const string ReverseStock =
            "UPDATE stockmaster st SET quantity = st.quantity + l.quantity FROM internalinwardtransaction l JOIN internalinwardmaster m ON m.intinwid = l.intinwid " +
            "WHERE l.intinwid::text = @p0 AND st.productid = l.productid AND st.branchid = m.frombranchid; " +
            "UPDATE stockmaster st SET quantity = st.quantity - l.quantity FROM internalinwardtransaction l JOIN internalinwardmaster m ON m.intinwid = l.intinwid " +
            "WHERE l.intinwid::text = @p0 AND st.productid = l.productid AND st.branchid = m.tobranchid; ";

        public DataTable InitialDetails()
        {
            // Lists only transfers recorded by branch LblBranchId, which AddInwardTransaction
            // stores in branchid; newest ID first.
            return db.GetTable(MasterList + "WHERE m.branchid = @p0::int ORDER BY m.intinwid DESC", LblBranchId);
        }

        public DataTable SearchRecord()
        {
            // Looks a transfer up by ID with no branch filter.
            return db.GetTable(MasterList + "WHERE m.intinwid::text = @p0", TxtInwardsIdSearch);
        }

        public DataTable GridDataMaster()
        {
            return InitialDetails();
        }

        public DataTable GetBranchName()
        {
            return db.GetTable("SELECT branchname AS \"BranchName\", branchid AS \"BranchID\" FROM branchmaster ORDER BY branchid");
        }

        public string IdIncrement()
        {
            // The next ID is the largest stored plus one, or 1 on an empty table; it comes back as
            // text for LblInvNo.
            return db.Scalar("SELECT COALESCE(MAX(intinwid), 0) + 1 FROM internalinwardmaster").ToString();
        }

        public DataTable GetProductNameByCode()
        {
            return db.GetTable("SELECT productid AS \"ProductID\", productname AS \"ProductName\" FROM productmaster WHERE productcode = @p0", TxtProductCode);
        }

        // The product's stock in the From branch: [2] quantity, [3] loose (0 when it holds none).
        public DataTable GetProductDataInt()
        {
            return ProductData(DpdfromDate);
        }

        // The same for the To branch.
        public DataTable GetProductDataIntTo()
        {
            return ProductData(DpdTo);
        }

        private DataTable ProductData(string branchId)
        {
            // The branch sits in the ON clause of the LEFT JOIN, so the product still comes back
            // when that branch has no stock row. A code that matches no product returns no row.
            return db.GetTable(
                "SELECT p.productid AS \"ProductID\", p.productname AS \"ProductName\", COALESCE(st.quantity, 0) AS \"Quantity\", COALESCE(st.loose, 0) AS \"Loose\" " +
                "FROM productmaster p LEFT JOIN stockmaster st ON st.productid = p.productid AND st.branchid = @p1::int WHERE p.productcode = @p0", TxtProductCode, branchId);
        }

        // The balance a line may move: the whole units the From branch holds of the product.
        public DataTable GetProductStockIntInwTrans()
        {
            // COALESCE gives 0 when the branch has no stock row for the product, so the page never
            // gets null.
            return db.GetTable(
                "SELECT COALESCE(SUM(st.quantity), 0)::int AS \"BalStock\" FROM stockmaster st JOIN productmaster p ON p.productid = st.productid " +
                "WHERE p.productcode = @p0 AND st.branchid = @p1::int", TxtProductCode, DpdfromDate);
        }

        public char CheckExisting()
        {
            object n = db.Scalar("SELECT COUNT(*) FROM productmaster WHERE productcode = @p0", TxtProductCode);
            // 'Y' when at least one product has this code, 'N' when none does.
            return System.Convert.ToInt32(n) == 0 ? 'N' : 'Y';
        }

        public DataTable GetUserId()
        {
            return db.GetTable("SELECT uid AS \"UId\" FROM usermaster WHERE userid = @p0", UserName);
        }

        // Edit: gives back the stock of the transfer as saved and removes its lines; the page then
        // saves the edited lines again with AddInwardTransaction.
        public int update()
        {
            // Both reversal statements and the delete go in one command, in this order. The
            // reversal joins the saved lines, so it must run before they are deleted.
            return db.Execute(ReverseStock + "DELETE FROM internalinwardtransaction WHERE intinwid::text = @p0", LblInvNo);
        }

        // Header (new, or the edited one), lines and stock in one batch.
        public int AddInwardTransaction()
        {
            // @p0–@p6 are the header values. @p2 (From) and @p3 (To) are used again by the stock
            // updates at the end.
            List<object> args = new List<object> { LblInvNo, TxtDate, DpdfromDate, DpdTo, LblBranchId, LblUserId, Luser };
            // ON CONFLICT turns the insert into an update when the ID already exists, so one
            // statement saves both new and edited transfers.
            StringBuilder sql = new StringBuilder(
                "INSERT INTO internalinwardmaster (intinwid, intinwdate, frombranchid, tobranchid, branchid, uid, luser) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6) " +
                "ON CONFLICT (intinwid) DO UPDATE SET intinwdate = EXCLUDED.intinwdate, frombranchid = EXCLUDED.frombranchid, tobranchid = EXCLUDED.tobranchid, " +
                "branchid = EXCLUDED.branchid, uid = EXCLUDED.uid, luser = EXCLUDED.luser; ");
            // The ten numeric columns of each line, in the same order as the INSERT's column list
            // after productid.
            string[] numbers = { "BalStock", "Quantity", "OpeningQtyFrm", "OpeningLooseFrm", "ClosingQtyFrm", "ClosingLooseFrm",
                                 "OpeningQtyTo", "OpeningLooseTo", "ClosingQtyTo", "ClosingLooseTo" };
            int lineNo = 0;
            foreach (DataRow row in DtTempData.Rows)
            {
                sql.AppendFormat("INSERT INTO internalinwardtransaction (intinwid, lineno, productid, balstock, quantity, openingqtyfrm, openingloosefrm, closingqtyfrm, " +
                    "closingloosefrm, openingqtyto, openinglooseto, closingqtyto, closinglooseto) VALUES (@p0::int, {0}, @p{1}::int", ++lineNo, args.Count);
                args.Add(row["ProductID"].ToString());
                foreach (string c in numbers)
                {
                    sql.AppendFormat(", NULLIF(@p{0}, '')::numeric", args.Count);
                    // ToString turns a DBNull cell into "", which NULLIF then stores as NULL.
                    args.Add(row[c].ToString());
                }
                sql.Append("); ");
            }
            // These updates run after the inserts and move every line stored under this ID. On an
            // edit, update() must already have deleted the old lines, or they would be moved
            // again. Only existing stockmaster rows change: a branch with no row for the product
            // is left as it is.
            sql.Append(
                "UPDATE stockmaster st SET quantity = st.quantity - l.quantity FROM internalinwardtransaction l " +
                "WHERE l.intinwid = @p0::int AND st.productid = l.productid AND st.branchid = @p2::int; " +
                "UPDATE stockmaster st SET quantity = st.quantity + l.quantity FROM internalinwardtransaction l " +
                "WHERE l.intinwid = @p0::int AND st.productid = l.productid AND st.branchid = @p3::int");
            // Header, lines and stock moves go in one command. The row count is discarded, and 1
            // is returned whenever no exception is raised.
            db.Execute(sql.ToString(), args.ToArray());
            return 1;
        }

        // The 14 columns of the page's line table (CreateTable), all text, as the page adds "" to them.
        public DataTable GridDataTransaction()
        {
            // Ordered by lineno, so lines come back in the order they were saved.
            return db.GetTable(
                "SELECT l.intinwid::text AS \"IntInwId\", l.productid::text AS \"ProductID\", p.productcode AS \"ProductCode\", p.productname AS \"ProductName\", " +
                "l.balstock::text AS \"BalStock\", l.quantity::text AS \"Quantity\", l.openingqtyfrm::text AS \"OpeningQtyFrm\", l.openingloosefrm::text AS \"OpeningLooseFrm\", " +
                "l.closingqtyfrm::text AS \"ClosingQtyFrm\", l.closingloosefrm::text AS \"ClosingLooseFrm\", l.openingqtyto::text AS \"OpeningQtyTo\", " +
                "l.openinglooseto::text AS \"OpeningLooseTo\", l.closingqtyto::text AS \"ClosingQtyTo\", l.closinglooseto::text AS \"ClosingLooseTo\" " +
                "FROM internalinwardtransaction l JOIN productmaster p ON p.productid = l.productid WHERE l.intinwid::text = @p0 ORDER BY l.lineno", LblInvNo);
        }

        public int DeleteMasterRecord()
        {
            // Runs the same reversal as update(), then deletes the header; this command does not
            // delete the lines.
            return db.Execute(ReverseStock + "DELETE FROM internalinwardmaster WHERE intinwid::text = @p0", LblInvNo);
        }

        public int DeleteTransactionRecordforEdit()
        {
            // Deletes the lines without touching stockmaster, unlike update().
            return db.Execute("DELETE FROM internalinwardtransaction WHERE intinwid::text = @p0", LblInvNo);
        }
    }
}
