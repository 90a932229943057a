/*
 * Keeps the account groups: lists them, counts clashing group codes, and adds, edits or deletes
 * one row. The properties carry one record, with FAED as the mode ("A", "E" or "D") and
 * LblGroupAccountID as the row's ID. Each method is a single call to DBConnection, which opens its
 * own connection.
 */
using System.Data;

namespace LorvaFenLib
{
    public class AccountGroupMasterClass
    {
        private DBConnection db = new DBConnection();

        public string LblGroupAccountID { get; set; }
        public string FAED { get; set; }
        public string TxtGroupCode { get; set; }
        public string TxtName { get; set; }
        public string TxtDetails { get; set; }

        public DataTable InitialDetails()
        {
            // Rows come in ID order; the quoted aliases keep the mixed-case column names
            // (AccGrpId, GroupCode) in the DataTable.
            return db.GetTable("SELECT accgrpid AS \"AccGrpId\", groupcode AS \"GroupCode\", groupname AS \"GroupName\", groupdetails AS \"GroupDetails\" FROM accountgroupmaster ORDER BY accgrpid");
        }

        // Records with the same group code, ignoring case; on an edit the record itself is left out.
        public int DuplicateRecord()
        {
            if (FAED == "E")
                return System.Convert.ToInt32(db.Scalar("SELECT count(*) FROM accountgroupmaster WHERE lower(groupcode) = lower(@p0) AND accgrpid <> @p1", TxtGroupCode, LblGroupAccountID));
            return System.Convert.ToInt32(db.Scalar("SELECT count(*) FROM accountgroupmaster WHERE lower(groupcode) = lower(@p0)", TxtGroupCode));
        }

        /// <summary>
        /// Returns the number of rows the statement touched. A FAED other than "A", "E" or "D" runs
        /// nothing and returns 0. Add leaves accgrpid out, so the database assigns it.
        /// </summary>
        public int AddEditDeleteRecord()
        {
            if (FAED == "A")
                return db.Execute("INSERT INTO accountgroupmaster (groupcode, groupname, groupdetails) VALUES (@p0, @p1, @p2)", TxtGroupCode, TxtName, TxtDetails);
            if (FAED == "E")
                return db.Execute("UPDATE accountgroupmaster SET groupcode = @p0, groupname = @p1, groupdetails = @p2 WHERE accgrpid = @p3", TxtGroupCode, TxtName, TxtDetails, LblGroupAccountID);
            if (FAED == "D")
                return db.Execute("DELETE FROM accountgroupmaster WHERE accgrpid = @p0", LblGroupAccountID);
            return 0;
        }
    }
}
