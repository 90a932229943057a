/*
 * Stores and reads quotations as a header row in quotationmaster and line rows in
 * quotationtransaction, joined by quotationid and scoped to a branch for listing. A new quotation
 * takes IdIncrement's value as LblquotationId. AddInwardsMaster then writes the header, and
 * AddInwardsTransaction writes each row of DtTempData under the same id. An edit first calls
 * update, which deletes the old lines and header, so saving inserts them again under the same id.
 * Lookups supply a product's rate and name, cash-customer matches, and the joined rows for
 * printing.
 */
using System.Data;

namespace LorvaFenLib
{
    // Quotations (QuotationMaster.aspx): tables quotationmaster and quotationtransaction.
    public class QuatationMasterClass
    {
        private DBConnection db = new DBConnection();

        /// <summary>
        /// Filters the list and the search, and is stored with each new header. GridDataMaster, the
        /// deletes and the report ignore it and go by quotation id alone.
        /// </summary>
        public string LblBranchId { get; set; }
        public string LblquotationId { get; set; }
        public string TxtQuatationIdSearch { get; set; }
        public string TxtDate { get; set; }
        public string TxtInwardDate { get; set; }
        public string TxtDueDate { get; set; }
        public string TxtBillNo { get; set; }
        public string DpdCustID { get; set; }
        public string TxtOtherCust { get; set; }
        public string TxtAddress { get; set; }
        public string DpdRefID { get; set; }
        public string DpdSalesPerson { get; set; }
        public string TxtTotQuantity { get; set; }
        public string TxtTotAmt { get; set; }
        public string TxtDisc { get; set; }
        public string TxtDiscAmount { get; set; }
        public string TxtNetAmount { get; set; }
        public string TxtAmtReceived { get; set; }
        public string TxtBalanceAmt { get; set; }
        public string Txttotalamountreceive { get; set; }
        public string TxtNarration { get; set; }
        public DataTable DtTempData { get; set; }
        public string Lblcash { get; set; }
        public string TxtProductCode { get; set; }
        public string DpdProductCode { get; set; }

        // The list's columns, in the order of GvMaster's cells 0-11; the customer is the cash id
        // or the customer's name.
        private const string MasterColumns =
            "SELECT quotationid AS \"QuotationId\", to_char(qdate, 'DD/MM/YYYY') AS \"Date\", " +
            "CASE WHEN COALESCE(othercust, '0') = '0' THEN custid ELSE othercust END AS \"Customer\", " +
            "billno AS \"BillNo\", netamount AS \"NetAmount\", narration AS \"Narration\", totamt AS \"TotAmt\", " +
            "to_char(inwarddate, 'DD/MM/YYYY') AS \"InwardDate\", to_char(duedate, 'DD/MM/YYYY') AS \"DueDate\", " +
            "totquantity AS \"TotQuantity\", disc AS \"Disc\", discamount AS \"DiscAmount\" FROM quotationmaster ";

        public DataTable InitialDetails()
        {
            // Returns every quotation of the branch in id order. MasterColumns ends with "FROM
            // quotationmaster " and a space, so the WHERE clause can be appended directly.
            return db.GetTable(MasterColumns + "WHERE branchid = @p0 ORDER BY quotationid", LblBranchId);
        }

        public DataTable SearchRecord()
        {
            // The id is compared as text, so "7" finds quotation 7, but " 7" or "07" find nothing.
            return db.GetTable(MasterColumns + "WHERE branchid = @p0 AND quotationid::text = @p1 ORDER BY quotationid",
                LblBranchId, TxtQuatationIdSearch);
        }

        public DataTable GridDataMaster()
        {
            // Has no branch filter, so the id alone picks the header.
            return db.GetTable(MasterColumns + "WHERE quotationid::text = @p0", LblquotationId);
        }

        // The next quotation id, not yet stored.
        public string IdIncrement()
        {
            // Gives MAX + 1, or 1 on an empty table; ids 1, 2 and 5 give "6". Nothing is reserved,
            // and the number is only stored when AddInwardsMaster inserts it.
            return db.Scalar("SELECT COALESCE(MAX(quotationid), 0) + 1 FROM quotationmaster").ToString();
        }

        public int AddInwardsMaster()
        {
            // Dates, reference, sales person and amounts pass through NULLIF, so an empty box
            // stores NULL. The dates are cast with ::date, so their text must be in a form the
            // database accepts. Bill number, customer, other customer, address and narration are
            // stored as given.
            return db.Execute(
                "INSERT INTO quotationmaster (quotationid, branchid, qdate, inwarddate, duedate, billno, custid, othercust, " +
                "address, refid, salesperson, totquantity, totamt, disc, discamount, netamount, amtreceived, balanceamt, " +
                "totalamountreceive, narration) VALUES (@p0, @p1, NULLIF(@p2, '')::date, NULLIF(@p3, '')::date, " +
                "NULLIF(@p4, '')::date, @p5, @p6, @p7, @p8, NULLIF(@p9, '')::int, NULLIF(@p10, '')::int, " +
                "NULLIF(@p11, '')::numeric, NULLIF(@p12, '')::numeric, NULLIF(@p13, '')::numeric, NULLIF(@p14, '')::numeric, " +
                "NULLIF(@p15, '')::numeric, NULLIF(@p16, '')::numeric, NULLIF(@p17, '')::numeric, NULLIF(@p18, '')::numeric, @p19)",
                LblquotationId, LblBranchId, TxtDate, TxtInwardDate, TxtDueDate, TxtBillNo, DpdCustID, TxtOtherCust,
                TxtAddress, DpdRefID, DpdSalesPerson, TxtTotQuantity, TxtTotAmt, TxtDisc, TxtDiscAmount, TxtNetAmount,
                TxtAmtReceived, TxtBalanceAmt, Txttotalamountreceive, TxtNarration);
        }

