using System.Collections.Generic;
using System.Data;

namespace LorvaFenLib
{
    public class QuatationMasterClass
    {
        private DBConnection db = new DBConnection();

    }
}
