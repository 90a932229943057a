using System.Collections.Generic;
using System.Data;

namespace LorvaFenLib
{
    public class ProfessionMasterClass
    {
        private DBConnection db = new DBConnection();

    }
}
