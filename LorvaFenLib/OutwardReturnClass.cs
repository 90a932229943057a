using System.Collections.Generic;
using System.Data;

namespace LorvaFenLib
{
    public class OutwardReturnClass
    {
        private DBConnection db = new DBConnection();

    }
}
