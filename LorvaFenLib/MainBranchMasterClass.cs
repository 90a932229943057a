/*
 * Lists the branches for a picker, with the main branch first.
 */
using System.Data;

namespace LorvaFenLib
{
    public class MainBranchMasterClass
    {
        private DBConnection db = new DBConnection();

        // Row 0, column 0 is the main branch's id.
        public DataTable GetDPD()
        {
            // mainbranch = 'Y' is true only for the main branch, and DESC puts true before false;
            // the rest follow by id.
            return db.GetTable(@"SELECT branchid AS ""BranchID"", branchname AS ""BranchName"" FROM branchmaster ORDER BY mainbranch = 'Y' DESC, branchid");
        }
    }
}
