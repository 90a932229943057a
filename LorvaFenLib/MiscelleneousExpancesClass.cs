using System.Collections.Generic;
using System.Data;

namespace LorvaFenLib
{
    public class MiscelleneousExpancesClass
    {
        private DBConnection db = new DBConnection();

    }
}
