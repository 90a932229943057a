using System.Collections.Generic;
using System.Data;

namespace LorvaFenLib
{
    public class ProductGroupMasterClass
    {
        private DBConnection db = new DBConnection();

    }
}
