using System.Collections.Generic;
using System.Data;

namespace LorvaFenLib
{
    public class AccountGroupMasterClass
    {
        private DBConnection db = new DBConnection();

    }
}
