using System.Collections.Generic;
using System.Data;

namespace LorvaFenLib
{
    public class InternalSalesTransactionClass
    {
        private DBConnection db = new DBConnection();

    }
}
