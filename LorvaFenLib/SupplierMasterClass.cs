/*
 * Keeps the supplier table: the list with account group names, group choices, a name-clash count,
 * and insert, update or delete chosen by FAED. The write path builds one values array, and the
 * insert and the update each pick their fields from it by position. Both statements therefore
 * depend on the same property order.
 */
using System.Data;

namespace LorvaFenLib
{
    public class SupplierMasterClass
    {
        private DBConnection db = new DBConnection();

        public string LblSupplierID { get; set; }
        public string FAED { get; set; }
        public string TxtSupplierName { get; set; }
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

        // Column order is read by position by the page's search.
        public DataTable InitialDetails()
        {
            // The LEFT JOIN keeps suppliers whose group is missing. OnDate comes back as
            // DD/MM/YYYY text, with GroupName as the first column and SupplierID as the second.
            return db.GetTable(@"SELECT g.groupname AS ""GroupName"", s.supplierid AS ""SupplierID"", s.suppliername AS ""SupplierName"",
                s.accgrpid AS ""AccGrpId"", s.address AS ""Address"", s.city AS ""City"", s.pincode AS ""PinCode"",
                s.telephoneno AS ""TelephoneNo"", s.mobile AS ""Mobile"", s.email AS ""Email"", s.discount AS ""Discount"",
                s.creditperiod AS ""CreditPeriod"", s.opening AS ""Opening"", s.closing AS ""Closing"", to_char(s.ondate, 'DD/MM/YYYY') AS ""OnDate""
                FROM suppliermaster s LEFT JOIN accountgroupmaster g ON g.accgrpid = s.accgrpid ORDER BY s.supplierid");
        }

        public DataTable GetAccountGroupName()
        {
            return db.GetTable(@"SELECT groupname AS ""GroupName"", accgrpid AS ""AccGrpId"" FROM accountgroupmaster ORDER BY groupname");
        }

        public int DuplicateRecord()
        {
            // Counts every supplier with this name in any case, including the one being edited.
            return System.Convert.ToInt32(db.Scalar("SELECT count(*) FROM suppliermaster WHERE lower(suppliername) = lower(@p0)", TxtSupplierName));
        }

        public int AddEditDeleteRecord()
        {
            // Delete is checked before the array is built, because it needs only the id.
            if (FAED == "D")
                return db.Execute("DELETE FROM suppliermaster WHERE supplierid = @p0::int", LblSupplierID);
            // Entry i of this array fills @p{i}: 0 is the id, 1 the name, 2 the group, and so on
            // up to 13, the date. A new field has to go here and into both statements at the same
            // position.
            object[] values = { LblSupplierID, TxtSupplierName, DpdGroupName, TxtAddress, TxtCity, TxtPinCode, TxtTelephoneNo, TxtMobile, TxtEmail,
                TxtDiscount, TxtCreditPeriod, TxtOpening, TxtClosing, TxtOnDate };
            // The insert skips @p0, so the database assigns the id. A blank discount, credit
            // period, opening, closing or date stores NULL.
            if (FAED == "A")
                return db.Execute(@"INSERT INTO suppliermaster (suppliername, accgrpid, address, city, pincode, telephoneno, mobile, email,
                    discount, creditperiod, opening, closing, ondate)
                    VALUES (@p1, @p2::int, @p3, @p4, @p5, @p6, @p7, @p8, NULLIF(@p9, '')::numeric, NULLIF(@p10, '')::int,
                    NULLIF(@p11, '')::numeric, NULLIF(@p12, '')::numeric, NULLIF(@p13, '')::date)", values);
            // The update reuses the same array and uses @p0 as the key.
            if (FAED == "E")
                return db.Execute(@"UPDATE suppliermaster SET suppliername = @p1, accgrpid = @p2::int, address = @p3, city = @p4, pincode = @p5,
                    telephoneno = @p6, mobile = @p7, email = @p8, discount = NULLIF(@p9, '')::numeric, creditperiod = NULLIF(@p10, '')::int,
                    opening = NULLIF(@p11, '')::numeric, closing = NULLIF(@p12, '')::numeric, ondate = NULLIF(@p13, '')::date
                    WHERE supplierid = @p0::int", values);
            // Any other FAED value leaves the table unchanged and returns 0.
            return 0;
        }
    }
}
