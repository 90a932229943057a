using System.Data;

namespace LorvaFenLib
{
    public class UserMasterClass
    {
        private DBConnection db = new DBConnection();

        public string LUser { get; set; }

        public DataTable VisibleMenus()
        {
            return db.GetTable("SELECT authority AS \"Authority\" FROM usermaster WHERE userid = @p0", LUser);
        }
    }
}
