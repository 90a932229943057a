using System.Collections.Generic;
using System.Data;

namespace LorvaFenLib
{
    public class PaymentClass
    {
        private DBConnection db = new DBConnection();

    }
}
