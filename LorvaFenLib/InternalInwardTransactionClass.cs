using System.Collections.Generic;
using System.Data;

namespace LorvaFenLib
{
    public class InternalInwardTransactionClass
    {
        private DBConnection db = new DBConnection();

    }
}
