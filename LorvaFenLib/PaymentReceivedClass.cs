using System.Collections.Generic;
using System.Data;

namespace LorvaFenLib
{
    public class PaymentReceivedClass
    {
        private DBConnection db = new DBConnection();

    }
}
