/*
 * Reads and writes supplier payment instalments in the payments table, and builds two supplier
 * reports from inwardsmaster, suppliermaster and branchmaster. A page fills the public string
 * properties and then calls one method. Each method runs a single parameterised query through the
 * db helper, passing property values in order so they line up with @p0, @p1 and on. Values() fixes
 * the order of the fourteen payment fields, which SetValues, SamePayment and the INSERT all rely
 * on. AddEditDeleteRecord picks delete, edit, overwrite or insert from FAED and FlgUORI.
 */
using System.Collections.Generic;
using System.Data;

namespace LorvaFenLib
{
    // Payments to suppliers (table payments), one row per instalment given against a purchase
    // (inwardsmaster); the supplier account and supplier outstanding reports. A supplier or branch
    // of "0" ("select") or none means all.
    public class PaymentClass
    {
        /// <summary>
        /// One helper per instance, shared by every query in the class.
        /// </summary>
        private DBConnection db = new DBConnection();

        public string LblPaymentId { get; set; }
        /// <summary>
        /// Read by AddEditDeleteRecord: "D" deletes, "E" edits, and any other value, null included,
        /// falls through to the add path.
        /// </summary>
        public string FAED { get; set; }
        public string flg { get; set; }
        public string TxtInwardsId { get; set; }
        public string TxtDate { get; set; }
        public string TxtAmount { get; set; }
        public string DpdSupplierName { get; set; }
        public string TxtAmountGiven { get; set; }
        public string TxtBalanceAmount { get; set; }
        public string TxtTotalAmountReceived { get; set; }
        public string DpdPaymentMode { get; set; }
        public string TxtBankName { get; set; }
        public string TxtBranchName { get; set; }
        public string TxtChequeNo { get; set; }
        public string TxtChequeDate { get; set; }
        public string TxtChequeAmount { get; set; }
        public string LUser { get; set; }
        /// <summary>
        /// Read only on the add path; a char defaults to '\0', so unless it is set to 'U' the add
        /// path inserts a new row.
        /// </summary>
        public char FlgUORI { get; set; }
        public string TxtInwardsIdSrch { get; set; }
        public string DpdSupplierNameSelection { get; set; }
        public string TxtSupplierNameSrch { get; set; }
        public string TxtSupplierDateSrch { get; set; }
        public string DpdSupplierName1 { get; set; }
        public string LblBranchId { get; set; }

        // The grid's columns, cells 2-14 in order, with PaymentId as its DataKey.
        private const string PaymentList =
            "SELECT p.paymentid AS \"PaymentId\", p.inwardsid AS \"InwardsId\", s.suppliername AS \"SupplierName\", p.paymentdate AS \"PaymentDate\", " +
            "p.amount AS \"Amount\", p.amountgiven AS \"AmountGiven\", p.balanceamount AS \"BalanceAmount\", p.totalamountreceived AS \"TotalAmountReceived\", " +
            "p.paymentmode AS \"PaymentMode\", p.bankname AS \"BankName\", p.branchname AS \"BranchName\", p.chequeno AS \"ChequeNo\", " +
            "p.chequedate AS \"ChequeDate\", p.chequeamount AS \"ChequeAmount\" " +
            "FROM payments p LEFT JOIN suppliermaster s ON s.supplierid = p.supplierid ";

        /// <summary>
        /// Newest payment id first. It starts with a space because the WHERE strings before it end
        /// without one, just as PaymentList ends with a space so a WHERE can follow.
        /// </summary>
        private const string OrderList = " ORDER BY p.paymentid DESC";

        // The same payment already saved: same purchase, date, amount given and total.
        private const string SamePayment =
            "FROM payments WHERE inwardsid = @p0 AND paymentdate = NULLIF(@p1, '')::date " +
            "AND amountgiven = NULLIF(@p4, '')::numeric AND totalamountreceived = NULLIF(@p6, '')::numeric";

        private const string SetValues =
            "inwardsid = @p0, paymentdate = NULLIF(@p1, '')::date, amount = NULLIF(@p2, '')::numeric, supplierid = @p3::int, " +
            "amountgiven = NULLIF(@p4, '')::numeric, balanceamount = NULLIF(@p5, '')::numeric, totalamountreceived = NULLIF(@p6, '')::numeric, " +
            "paymentmode = @p7, bankname = @p8, branchname = @p9, chequeno = @p10, chequedate = NULLIF(@p11, '')::date, " +
            "chequeamount = NULLIF(@p12, '')::numeric, luser = @p13";

        public DataTable InitialDetails()
        {
            // Every payment, unfiltered, including those whose supplier row is missing (NULL name)
            // because of the LEFT JOIN.
            return db.GetTable(PaymentList + OrderList);
        }

