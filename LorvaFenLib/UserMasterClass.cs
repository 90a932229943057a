/*
 * Keeps application users: the list with employee names, a prefix search, employee choices, a
 * case-insensitive user-id clash count, writes chosen by FAED, and auto-complete ids. Rows are
 * keyed by uid, while userid holds the user id text. LUser is stored as luser on each add or edit,
 * and it is also the userid whose authority VisibleMenus reads.
 */
using System.Collections.Generic;
using System.Data;

namespace LorvaFenLib
{
    public class UserMasterClass
    {
        private DBConnection db = new DBConnection();

        // The grid's columns in order: user id, employee, authority, saved by, UId (UserMaster reads Cells[4] as UId).
        private const string UserList = "SELECT u.userid AS \"UserId\", e.employeename AS \"EmployeeName\", u.authority AS \"Authority\", u.luser AS \"LUser\", u.uid AS \"UId\" FROM usermaster u LEFT JOIN employeemaster e ON e.employeeid = u.employeeid";

        public string LUser { get; set; }
        public string LblUId { get; set; }
        public string LblUserId { get; set; }
        public string FAED { get; set; }
        public string TxtUserId { get; set; }
        public string DpdSalesmanId { get; set; }
        public string DpdAuthority { get; set; }
        public string TxtPassword { get; set; }
        public string TxtUserIdSrch { get; set; }

        public DataTable VisibleMenus()
        {
            // Returns an empty table when LUser matches no userid. The match here is exact, case
            // included, unlike the other lookups in the class.
            return db.GetTable("SELECT authority AS \"Authority\" FROM usermaster WHERE userid = @p0", LUser);
        }

        public DataTable InitialDetails()
        {
            return db.GetTable(UserList + " ORDER BY u.uid");
        }

        // User ids starting with the searched text (any case).
        public DataTable SearchRecord()
        {
            // ILIKE with a trailing % matches from the start in any case, so "ad" finds both
            // "Admin" and "admin2".
            return db.GetTable(UserList + " WHERE u.userid ILIKE @p0 ORDER BY u.uid", TxtUserIdSrch + "%");
        }

        public DataTable GetEmpName()
        {
            return db.GetTable("SELECT employeeid AS \"EmployeeID\", employeename AS \"EmployeeName\" FROM employeemaster ORDER BY employeename");
        }

        // Users with the same user id, ignoring case; on an edit the record itself is left out.
        public int DuplicateRecord()
        {
            // On an edit, uid LblUId is left out, so keeping one's own user id counts 0.
            if (FAED == "E")
                return System.Convert.ToInt32(db.Scalar("SELECT count(*) FROM usermaster WHERE lower(userid) = lower(@p0) AND uid <> @p1", TxtUserId, LblUId));
            return System.Convert.ToInt32(db.Scalar("SELECT count(*) FROM usermaster WHERE lower(userid) = lower(@p0)", TxtUserId));
        }

        public int AddEditDeleteRecord()
        {
            // Both add and edit record LUser in luser.
            if (FAED == "A")
                return db.Execute("INSERT INTO usermaster (userid, password, employeeid, authority, luser) VALUES (@p0, @p1, @p2, @p3, @p4)", TxtUserId, TxtPassword, DpdSalesmanId, DpdAuthority, LUser);
            if (FAED == "E")
                return db.Execute("UPDATE usermaster SET userid = @p0, password = @p1, employeeid = @p2, authority = @p3, luser = @p4 WHERE uid = @p5", TxtUserId, TxtPassword, DpdSalesmanId, DpdAuthority, LUser, LblUId);
            // Deletes by uid, not by the user id text.
            if (FAED == "D")
                return db.Execute("DELETE FROM usermaster WHERE uid = @p0", LblUId);
            return 0;
        }

        // User ids starting with the prefix (any case), for the search box's auto-complete.
        public List<string> GetUserId(string prefixText)
        {
            List<string> ids = new List<string>();
            // Matches ids that begin with the prefix in any case; an empty prefix returns every
            // id.
            foreach (DataRow dr in db.GetTable("SELECT userid FROM usermaster WHERE userid ILIKE @p0 ORDER BY userid", prefixText + "%").Rows)
                ids.Add(dr[0].ToString());
            return ids;
        }
    }
}
