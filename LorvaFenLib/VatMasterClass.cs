using System.Collections.Generic;
using System.Data;

namespace LorvaFenLib
{
    public class VatMasterClass
    {
        private DBConnection db = new DBConnection();

    }
}
