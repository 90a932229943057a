/*
 * Keeps the customer records together with their account group and reference. It lists customers
 * with the names of both, fills the group and reference lists, counts name clashes, and adds,
 * edits or deletes a customer. DpdGroupName and DpdRefName carry IDs, not names, since they are
 * cast to int and stored in accgrpid and referenceid. Blank text for numbers and dates becomes
 * NULL through NULLIF, so empty boxes do not fail the casts.
 */
using System.Data;

namespace LorvaFenLib
{
    public class CustomerMasterClass
    {
        private DBConnection db = new DBConnection();

        public string LblCustomerID { get; set; }
        public string FAED { get; set; }
        public string TxtCustomerName { get; set; }
        public string DpdGroupName { get; set; }
        public string TxtAddress { get; set; }
        public string TxtCity { get; set; }
        public string TxtPinCode { get; set; }
        public string TxtTelephoneNo { get; set; }
        public string TxtMobile { get; set; }
        public string TxtEmail { get; set; }
        public string TxtDiscount { get; set; }
        public string TxtCreditPeriod { get; set; }
        public string TxtOpening { get; set; }
        public string TxtClosing { get; set; }
        public string TxtOnDate { get; set; }
        public string CbType { get; set; }
        public string DpdRefName { get; set; }
        public string BranchID { get; set; }

        // Column order is read by position by the page's search.
        public DataTable InitialDetails()
        {
            // The LEFT JOINs keep customers that have no group or reference, giving null names for
            // those. OnDate comes back as text in DD/MM/YYYY form.
            return db.GetTable(@"SELECT g.groupname AS ""GroupName"", r.referencename AS ""ReferenceName"", c.customerid AS ""CustomerId"",
                c.customername AS ""CustomerName"", c.accgrpid AS ""AccGrpId"", c.address AS ""Address"", c.city AS ""City"",
                c.pincode AS ""PinCode"", c.telephoneno AS ""TelephoneNo"", c.mobile AS ""Mobile"", c.email AS ""Email"",
                c.discount AS ""Discount"", c.creditperiod AS ""CreditPeriod"", c.opening AS ""Opening"", c.closing AS ""Closing"",
                to_char(c.ondate, 'DD/MM/YYYY') AS ""OnDate"", c.type AS ""Type""
                FROM customermaster c LEFT JOIN accountgroupmaster g ON g.accgrpid = c.accgrpid
                LEFT JOIN referencemaster r ON r.referenceid = c.referenceid ORDER BY c.customerid");
        }

        /// <summary>
        /// Name and ID pairs of every account group, sorted by name, so a chosen entry yields the
        /// accgrpid that is stored.
        /// </summary>
        public DataTable GetAccountGroupName()
        {
            return db.GetTable(@"SELECT groupname AS ""GroupName"", accgrpid AS ""AccGrpId"" FROM accountgroupmaster ORDER BY groupname");
        }

        /// <summary>
        /// Name and ID pairs of every reference, sorted by name; the ID is what goes into
        /// referenceid.
        /// </summary>
        public DataTable GetReferenceName()
        {
            return db.GetTable(@"SELECT referencename AS ""ReferenceName"", referenceid AS ""ReferenceID"" FROM referencemaster ORDER BY referencename");
        }

        public int DuplicateRecord()
        {
            // Counts customers with this name, ignoring case; the count does not depend on FAED or
            // the customer ID.
            return System.Convert.ToInt32(db.Scalar("SELECT count(*) FROM customermaster WHERE lower(customername) = lower(@p0)", TxtCustomerName));
        }

        public int AddEditDeleteRecord()
        {
            // Delete is handled before the value array is built, because it needs only the ID.
            if (FAED == "D")
                return db.Execute("DELETE FROM customermaster WHERE customerid = @p0::int", LblCustomerID);
            // Each value's index in this array is its parameter number. @p0 is the ID, which only
            // the edit's WHERE uses, so the INSERT starts at @p1.
            object[] values = { LblCustomerID, TxtCustomerName, DpdGroupName, TxtAddress, TxtCity, TxtPinCode, TxtTelephoneNo, TxtMobile, TxtEmail,
                TxtDiscount, TxtCreditPeriod, TxtOpening, TxtClosing, TxtOnDate, CbType, DpdRefName, BranchID };
            // accgrpid (@p2) and referenceid (@p15) have no NULLIF, so both must hold an ID; a
            // blank would fail the int cast. Returns the rows changed.
            if (FAED == "A")
                return db.Execute(@"INSERT INTO customermaster (customername, accgrpid, address, city, pincode, telephoneno, mobile, email,
                    discount, creditperiod, opening, closing, ondate, type, referenceid, branchid)
                    VALUES (@p1, @p2::int, @p3, @p4, @p5, @p6, @p7, @p8, NULLIF(@p9, '')::numeric, NULLIF(@p10, '')::int,
                    NULLIF(@p11, '')::numeric, NULLIF(@p12, '')::numeric, NULLIF(@p13, '')::date, @p14, @p15::int, NULLIF(@p16, '')::int)", values);
            if (FAED == "E")
                return db.Execute(@"UPDATE customermaster SET customername = @p1, accgrpid = @p2::int, address = @p3, city = @p4, pincode = @p5,
                    telephoneno = @p6, mobile = @p7, email = @p8, discount = NULLIF(@p9, '')::numeric, creditperiod = NULLIF(@p10, '')::int,
                    opening = NULLIF(@p11, '')::numeric, closing = NULLIF(@p12, '')::numeric, ondate = NULLIF(@p13, '')::date,
                    type = @p14, referenceid = @p15::int, branchid = NULLIF(@p16, '')::int
                    WHERE customerid = @p0::int", values);
            return 0;
        }
    }
}
