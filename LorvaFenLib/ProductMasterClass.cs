using System.Collections.Generic;
using System.Data;

namespace LorvaFenLib
{
    public class ProductMasterClass
    {
        private DBConnection db = new DBConnection();

    }
}
