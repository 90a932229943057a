using System.Collections.Generic;
using System.Data;

namespace LorvaFenLib
{
    public class OutwardTransactionClass
    {
        private DBConnection db = new DBConnection();

    }
}
