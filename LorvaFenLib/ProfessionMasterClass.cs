/*
 * Keeps the profession table: the list, a case-insensitive clash count, insert, update or delete
 * by FAED, and prefix matches for auto-complete. Set LblProfessionID, FAED and TxtProfession
 * before calling the count and write methods.
 */
using System.Collections.Generic;
using System.Data;

namespace LorvaFenLib
{
    public class ProfessionMasterClass
    {
        private DBConnection db = new DBConnection();

        public string LblProfessionID { get; set; }
        public string FAED { get; set; }
        public string TxtProfession { get; set; }

        public DataTable InitialDetails()
        {
            return db.GetTable("SELECT professionid AS \"ProfessionID\", profession AS \"Profession\" FROM professionmaster ORDER BY professionid");
        }

        // Records with the same profession, ignoring case; on an edit the record itself is left out.
        public int DuplicateRecord()
        {
            // On an edit the record's own id is left out, so keeping the same name counts 0. For
            // "A", or any other value, every match counts.
            if (FAED == "E")
                return System.Convert.ToInt32(db.Scalar("SELECT count(*) FROM professionmaster WHERE lower(profession) = lower(@p0) AND professionid <> @p1", TxtProfession, LblProfessionID));
            return System.Convert.ToInt32(db.Scalar("SELECT count(*) FROM professionmaster WHERE lower(profession) = lower(@p0)", TxtProfession));
        }

        public int AddEditDeleteRecord()
        {
            if (FAED == "A")
                return db.Execute("INSERT INTO professionmaster (profession) VALUES (@p0)", TxtProfession);
            if (FAED == "E")
                return db.Execute("UPDATE professionmaster SET profession = @p0 WHERE professionid = @p1", TxtProfession, LblProfessionID);
            if (FAED == "D")
                return db.Execute("DELETE FROM professionmaster WHERE professionid = @p0", LblProfessionID);
            // An unknown or null FAED changes nothing and returns 0.
            return 0;
        }

        // Profession names starting with the prefix (any case), for the auto-complete boxes.
        public List<string> GetProfession(string prefixText)
        {
            List<string> names = new List<string>();
            // ILIKE with a trailing % matches from the start of the name, so the prefix "te" finds
            // "Teacher". The % and _ characters inside the prefix also act as patterns.
            foreach (DataRow dr in db.GetTable("SELECT profession FROM professionmaster WHERE profession ILIKE @p0 ORDER BY profession", prefixText + "%").Rows)
                names.Add(dr[0].ToString());
            return names;
        }
    }
}
