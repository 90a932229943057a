using System.Collections.Generic;
using System.Data;

namespace LorvaFenLib
{
    public class SalaryDetailsClass
    {
        private DBConnection db = new DBConnection();

    }
}
