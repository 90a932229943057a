/*
 * Serves the internal sales page. Lines are inserted and deleted one at a time by ID, and the
 * header is then inserted or updated as a single row. DpdToBranch is stored as branchid and
 * LblBranchID as ownbranchid, so the listed BranchName is the receiving branch. DpdProductName
 * holds a product ID: it is compared with productid and stored in it.
 */
using System.Data;

namespace LorvaFenLib
{
    // Internal sales: a challan to another branch (header internalsalesmaster, lines
    // internalsalestransaction). The page stores each line as it is added, before the header;
    // IdIncrement therefore looks at both tables, and DeleteUnmatchIDRecords removes lines left
    // without a header.
    public class InternalSalesTransactionClass
    {
        private DBConnection db = new DBConnection();

        public int LblBranchID { get; set; }
        public string LblInvNo { get; set; }
        public string DpdToBranch { get; set; }
        public string TxtInvDate { get; set; }
        public string TxtTotAmt { get; set; }
        public string TxtTransport { get; set; }
        public string TxtTax { get; set; }
        public string DpdTaxType { get; set; }
        public string TxtNetAmount { get; set; }
        public string DpdPaymentMode { get; set; }
        public string TxtBankName { get; set; }
        public string TxtBranchName { get; set; }
        public string TxtChequeNo { get; set; }
        public string TxtChequeDate { get; set; }
        public int LblITId { get; set; }
        public string DpdProductName { get; set; }
        public string TxtProductCode { get; set; }
        public string TxtQuantity { get; set; }
        public string TxtRate { get; set; }
        public string TxtDiscount { get; set; }
        public string TxtAmount { get; set; }

        public int DeleteUnmatchIDRecords()
        {
            // Deletes every line whose inwardsid has no header, including the lines of a challan
            // whose header has not been saved yet.
            return db.Execute("DELETE FROM internalsalestransaction l WHERE NOT EXISTS (SELECT 1 FROM internalsalesmaster m WHERE m.inwardsid = l.inwardsid)");
        }

        // Every challan. The page's search copies the first nine columns by position, so their
        // order is fixed; InwardsDate is text (dd/MM/yyyy), as the search matches it with LIKE.
        public DataTable InitialDetails()
        {
            // The join to branchmaster is an inner join, so a challan whose branch row is missing
            // is not listed.
            return db.GetTable(
                "SELECT b.branchname AS \"BranchName\", m.inwardsid::text AS \"InwardsId\", m.branchid AS \"BranchID\", to_char(m.inwardsdate, 'DD/MM/YYYY') AS \"InwardsDate\", " +
                "m.totalamt AS \"TotalAmt\", m.transport AS \"Transport\", m.tax AS \"Tax\", m.netamount AS \"NetAmount\", m.taxtype AS \"TaxType\", " +
                "m.paymentmode AS \"PaymentMode\", m.bankname AS \"BankName\", m.bankbranchname AS \"BankBranchName\", m.chequeno AS \"ChequeNo\", " +
                "to_char(m.chequedate, 'DD/MM/YYYY') AS \"ChequeDate\" " +
                "FROM internalsalesmaster m JOIN branchmaster b ON b.branchid = m.branchid ORDER BY m.inwardsid DESC");
        }

        public DataTable GridDataMaster()
        {
            return InitialDetails();
        }

        public DataTable GetProductName()
        {
            // Name and ID pairs of every product, sorted by name. The name is aliased
            // ProductDescription, as in the line grid.
            return db.GetTable("SELECT productname AS \"ProductDescription\", productid AS \"ProductID\" FROM productmaster ORDER BY productname");
        }

        // The branches a challan can go to: all but the own branch.
        public DataTable GetToBranch()
        {
            // LblBranchID is an int, so @p0 is sent typed rather than as untyped text.
            return db.GetTable("SELECT branchname AS \"BranchName\", branchid AS \"BranchID\" FROM branchmaster WHERE branchid <> @p0 ORDER BY branchid", LblBranchID);
        }

        public string IdIncrement()
        {
            // Taking the larger of the two maxima keeps a new ID clear of lines stored without a
            // header. A header maximum of 10 and a line maximum of 11 give 12; two empty tables
            // give 1.
            return db.Scalar(
                "SELECT GREATEST((SELECT COALESCE(MAX(inwardsid), 0) FROM internalsalesmaster), (SELECT COALESCE(MAX(inwardsid), 0) FROM internalsalestransaction)) + 1").ToString();
        }

