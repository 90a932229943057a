using System.Collections.Generic;
using System.Data;

namespace LorvaFenLib
{
    public class InternalInwardsTransactionClass
    {
        private DBConnection db = new DBConnection();

    }
}
