/*
 * Looks up users for the login page. chkLogin returns the matching user's id, login name and
 * authority, and the other lookups give that user's branch or the main branch. TxtUserId must be
 * set before either user query.
 */
using System.Data;

namespace LorvaFenLib
{
    public class LoginClass
    {
        private DBConnection db = new DBConnection();

        public string TxtUserId { get; set; }
        public string TxtPassword { get; set; }

        public DataTable chkLogin()
        {
            return db.GetTable("SELECT uid AS \"UId\", userid AS \"UserId\", authority AS \"Authority\" FROM usermaster WHERE userid = @p0 AND password = @p1", TxtUserId, TxtPassword);
        }

        // The logged-in user's branch: user, then employee, then branch.
        public DataTable GetBranchId()
        {
            return db.GetTable("SELECT e.branchid AS \"BranchID\" FROM usermaster u JOIN employeemaster e ON e.employeeid = u.employeeid WHERE u.userid = @p0", TxtUserId);
        }

        public DataTable GetMainBranchId()
        {
            // Ordering by branchid before LIMIT 1 picks the lowest-id main branch when several are
            // marked 'Y'.
            return db.GetTable("SELECT branchid AS \"BranchID\" FROM branchmaster WHERE mainbranch = 'Y' ORDER BY branchid LIMIT 1");
        }
    }
}