        public DataTable GridDataTransaction()
        {
            // Inner join on productmaster, so a line whose product row is missing is not shown;
            // lines are ordered by line ID.
            return db.GetTable(
                "SELECT l.itid AS \"ITId\", l.inwardsid AS \"InwardsId\", p.productname AS \"ProductDescription\", l.productcode AS \"ProductCode\", " +
                "l.quantity AS \"Quantity\", l.rate AS \"Rate\", l.discount AS \"Discount\", l.amount AS \"Amount\" " +
                "FROM internalsalestransaction l JOIN productmaster p ON p.productid = l.productid WHERE l.inwardsid::text = @p0 ORDER BY l.itid", LblInvNo);
        }

        public DataTable GetDuplicateProduct()
        {
            // Returns at least one row when the challan already has a line for this product.
            return db.GetTable("SELECT itid FROM internalsalestransaction WHERE inwardsid::text = @p0 AND productid::text = @p1", LblInvNo, DpdProductName);
        }

        // The code of product TxtProductCode (here a ProductID).
        public DataTable GetProductCode()
        {
            return db.GetTable("SELECT productcode AS \"ProductCode\" FROM productmaster WHERE productid::text = @p0", TxtProductCode);
        }

        public int AddInwardsTransaction()
        {
            // Only discount and amount pass through NULLIF, so only those two turn a blank into
            // NULL.
            return db.Execute(
                "INSERT INTO internalsalestransaction (inwardsid, productid, productcode, quantity, rate, discount, amount) " +
                "VALUES (@p0, @p1, @p2, @p3, @p4, NULLIF(@p5, '')::numeric, NULLIF(@p6, '')::numeric)",
                LblInvNo, DpdProductName, TxtProductCode, TxtQuantity, TxtRate, TxtDiscount, TxtAmount);
        }

        public int DeleteTransactionRecord()
        {
            // Both the line ID and the challan ID must match, so a line of another challan is
            // never deleted.
            return db.Execute("DELETE FROM internalsalestransaction WHERE itid = @p0 AND inwardsid::text = @p1", LblITId, LblInvNo);
        }

        private object[] MasterArgs()
        {
            // An argument's position is its parameter number in both the insert and the update:
            // @p0 is the ID, @p1 the receiving branch, @p2 the own branch, and @p13 the cheque
            // date.
            return new object[] { LblInvNo, DpdToBranch, LblBranchID, TxtInvDate, TxtTotAmt, TxtTransport, TxtTax, DpdTaxType, TxtNetAmount,
                DpdPaymentMode, TxtBankName, TxtBranchName, TxtChequeNo, TxtChequeDate };
        }

        public int AddInwardsMaster()
        {
            // Blank amounts and a blank cheque date are stored as NULL; the other values go in as
            // given.
            return db.Execute(
                "INSERT INTO internalsalesmaster (inwardsid, branchid, ownbranchid, inwardsdate, totalamt, transport, tax, taxtype, netamount, " +
                "paymentmode, bankname, bankbranchname, chequeno, chequedate) VALUES (@p0, @p1, @p2, @p3, NULLIF(@p4, '')::numeric, NULLIF(@p5, '')::numeric, " +
                "NULLIF(@p6, '')::numeric, @p7, NULLIF(@p8, '')::numeric, @p9, @p10, @p11, @p12, NULLIF(@p13, '')::date)", MasterArgs());
        }

        public int UpdateInwardsMaster()
        {
            // Uses the same argument array as the insert; @p0 appears only in the WHERE, where it
            // matches the ID as text.
            return db.Execute(
                "UPDATE internalsalesmaster SET branchid = @p1, ownbranchid = @p2, inwardsdate = @p3, totalamt = NULLIF(@p4, '')::numeric, " +
                "transport = NULLIF(@p5, '')::numeric, tax = NULLIF(@p6, '')::numeric, taxtype = @p7, netamount = NULLIF(@p8, '')::numeric, paymentmode = @p9, " +
                "bankname = @p10, bankbranchname = @p11, chequeno = @p12, chequedate = NULLIF(@p13, '')::date WHERE inwardsid::text = @p0", MasterArgs());
        }

        // The challan and its lines.
        public int DeleteMasterRecord()
        {
            // Deletes the lines first, then the header; both statements go in one command.
            return db.Execute(
                "DELETE FROM internalsalestransaction WHERE inwardsid::text = @p0; DELETE FROM internalsalesmaster WHERE inwardsid::text = @p0", LblInvNo);
        }
    }
}
