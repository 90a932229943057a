using System.Collections.Generic;
using System.Data;

namespace LorvaFenLib
{
    public class MainBranchMasterClass
    {
        private DBConnection db = new DBConnection();

    }
}
