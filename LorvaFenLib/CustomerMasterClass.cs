using System.Collections.Generic;
using System.Data;

namespace LorvaFenLib
{
    public class CustomerMasterClass
    {
        private DBConnection db = new DBConnection();

    }
}
