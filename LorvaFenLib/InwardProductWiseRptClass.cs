using System.Collections.Generic;
using System.Data;

namespace LorvaFenLib
{
    public class InwardProductWiseRptClass
    {
        private DBConnection db = new DBConnection();

    }
}