        // One line per row of the page's line table, read by position: 1 code, 2 name,
        // 3 description, 4 quantity, 5 loose, 6 rate, 7 discount %, 8 amount.
        public int AddInwardsTransaction()
        {
            // Sums the row counts each insert reports, so the caller can compare the total with
            // the number of lines.
            int rows = 0;
            // Column 0 of each row is never read; every line is stored under LblquotationId
            // instead.
            foreach (DataRow r in DtTempData.Rows)
            {
                rows += db.Execute(
                    "INSERT INTO quotationtransaction (quotationid, productcode, productname, description, quantity, loose, " +
                    "rate, discountper, amount) VALUES (@p0, @p1, @p2, @p3, NULLIF(@p4, '')::numeric, NULLIF(@p5, '')::numeric, " +
                    "NULLIF(@p6, '')::numeric, NULLIF(@p7, '')::numeric, NULLIF(@p8, '')::numeric)",
                    LblquotationId, r[1].ToString(), r[2].ToString(), r[3].ToString(), r[4].ToString(), r[5].ToString(),
                    r[6].ToString(), r[7].ToString(), r[8].ToString());
            }
            return rows;
        }

        // Lines as text (the page adds blank rows to this table), in the line table's order.
        public DataTable GridDataTransaction()
        {
            // Numbers are cast to text so the blank rows the page adds fit the same string
            // columns. Lines come back ordered by qtid.
            return db.GetTable(
                "SELECT quotationid::text AS \"QuotationId\", productcode AS \"ProductCode\", productname AS \"ProductName\", " +
                "description AS \"Description\", quantity::text AS \"Quantity\", loose::text AS \"Loose\", rate::text AS \"Rate\", " +
                "discountper::text AS \"DiscountPer\", amount::text AS \"Amount\" FROM quotationtransaction " +
                "WHERE quotationid::text = @p0 ORDER BY qtid", LblquotationId);
        }

        // Before an edited quotation is saved again under its id: its header and lines go.
        public int update()
        {
            // Does the same as DeleteMasterRecord, and returns only the number of header rows
            // removed, not the lines.
            return DeleteMasterRecord();
        }

        public int DeleteMasterRecord()
        {
            // Deletes the lines first and then the header; the value returned counts only header
            // rows.
            DeleteTransactionRecordforEdit();
            return db.Execute("DELETE FROM quotationmaster WHERE quotationid::text = @p0", LblquotationId);
        }

        public int DeleteTransactionRecordforEdit()
        {
            return db.Execute("DELETE FROM quotationtransaction WHERE quotationid::text = @p0", LblquotationId);
        }

        public int DeleteUnmatchIDRecords()
        {
            // Removes, across all branches, headers that have no lines and lines that have no
            // header, and returns the sum of both counts. A header saved without any lines is also
            // deleted here.
            return db.Execute("DELETE FROM quotationmaster m WHERE NOT EXISTS (SELECT 1 FROM quotationtransaction t WHERE t.quotationid = m.quotationid)")
                + db.Execute("DELETE FROM quotationtransaction t WHERE NOT EXISTS (SELECT 1 FROM quotationmaster m WHERE m.quotationid = t.quotationid)");
        }

        // Is this customer text a cash-customer id of a quotation?
        public DataTable cash()
        {
            // An empty table means no quotation has this other-customer text.
            return db.GetTable("SELECT quotationid FROM quotationmaster WHERE othercust = @p0", Lblcash);
        }

        // [0] Rate, [1] ProductName, [2] Pcs (pieces per unit) of the product with this code.
        public DataTable GetProductData()
        {
            // TxtProductCode wins. DpdProductCode is used only when TxtProductCode is null, not
            // when it is empty.
            return db.GetTable("SELECT price AS \"Rate\", productname AS \"ProductName\", pcsctn AS \"Pcs\" FROM productmaster WHERE productcode = @p0",
                TxtProductCode ?? DpdProductCode);
        }

        // The print of the quotation just saved: its header, sales person, reference and lines.
        public DataTable GetReport()
        {
            // The inner JOIN on lines means a quotation with no lines yields no rows. Sales person
            // and reference are LEFT JOINs, so missing ones come back null, and the header fields
            // repeat on each line row.
            return db.GetTable(
                "SELECT m.quotationid AS \"QuotationId\", to_char(m.qdate, 'DD/MM/YYYY') AS \"Date\", " +
                "CASE WHEN COALESCE(m.othercust, '0') = '0' THEN m.custid ELSE m.othercust END AS \"CustomerName\", " +
                "m.address AS \"Address\", m.billno AS \"BillNo\", to_char(m.duedate, 'DD/MM/YYYY') AS \"DueDate\", " +
                "e.employeename AS \"SalesPerson\", r.referencename AS \"ReferenceName\", t.productcode AS \"ProductCode\", " +
                "t.productname AS \"ProductName\", t.description AS \"Description\", t.quantity AS \"Quantity\", t.loose AS \"Loose\", " +
                "t.rate AS \"Rate\", t.discountper AS \"DiscountPer\", t.amount AS \"Amount\", m.totquantity AS \"TotQuantity\", " +
                "m.totamt AS \"TotAmt\", m.discamount AS \"DiscAmount\", m.netamount AS \"NetAmount\", m.narration AS \"Narration\" " +
                "FROM quotationmaster m JOIN quotationtransaction t ON t.quotationid = m.quotationid " +
                "LEFT JOIN employeemaster e ON e.employeeid = m.salesperson LEFT JOIN referencemaster r ON r.referenceid = m.refid " +
                "WHERE m.quotationid::text = @p0 ORDER BY t.qtid", LblquotationId);
        }
    }
}