        public DataTable SearchRecord()
        {
            // TxtInwardsIdSrch is compared as given with inwardsid; an unmatched id gives an empty
            // table.
            return db.GetTable(PaymentList + "WHERE p.inwardsid = @p0" + OrderList, TxtInwardsIdSrch);
        }

        // By the supplier chosen in the list, or by a part of the supplier's name.
        public DataTable SearchSupplierRecord()
        {
            // Any non-null name, even an empty one, takes this path. For example, "" gives the
            // pattern '%%', which matches every payment with a supplier row, while a missing
            // supplier has a NULL name and is left out.
            if (TxtSupplierNameSrch != null)
                return db.GetTable(PaymentList + "WHERE s.suppliername ILIKE '%' || @p0 || '%'" + OrderList, TxtSupplierNameSrch);
            // With no name, the chosen supplier id filters; null or "0" returns every payment, and
            // any other value must cast to an integer.
            return db.GetTable(PaymentList + "WHERE (@p0 = '0' OR p.supplierid = @p0::int)" + OrderList, DpdSupplierNameSelection ?? "0");
        }

        public DataTable SearchDatePaymentWise()
        {
            // An empty date becomes NULL, and an equality test with NULL is never true, so an
            // empty search returns no rows.
            return db.GetTable(PaymentList + "WHERE p.paymentdate = NULLIF(@p0, '')::date" + OrderList, TxtSupplierDateSrch);
        }

        public DataTable GetSupplierName()
        {
            // Alphabetical; SupplierID is the id the other queries cast with ::int.
            return db.GetTable("SELECT suppliername AS \"SupplierName\", supplierid AS \"SupplierID\" FROM suppliermaster ORDER BY suppliername");
        }

        public DataTable GetDPD()
        {
            return db.GetTable("SELECT branchname AS \"BranchName\", branchid AS \"BranchID\" FROM branchmaster ORDER BY branchid");
        }

        // The purchase: [0] its supplier, [1] its total.
        public DataTable GetAmountDetails()
        {
            // An empty table means no purchase has that id.
            return db.GetTable("SELECT supplierid AS \"SupplierID\", totalamount AS \"TotalAmount\" FROM inwardsmaster WHERE inwardsid = @p0", TxtInwardsId);
        }

        // The purchase's latest payment: [1] balance, [2] total given so far.
        public DataTable GetInwardIdDetails()
        {
            // DESC LIMIT 1 takes the instalment with the highest paymentid, not the latest date.
            // [0] is PaymentId, and no rows means nothing has been paid yet against the purchase.
            return db.GetTable(
                "SELECT paymentid AS \"PaymentId\", balanceamount AS \"BalanceAmount\", totalamountreceived AS \"TotalAmountReceived\" " +
                "FROM payments WHERE inwardsid = @p0 ORDER BY paymentid DESC LIMIT 1", TxtInwardsId);
        }

        public DataTable ChkRecords()
        {
            // A row comes back only when the purchase exists.
            return db.GetTable("SELECT inwardsid AS \"InwardsId\" FROM inwardsmaster WHERE inwardsid = @p0", TxtInwardsId);
        }

        public DataTable ChkPayment()
        {
            // All fourteen values are passed so the positions line up, though SamePayment reads
            // only @p0, @p1, @p4 and @p6. An empty date or amount becomes NULL and then matches
            // nothing.
            return db.GetTable("SELECT paymentid AS \"PaymentId\" " + SamePayment, Values());
        }

        // "A": 'I' adds the instalment, 'U' saves over the same payment saved before; "E" saves over
        // payment LblPaymentId; "D" deletes it. Returns the number of rows saved or deleted.
        public int AddEditDeleteRecord()
        {
            // Delete needs only LblPaymentId as @p0, so it runs before the field values are
            // gathered.
            if (FAED == "D")
                return db.Execute("DELETE FROM payments WHERE paymentid = @p0::int", LblPaymentId);
            List<object> args = new List<object>(Values());
            if (FAED == "E")
            {
                // Appended after the fourteen values, so the payment id becomes @p14 in the WHERE
                // clause.
                args.Add(LblPaymentId);
                return db.Execute("UPDATE payments SET " + SetValues + " WHERE paymentid = @p14::int", args.ToArray());
            }
            // Overwrites the matching payment with the highest paymentid; when none matches, the
            // subquery yields NULL and 0 rows are updated.
            if (FlgUORI == 'U')
                return db.Execute("UPDATE payments SET " + SetValues + " WHERE paymentid = (SELECT MAX(paymentid) " + SamePayment + ")", args.ToArray());
            // The column list follows the order of Values(), so @p3 lands in supplierid and @p13
            // in luser.
            return db.Execute(
                "INSERT INTO payments (inwardsid, paymentdate, amount, supplierid, amountgiven, balanceamount, totalamountreceived, paymentmode, " +
                "bankname, branchname, chequeno, chequedate, chequeamount, luser) VALUES (@p0, NULLIF(@p1, '')::date, NULLIF(@p2, '')::numeric, @p3::int, " +
                "NULLIF(@p4, '')::numeric, NULLIF(@p5, '')::numeric, NULLIF(@p6, '')::numeric, @p7, @p8, @p9, @p10, NULLIF(@p11, '')::date, " +
                "NULLIF(@p12, '')::numeric, @p13)", args.ToArray());
        }

