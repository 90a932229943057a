using System.Collections.Generic;
using System.Data;

namespace LorvaFenLib
{
    public class StockMasterClass
    {
        private DBConnection db = new DBConnection();

    }
}
