/*
 * Keeps the product group table: it lists the groups, counts case-insensitive clashes of a group
 * code, and inserts, updates or deletes one group according to FAED. A page sets the properties
 * first and then calls the methods. DuplicateRecord and AddEditDeleteRecord read the same FAED and
 * id, so both act on one state.
 */
using System.Data;

namespace LorvaFenLib
{
    public class ProductGroupMasterClass
    {
        /// <summary>
        /// Each instance holds its own DBConnection, and every query in the class goes through it.
        /// </summary>
        private DBConnection db = new DBConnection();

        public string LblGroupProductID { get; set; }
        public string FAED { get; set; }
        public string TxtGroupCode { get; set; }
        public string TxtName { get; set; }
        public string TxtDetails { get; set; }

        public DataTable InitialDetails()
        {
            return db.GetTable("SELECT id AS \"Id\", groupcode AS \"GroupCode\", groupname AS \"GroupName\", groupdetails AS \"GroupDetails\" FROM productgroupmaster ORDER BY id");
        }

        // Records with the same group code, ignoring case; on an edit the record itself is left out.
        public int DuplicateRecord()
        {
            // With FAED "E" the count leaves out LblGroupProductID, so saving a group with its
            // unchanged code counts 0 rather than 1.
            if (FAED == "E")
                return System.Convert.ToInt32(db.Scalar("SELECT count(*) FROM productgroupmaster WHERE lower(groupcode) = lower(@p0) AND id <> @p1", TxtGroupCode, LblGroupProductID));
            return System.Convert.ToInt32(db.Scalar("SELECT count(*) FROM productgroupmaster WHERE lower(groupcode) = lower(@p0)", TxtGroupCode));
        }

        public int AddEditDeleteRecord()
        {
            if (FAED == "A")
                return db.Execute("INSERT INTO productgroupmaster (groupcode, groupname, groupdetails) VALUES (@p0, @p1, @p2)", TxtGroupCode, TxtName, TxtDetails);
            if (FAED == "E")
                return db.Execute("UPDATE productgroupmaster SET groupcode = @p0, groupname = @p1, groupdetails = @p2 WHERE id = @p3", TxtGroupCode, TxtName, TxtDetails, LblGroupProductID);
            if (FAED == "D")
                return db.Execute("DELETE FROM productgroupmaster WHERE id = @p0", LblGroupProductID);
            // Any other FAED value, null included, touches no rows and reports 0.
            return 0;
        }
    }
}
