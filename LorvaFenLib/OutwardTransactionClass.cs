using System.Collections.Generic;
using System.Data;

namespace LorvaFenLib
{
    public class OutwardTransactionClass
    {
        private DBConnection db = new DBConnection();

        public DataTable GetDPD()
        {
            return db.GetTable("SELECT branchname AS \"BranchName\", branchid AS \"BranchID\" FROM branchmaster ORDER BY branchid");
        }
    }
}
