using System.Data;

namespace LorvaFenLib
{
    // Tax (VAT) rates: the sales page offers the latest rate.
    public class VatMasterClass
    {
        private DBConnection db = new DBConnection();

        public string TxtVat { get; set; }

        // [0] the VAT %, latest rate first.
        public DataTable InitialDetails()
        {
            return db.GetTable("SELECT vat AS \"Vat\" FROM vatmaster ORDER BY vatid DESC");
        }
    }
}
