using System;
using System.Linq;
using Xunit;

namespace LorvaFen.Tests
{
    public class MastersTests
    {
        private static string Unique(string prefix)
        {
            return prefix + DateTime.Now.Ticks.ToString().Substring(8);
        }

        // The grid's rows below its header (a search shows too few rows for a pager).
        private static string[][] DataRows(WebSession s)
        {
            return s.Has("GV") ? s.Rows("GV").Skip(1).ToArray() : new string[0][];
        }

        [Fact]
        public void AccountGroupMasterAddsEditsDeletesAndSearches()
        {
            string code = Unique("AG");
            WebSession s = WebSession.LoginAs("admin", "admin").Get("AccountGroupMaster.aspx").PostBack("lbAddRec");
            s.Set("txtGroupCode", code + "a").Set("txtName", "Debtors").Click("btnSave");
            s.Set("txtGroupCode", code + "b").Set("txtName", "Creditors").Click("btnSave");
            s.Set("txtGroupAccountSrch", code.ToLower()).Click("btnSearch");
            Assert.Equal(new[] { code + "a", code + "b" }, DataRows(s).Select(r => r[1]));

            s.Click("btnEdit").Set("txtName", "Sundry Debtors").Click("btnSave");
            s.Set("txtGroupAccountSrch", code).Click("btnSearch").Click("ctl03$btnDelete");
            s.Set("txtGroupAccountSrch", code).Click("btnSearch");
            Assert.Equal(new[] { code + "a|Sundry Debtors" }, DataRows(s).Select(r => r[1] + "|" + r[2]));
        }

        [Fact]
        public void ProfessionMasterAddsEditsDeletesAndSearches()
        {
            string name = Unique("Pr");
            WebSession s = WebSession.LoginAs("admin", "admin").Get("ProfessionMaster.aspx").PostBack("lbAddRec");
            s.Set("txtProfession", name + "a").Click("btnSave").Set("txtProfession", name + "b").Click("btnSave");
            s.Set("txtProfessionSrch", name).Click("btnSearch");
            Assert.Equal(new[] { name + "a", name + "b" }, DataRows(s).Select(r => r[0]));

            s.Click("btnEdit").Set("txtProfession", name + "0").Click("btnSave");
            s.Set("txtProfessionSrch", name).Click("btnSearch").Click("ctl03$btnDelete");
            s.Set("txtProfessionSrch", name).Click("btnSearch");
            Assert.Equal(new[] { name + "0" }, DataRows(s).Select(r => r[0]));
        }

        // Editing a product group without changing its code saves: the record does not count as its own duplicate.
        [Fact]
        public void ProductGroupMasterAddsEditsDeletesAndSearches()
        {
            string code = Unique("PG");
            WebSession s = WebSession.LoginAs("admin", "admin").Get("ProductGroupMaster.aspx").PostBack("lbAddRec");
            s.Set("txtGroupCode", code + "a").Set("txtName", "Paints").Click("btnSave");
            s.Set("txtGroupCode", code + "b").Set("txtName", "Tools").Click("btnSave");
            s.Set("txtGroupProductSrch", code).Click("btnSearch");
            Assert.Equal(new[] { code + "a", code + "b" }, DataRows(s).Select(r => r[1]));

            s.Click("btnEdit").Set("txtDetails", "Wall paints").Click("btnSave");
            Assert.Equal("", s.Text("lblError"));
            s.Set("txtGroupProductSrch", code).Click("btnSearch").Click("ctl03$btnDelete");
            s.Set("txtGroupProductSrch", code).Click("btnSearch");
            Assert.Equal(new[] { code + "a|Paints|Wall paints" }, DataRows(s).Select(r => r[1] + "|" + r[2] + "|" + r[3]));
        }
    }
}
