/*
 * Reads and writes customer receipt instalments in the paymentreceived table, and builds a
 * customer account report from outwardmaster, customermaster and branchmaster. Receipts hold no
 * customer column, so every query reaches the customer through the sale's customerid. A page fills
 * the string properties and then calls one method, each running a single parameterised query on
 * the db helper with values in @p0 order. Values() fixes the fourteen receipt fields shared by
 * SetValues, SameReceipt and the INSERT. AddEditDeleteRecord picks delete, edit, overwrite or
 * insert from FAED and FlgUORI.
 */
using System.Collections.Generic;
using System.Data;

namespace LorvaFenLib
{
    // Receipts from customers (table paymentreceived), one row per instalment received against a
    // sale (outwardmaster); the customer account report. The customer of a receipt is its sale's.
    // A customer or branch of "0" ("Select") or none means all.
    public class PaymentReceivedClass
    {
        /// <summary>
        /// One helper per instance, shared by every query in the class.
        /// </summary>
        private DBConnection db = new DBConnection();

        public string LUser { get; set; }
        public string LblPaymentReceivedId { get; set; }
        /// <summary>
        /// Read by AddEditDeleteRecord: "D" deletes, "E" edits, and any other value, null included,
        /// falls through to the add path.
        /// </summary>
        public string FAED { get; set; }
        public string FAED1 { get; set; }
        public string Txtbch { get; set; }
        public string DpdCustomerName { get; set; }
        public string TxtOutWardId { get; set; }
        public string TxtDate { get; set; }
        public string TxtAmount { get; set; }
        public string TxtAmountReceived { get; set; }
        public string TxtBalanceAmount { get; set; }
        public string TxtTotalAmtReceived { get; set; }
        public string DpdPaymentMode { get; set; }
        public string TxtBankName { get; set; }
        public string TxtBranchName { get; set; }
        public string TxtChequeNo { get; set; }
        public string TxtChequeDate { get; set; }
        public string TxtChequeAmount { get; set; }
        public string LblBranchId { get; set; }
        public string LblCustomerName { get; set; }
        /// <summary>
        /// Read only on the add path; the default '\0' means insert unless it is set to 'U'.
        /// </summary>
        public char FlgUORI { get; set; }
        public string DpdSrchPmntCust { get; set; }
        public string TxtOutwardIdSrch { get; set; }
        public string TxtCustNameSrch { get; set; }
        public string DpdCustName { get; set; }

        // The grid's columns, cells 0-13 in order, with PaymentReceivedId as its DataKey.
        private const string ReceiptList =
            "SELECT r.paymentreceivedid AS \"PaymentReceivedId\", r.outwardid AS \"OutwardId\", c.customername AS \"CustomerName\", r.receiptdate AS \"Date\", " +
            "r.amount AS \"Amount\", r.amountreceived AS \"AmountReceived\", r.balanceamount AS \"BalanceAmount\", r.totalamtreceived AS \"TotalAmtReceived\", " +
            "r.paymentmode AS \"PaymentMode\", r.bankname AS \"BankName\", r.branchname AS \"BranchName\", r.chequeno AS \"ChequeNo\", " +
            "r.chequedate AS \"ChequeDate\", r.chequeamount AS \"ChequeAmount\" " +
            "FROM paymentreceived r JOIN outwardmaster m ON m.outwardid = r.outwardid LEFT JOIN customermaster c ON c.customerid = m.customerid ";

        /// <summary>
        /// Starts with a space because the WHERE strings before it end without one.
        /// </summary>
        private const string OrderList = " ORDER BY r.paymentreceivedid DESC";

        /// <summary>
        /// Ends with a space so a WHERE or ORDER BY can follow; shared by the three customer lists.
        /// </summary>
        private const string Customers = "SELECT customername AS \"CustomerName\", customerid AS \"CustomerID\" FROM customermaster ";

        // The same receipt already saved: same sale, date, amount received and total.
        private const string SameReceipt =
            "FROM paymentreceived WHERE outwardid = NULLIF(@p0, '')::int AND receiptdate = NULLIF(@p1, '')::date " +
            "AND amountreceived = NULLIF(@p3, '')::numeric AND totalamtreceived = NULLIF(@p5, '')::numeric";

        private const string SetValues =
            "outwardid = NULLIF(@p0, '')::int, receiptdate = NULLIF(@p1, '')::date, amount = NULLIF(@p2, '')::numeric, " +
            "amountreceived = NULLIF(@p3, '')::numeric, balanceamount = NULLIF(@p4, '')::numeric, totalamtreceived = NULLIF(@p5, '')::numeric, " +
            "paymentmode = @p6, bankname = @p7, branchname = @p8, chequeno = @p9, chequedate = NULLIF(@p10, '')::date, " +
            "chequeamount = NULLIF(@p11, '')::numeric, branchid = NULLIF(@p12, '')::int, luser = @p13";

