using System.Data;

namespace LorvaFenLib
{
    public class LoginDateTimeClass
    {
        private DBConnection db = new DBConnection();

        public string LUser { get; set; }
        public string LogoutDT { get; set; }

        // The user's previous login time; one row always, "" before the first login,
        // since Main.Master reads it on every page.
        public DataTable LoginDetails()
        {
            return db.GetTable("SELECT COALESCE((SELECT logindt FROM logindetails WHERE luser = @p0), '') AS \"LoginDT\"", LUser);
        }

        public int LoginDetails_IU()
        {
            return db.Execute("INSERT INTO logindetails (luser, logindt) VALUES (@p0, @p1) ON CONFLICT (luser) DO UPDATE SET logindt = EXCLUDED.logindt", LUser, LogoutDT);
        }
    }
}
