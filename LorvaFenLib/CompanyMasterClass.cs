/*
 * Keeps the company records: lists and searches them, counts clashing names, and adds, edits or
 * deletes one company. The row is chosen by LblCompanyID and the action by FAED ("A", "E" or "D").
 * List and search are both built on CompanyList, so both return the same twelve columns under the
 * same names. Each method is a single call to DBConnection, which opens its own connection.
 */
using System.Data;

namespace LorvaFenLib
{
    public class CompanyMasterClass
    {
        private DBConnection db = new DBConnection();

        /// <summary>
        /// Has no WHERE or ORDER BY, so callers append them after it; the quoted aliases keep the
        /// columns' mixed case.
        /// </summary>
        private const string CompanyList = "SELECT companyname AS \"CompanyName\", address AS \"Address\", city AS \"City\", pincode AS \"PinCode\", telephoneno AS \"TelephoneNo\", mobile AS \"Mobile\", fax AS \"Fax\", email AS \"Email\", tin AS \"TIN\", lbt AS \"LBT\", vat AS \"VAT\", companyid AS \"CompanyID\" FROM companymaster";

        public string LblCompanyID { get; set; }
        public string FAED { get; set; }
        public string TxtCompanyName { get; set; }
        public string TxtAddress { get; set; }
        public string TxtCity { get; set; }
        public string TxtPinCode { get; set; }
        public string TxtTelephoneNo { get; set; }
        public string TxtMobile { get; set; }
        public string TxtFax { get; set; }
        public string TxtEmail { get; set; }
        public string TxtTIN { get; set; }
        public string TxtLBT { get; set; }
        public string TxtVAT { get; set; }
        public string TxtCompanyNameSrch { get; set; }

        public DataTable InitialDetails()
        {
            return db.GetTable(CompanyList + " ORDER BY companyid");
        }

        // Companies whose name starts with the searched text (any case).
        public DataTable SearchRecord()
        {
            // The search text "ab" becomes "ab%", which matches "Abc Traders" but not "Cab Co". A
            // null search text gives just "%", which matches every company. A % or _ typed into
            // the search acts as a wildcard.
            return db.GetTable(CompanyList + " WHERE companyname ILIKE @p0 ORDER BY companyid", TxtCompanyNameSrch + "%");
        }

        // Records with the same company name, ignoring case; on an edit the record itself is left out.
        public int DuplicateRecord()
        {
            if (FAED == "E")
                return System.Convert.ToInt32(db.Scalar("SELECT count(*) FROM companymaster WHERE lower(companyname) = lower(@p0) AND companyid <> @p1", TxtCompanyName, LblCompanyID));
            return System.Convert.ToInt32(db.Scalar("SELECT count(*) FROM companymaster WHERE lower(companyname) = lower(@p0)", TxtCompanyName));
        }

        public int AddEditDeleteRecord()
        {
            if (FAED == "A")
                return db.Execute("INSERT INTO companymaster (companyname, address, city, pincode, telephoneno, mobile, fax, email, tin, lbt, vat) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10)",
                    TxtCompanyName, TxtAddress, TxtCity, TxtPinCode, TxtTelephoneNo, TxtMobile, TxtFax, TxtEmail, TxtTIN, TxtLBT, TxtVAT);
            if (FAED == "E")
                return db.Execute("UPDATE companymaster SET companyname = @p0, address = @p1, city = @p2, pincode = @p3, telephoneno = @p4, mobile = @p5, fax = @p6, email = @p7, tin = @p8, lbt = @p9, vat = @p10 WHERE companyid = @p11",
                    TxtCompanyName, TxtAddress, TxtCity, TxtPinCode, TxtTelephoneNo, TxtMobile, TxtFax, TxtEmail, TxtTIN, TxtLBT, TxtVAT, LblCompanyID);
            if (FAED == "D")
                return db.Execute("DELETE FROM companymaster WHERE companyid = @p0", LblCompanyID);
            return 0;
        }
    }
}
