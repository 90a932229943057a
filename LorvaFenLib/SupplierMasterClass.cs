using System.Collections.Generic;
using System.Data;

namespace LorvaFenLib
{
    public class SupplierMasterClass
    {
        private DBConnection db = new DBConnection();

    }
}
