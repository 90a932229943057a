using System.Collections.Generic;
using System.Data;

namespace LorvaFenLib
{
    public class InwardsTransactionClass
    {
        private DBConnection db = new DBConnection();

    }
}