        public DataTable InitialDetails()
        {
            // Only receipts whose sale exists are listed, since the join to outwardmaster is
            // inner; a missing customer shows a NULL name.
            return db.GetTable(ReceiptList + OrderList);
        }

        public DataTable SearchRecord()
        {
            // outwardid is cast to text, so the entry must match the digits exactly. For example,
            // "12" finds sale 12, but "012" or " 12" do not, and non-numeric text returns nothing
            // rather than failing.
            return db.GetTable(ReceiptList + "WHERE r.outwardid::text = @p0" + OrderList, TxtOutwardIdSrch);
        }

        public DataTable SearchDateWise()
        {
            // The date comes from TxtCustNameSrch; empty becomes NULL and matches no row.
            return db.GetTable(ReceiptList + "WHERE r.receiptdate = NULLIF(@p0, '')::date" + OrderList, TxtCustNameSrch);
        }

        public DataTable SearchRecordCustomerWise()
        {
            // Unfiltered: every receipt, grouped by customer name and newest first within each. In
            // PostgreSQL's ascending order, NULL names from missing customer rows come last.
            return db.GetTable(ReceiptList + "ORDER BY c.customername, r.paymentreceivedid DESC");
        }

        public DataTable GetPermntCustSearch()
        {
            // Filters on the sale's customerid; null or "0" returns every receipt.
            return db.GetTable(ReceiptList + "WHERE (@p0 = '0' OR m.customerid = @p0::int)" + OrderList, DpdSrchPmntCust ?? "0");
        }

        public DataTable GetCustomerName()
        {
            // Every customer type, the same list CustomerSelection returns.
            return db.GetTable(Customers + "ORDER BY customername");
        }

        public DataTable CustomerSelection()
        {
            return db.GetTable(Customers + "ORDER BY customername");
        }

        // Permanent customers (type 'P'), not the walk-in ones of cash sales.
        public DataTable GetPermntCustdpd()
        {
            return db.GetTable(Customers + "WHERE type = 'P' ORDER BY customername");
        }

        public DataTable GetDPD()
        {
            return db.GetTable("SELECT branchname AS \"BranchName\", branchid AS \"BranchID\" FROM branchmaster ORDER BY branchid");
        }

        // The sale's customer.
        public DataTable GetData()
        {
            // Matches the sale id as text, as SearchRecord does. A sale with no customer row gives
            // one row with a NULL name; an unknown sale gives none.
            return db.GetTable(
                "SELECT c.customername AS \"CustomerName\" FROM outwardmaster m LEFT JOIN customermaster c ON c.customerid = m.customerid " +
                "WHERE m.outwardid::text = @p0", TxtOutWardId);
        }

        // The sale: [0] its customer, [1] its net total.
        public DataTable GetSalesMasterData()
        {
            // Same lookup as GetData plus netamount, the figure the account report lists under
            // Sale.
            return db.GetTable(
                "SELECT c.customername AS \"CustomerName\", m.netamount AS \"NetAmount\" FROM outwardmaster m " +
                "LEFT JOIN customermaster c ON c.customerid = m.customerid WHERE m.outwardid::text = @p0", TxtOutWardId);
        }

        // The sale's latest receipt: [0] balance, [1] total received so far.
        public DataTable GetOutwardIdDetails()
        {
            // Newest receipt by id, not by date; an empty table means nothing has been received
            // yet.
            return db.GetTable(
                "SELECT balanceamount AS \"BalanceAmount\", totalamtreceived AS \"TotalAmtReceived\" FROM paymentreceived " +
                "WHERE outwardid::text = @p0 ORDER BY paymentreceivedid DESC LIMIT 1", TxtOutWardId);
        }

        // Receipts of the sale.
        public DataTable ChkRecords()
        {
            // Any row means the sale already has at least one receipt.
            return db.GetTable("SELECT paymentreceivedid AS \"PaymentReceivedId\" FROM paymentreceived WHERE outwardid::text = @p0", TxtOutWardId);
        }

        public DataTable ChkPayment()
        {
            // All fourteen values are passed to keep positions, though SameReceipt reads only @p0,
            // @p1, @p3 and @p5. Here outwardid is compared as an int, unlike the text match of the
            // lookups.
            return db.GetTable("SELECT paymentreceivedid AS \"PaymentReceivedId\" " + SameReceipt, Values());
        }