        private object[] Values()
        {
            // Each position here is the @p number used by SetValues, SamePayment and the INSERT,
            // so inserting or reordering a field shifts every later parameter.
            return new object[] { TxtInwardsId, TxtDate, TxtAmount, DpdSupplierName, TxtAmountGiven, TxtBalanceAmount, TxtTotalAmountReceived,
                DpdPaymentMode, TxtBankName, TxtBranchName, TxtChequeNo, TxtChequeDate, TxtChequeAmount, LUser };
        }

        // The supplier's account in the branch: each purchase, then each payment against it, by date.
        public DataTable GetReportAccount()
        {
            // Purchase rows carry k = 0 and id = 0; payment rows carry k = 1 and their paymentid.
            // So on one date, a purchase sorts before payments, and payments follow in id order.
            // Rows are sorted by supplier, branch and date across all purchases. A NULL
            // paymentmode still yields 'Payment ' through COALESCE. Null or "0" for supplier or
            // branch drops that filter.
            return db.GetTable(
                "SELECT \"SupplierName\", \"BranchName\", to_char(d, 'DD/MM/YYYY') AS \"Date\", \"InwardsId\", \"Particulars\", \"Purchase\", \"Payment\" FROM (" +
                "SELECT s.suppliername AS \"SupplierName\", b.branchname AS \"BranchName\", m.inwardsdate AS d, 0 AS k, 0 AS id, m.inwardsid AS \"InwardsId\", " +
                "'Purchase' AS \"Particulars\", m.totalamount AS \"Purchase\", NULL::numeric AS \"Payment\", m.supplierid, m.branchid " +
                "FROM inwardsmaster m JOIN suppliermaster s ON s.supplierid = m.supplierid JOIN branchmaster b ON b.branchid = m.branchid " +
                "UNION ALL " +
                "SELECT s.suppliername, b.branchname, p.paymentdate, 1, p.paymentid, p.inwardsid, 'Payment ' || COALESCE(p.paymentmode, ''), NULL, p.amountgiven, m.supplierid, m.branchid " +
                "FROM payments p JOIN inwardsmaster m ON m.inwardsid = p.inwardsid JOIN suppliermaster s ON s.supplierid = m.supplierid JOIN branchmaster b ON b.branchid = m.branchid" +
                ") a WHERE (@p0 = '0' OR supplierid = @p0::int) AND (@p1 = '0' OR branchid = @p1::int) " +
                "ORDER BY \"SupplierName\", \"BranchName\", d, k, id", DpdSupplierName1 ?? "0", LblBranchId ?? "0");
        }

        // Per supplier, what its purchases in the branch came to, what was given against them and
        // what is still owed.
        public DataTable GetSupplierOutstanding()
        {
            // Payments are summed per purchase before the join, so each purchase total counts
            // once. For example, a purchase of 1000 with payments of 300 and 200 gives 1000, 500
            // and 500, where a direct join would add 1000 twice. A purchase with no payments
            // counts 0 given. Grouping by supplierid keeps same-named suppliers apart.
            return db.GetTable(
                "SELECT s.suppliername AS \"SupplierName\", SUM(m.totalamount) AS \"PurchaseAmount\", SUM(COALESCE(g.given, 0)) AS \"AmountGiven\", " +
                "SUM(m.totalamount - COALESCE(g.given, 0)) AS \"Outstanding\" " +
                "FROM inwardsmaster m JOIN suppliermaster s ON s.supplierid = m.supplierid " +
                "LEFT JOIN (SELECT inwardsid, SUM(amountgiven) AS given FROM payments GROUP BY inwardsid) g ON g.inwardsid = m.inwardsid " +
                "WHERE (@p0 = '0' OR m.branchid = @p0::int) GROUP BY s.supplierid, s.suppliername ORDER BY s.suppliername", LblBranchId ?? "0");
        }
    }
}
