using System.Collections.Generic;
using System.Data;

namespace LorvaFenLib
{
    public class CompanyMasterClass
    {
        private DBConnection db = new DBConnection();

    }
}
