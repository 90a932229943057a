/*
 * Keeps miscellaneous expenses in miscexpenses. The page sets the input properties and FAED, and
 * AddEditDeleteRecord then adds, edits or deletes one row. InitialDetails, SearchRecord and
 * GetMiscellReport read the rows back with the dates formatted as text.
 */
using System.Data;

namespace LorvaFenLib
{
    public class MiscelleneousExpancesClass
    {
        private DBConnection db = new DBConnection();

        public string LblExpanceID { get; set; }
        /// <summary>
        /// 'A', 'E' or 'D' picks the action in AddEditDeleteRecord. Any other value, null included,
        /// changes nothing and returns 0.
        /// </summary>
        public string FAED { get; set; }
        public string TxtDate { get; set; }
        public string TxtDescription { get; set; }
        public string TxtAmount { get; set; }
        public string DpdPaymentMode { get; set; }
        public string TxtBankName { get; set; }
        public string TxtBranchName { get; set; }
        public string TxtChequeNo { get; set; }
        public string TxtChequeDate { get; set; }
        public string TxtChequeAmount { get; set; }
        public string LblBranchId { get; set; }
        public string TxtExpanseDateSrch { get; set; }

        // The grid's columns after its button column: dates as dd-MMM-yyyy, the form the page's
        // calendars write and the save reads back.
        private const string ExpenseList = "SELECT expanceid AS \"ExpanceID\", to_char(expdate, 'DD-Mon-YYYY') AS \"Date\", "
            + "description AS \"Description\", amount AS \"Amount\", paymentmode AS \"PaymentMode\", bankname AS \"BankName\", "
            + "branchname AS \"BranchName\", chequeno AS \"ChequeNo\", to_char(chequedate, 'DD-Mon-YYYY') AS \"ChequeDate\", "
            + "chequeamount AS \"ChequeAmount\" FROM miscexpenses ";

        public DataTable InitialDetails()
        {
            // Lists every branch's expenses, highest expanceid first.
            return db.GetTable(ExpenseList + "ORDER BY expanceid DESC");
        }

        public DataTable SearchRecord()
        {
            // An empty search date becomes NULL, and expdate = NULL is never true, so an empty box
            // returns no rows rather than all of them.
            return db.GetTable(ExpenseList + "WHERE expdate = NULLIF(@p0, '')::date ORDER BY expanceid DESC", TxtExpanseDateSrch);
        }

        public int AddEditDeleteRecord()
        {
            // Parameters follow the column list in order. Cheque date and amount turn empty text
            // into NULL so cash expenses can leave them blank, while the date and amount are
            // passed as given.
            if (FAED == "A")
                return db.Execute("INSERT INTO miscexpenses (expdate, description, amount, paymentmode, bankname, branchname, chequeno, chequedate, chequeamount, branchid) "
                    + "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, NULLIF(@p7, '')::date, NULLIF(@p8, '')::numeric, @p9)",
                    TxtDate, TxtDescription, TxtAmount, DpdPaymentMode, TxtBankName, TxtBranchName, TxtChequeNo, TxtChequeDate, TxtChequeAmount, LblBranchId);
            // Takes the same ten values as the insert plus @p10, the id of the row to change. An
            // id that matches nothing updates no row.
            if (FAED == "E")
                return db.Execute("UPDATE miscexpenses SET expdate = @p0, description = @p1, amount = @p2, paymentmode = @p3, bankname = @p4, branchname = @p5, "
                    + "chequeno = @p6, chequedate = NULLIF(@p7, '')::date, chequeamount = NULLIF(@p8, '')::numeric, branchid = @p9 WHERE expanceid = @p10",
                    TxtDate, TxtDescription, TxtAmount, DpdPaymentMode, TxtBankName, TxtBranchName, TxtChequeNo, TxtChequeDate, TxtChequeAmount, LblBranchId, LblExpanceID);
            if (FAED == "D")
                return db.Execute("DELETE FROM miscexpenses WHERE expanceid = @p0", LblExpanceID);
            return 0;
        }

        public DataTable GetDPD()
        {
            return db.GetTable("SELECT branchname AS \"BranchName\", branchid AS \"BranchID\" FROM branchmaster ORDER BY branchid");
        }

        // The rows of the report table MisclDS: the expenses of branch LblBranchId.
        public DataTable GetMiscellReport()
        {
            // Sorting by the date column, not the formatted text, gives calendar order, which
            // DD-Mon-YYYY text would not. expanceid breaks ties within a day.
            return db.GetTable("SELECT to_char(expdate, 'DD-Mon-YYYY') AS \"Date\", description AS \"Description\", amount AS \"Amount\", "
                + "paymentmode AS \"PaymentMode\", bankname AS \"BankName\", branchname AS \"BranchName\", chequeno AS \"ChequeNo\", "
                + "to_char(chequedate, 'DD-Mon-YYYY') AS \"ChequeDate\", chequeamount AS \"ChequeAmount\" "
                + "FROM miscexpenses WHERE branchid = @p0 ORDER BY expdate, expanceid", LblBranchId);
        }
    }
}