        // "A": 'I' adds the instalment, 'U' saves over the same receipt saved before; "E" saves over
        // receipt LblPaymentReceivedId; "D" deletes it. Returns the number of rows saved or deleted.
        public int AddEditDeleteRecord()
        {
            // Delete needs only the receipt id as @p0, so it runs before the field values are
            // gathered.
            if (FAED == "D")
                return db.Execute("DELETE FROM paymentreceived WHERE paymentreceivedid = @p0::int", LblPaymentReceivedId);
            List<object> args = new List<object>(Values());
            if (FAED == "E")
            {
                // Appended last, so the receipt id becomes @p14.
                args.Add(LblPaymentReceivedId);
                return db.Execute("UPDATE paymentreceived SET " + SetValues + " WHERE paymentreceivedid = @p14::int", args.ToArray());
            }
            // Overwrites the matching receipt with the highest id; with no match, the subquery is
            // NULL and 0 rows change.
            if (FlgUORI == 'U')
                return db.Execute("UPDATE paymentreceived SET " + SetValues + " WHERE paymentreceivedid = (SELECT MAX(paymentreceivedid) " + SameReceipt + ")", args.ToArray());
            // The column list follows Values(), so @p12 fills branchid and @p13 fills luser.
            return db.Execute(
                "INSERT INTO paymentreceived (outwardid, receiptdate, amount, amountreceived, balanceamount, totalamtreceived, paymentmode, " +
                "bankname, branchname, chequeno, chequedate, chequeamount, branchid, luser) VALUES (NULLIF(@p0, '')::int, NULLIF(@p1, '')::date, " +
                "NULLIF(@p2, '')::numeric, NULLIF(@p3, '')::numeric, NULLIF(@p4, '')::numeric, NULLIF(@p5, '')::numeric, @p6, @p7, @p8, @p9, " +
                "NULLIF(@p10, '')::date, NULLIF(@p11, '')::numeric, NULLIF(@p12, '')::int, @p13)", args.ToArray());
        }

        private object[] Values()
        {
            // Positions are the @p numbers of SetValues, SameReceipt and the INSERT; reordering
            // shifts every later parameter.
            return new object[] { TxtOutWardId, TxtDate, TxtAmount, TxtAmountReceived, TxtBalanceAmount, TxtTotalAmtReceived, DpdPaymentMode,
                TxtBankName, TxtBranchName, TxtChequeNo, TxtChequeDate, TxtChequeAmount, Txtbch, LUser };
        }

        // The customer's account in the branch: each sale, then each receipt against it, by date.
        public DataTable GetReportAccount()
        {
            // Sale rows use k = 0 and id = 0; receipts use k = 1 and their id, so on one date the
            // sale precedes its receipts, which follow in id order. Inner joins leave out sales
            // whose customer or branch row is missing. A NULL paymentmode gives 'Receipt '. Null
            // or "0" drops the customer or branch filter; other values must be integers.
            return db.GetTable(
                "SELECT \"CustomerName\", \"BranchName\", to_char(d, 'DD/MM/YYYY') AS \"Date\", \"OutwardId\", \"Particulars\", \"Sale\", \"Receipt\" FROM (" +
                "SELECT c.customername AS \"CustomerName\", b.branchname AS \"BranchName\", m.outwarddate AS d, 0 AS k, 0 AS id, m.outwardid AS \"OutwardId\", " +
                "'Sale' AS \"Particulars\", m.netamount AS \"Sale\", NULL::numeric AS \"Receipt\", m.customerid, m.branchid " +
                "FROM outwardmaster m JOIN customermaster c ON c.customerid = m.customerid JOIN branchmaster b ON b.branchid = m.branchid " +
                "UNION ALL " +
                "SELECT c.customername, b.branchname, r.receiptdate, 1, r.paymentreceivedid, r.outwardid, 'Receipt ' || COALESCE(r.paymentmode, ''), NULL, r.amountreceived, m.customerid, m.branchid " +
                "FROM paymentreceived r JOIN outwardmaster m ON m.outwardid = r.outwardid JOIN customermaster c ON c.customerid = m.customerid JOIN branchmaster b ON b.branchid = m.branchid" +
                ") a WHERE (@p0 = '0' OR customerid = @p0::int) AND (@p1 = '0' OR branchid = @p1::int) " +
                "ORDER BY \"CustomerName\", \"BranchName\", d, k, id", DpdCustName ?? "0", LblBranchId ?? "0");
        }
    }
}
