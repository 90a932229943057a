/*
 * Drives the master pages for account groups, professions, product groups, the company and users
 * through logged-in WebSession browsers, and checks their lists, refusals, page methods and login
 * redirect. Each test names its records with a Unique key and searches for that key, so the
 * assertions see only the rows that test made. Several tests open two sessions at once to check
 * that one user's add, search or sort leaves the other user's edit and list alone. Some tests seed
 * or clear rows straight through DBConnection or the library classes before driving a page.
 */
using System;
using System.Linq;
using Xunit;
using static LorvaFen.Tests.WebSession;

namespace LorvaFen.Tests
{
    public class MastersTests
    {
        // The grid's rows below its header (a search shows too few rows for a pager).
        private static string[][] DataRows(WebSession s)
        {
            // Skip(1) drops the header row. When no grid is on the page, as after the last
            // matching record is deleted, an empty array comes back instead of a failure on Rows.
            return s.Has("GV") ? s.Rows("GV").Skip(1).ToArray() : new string[0][];
        }

        [Fact]
        public void AccountGroupMasterAddsEditsDeletesAndSearches()
        {
            string code = Unique("AG");
            // Each CRUD test keeps the same order: log in, open the page, post back lbAddRec to
            // open the add form, save two records, search, edit the first row, delete the second,
            // and search again.
            WebSession s = WebSession.LoginAs("admin", "admin").Get("AccountGroupMaster.aspx").PostBack("lbAddRec");
            s.Set("txtGroupCode", code + "a").Set("txtName", "Debtors & Creditors").Click("btnSave");
            s.Set("txtGroupCode", code + "b").Set("txtName", "Creditors").Click("btnSave");
            // The search text is lowercased while the codes keep Unique's case, so finding both
            // rows shows that the search ignores case.
            s.Set("txtGroupAccountSrch", code.ToLower()).Click("btnSearch");
            // Cell 1 holds the group code, and both rows must be listed in the order a then b,
            // with no other record matching the key.
            Assert.Equal(new[] { code + "a", code + "b" }, DataRows(s).Select(r => r[1]));

            // The final assertion shows that this edit reached the a record, the first row listed.
            s.Click("btnEdit").Set("txtDetails", "Trade").Click("btnSave");   // the name, copied from the list, is kept as it is
            // With two rows listed, ctl03$btnDelete is the b record's delete button; after it only
            // the a record remains.
            s.Set("txtGroupAccountSrch", code).Click("btnSearch").Click("ctl03$btnDelete");
            s.Set("txtGroupAccountSrch", code).Click("btnSearch");
            // Cells 1, 2 and 3 are the code, the name and the details.
            Assert.Equal(new[] { code + "a|Debtors & Creditors|Trade" }, DataRows(s).Select(r => r[1] + "|" + r[2] + "|" + r[3]));
        }

        [Fact]
        public void ProfessionMasterAddsEditsDeletesAndSearches()
        {
            string name = Unique("Pr");
            WebSession s = WebSession.LoginAs("admin", "admin").Get("ProfessionMaster.aspx").PostBack("lbAddRec");
            s.Set("txtProfession", name + "a").Click("btnSave").Set("txtProfession", name + "b").Click("btnSave");
            s.Set("txtProfessionSrch", name).Click("btnSearch");
            Assert.Equal(new[] { name + "a", name + "b" }, DataRows(s).Select(r => r[0]));

            // The edit renames the first row from a to 0. The new name still holds the key, so the
            // later search still finds it.
            s.Click("btnEdit").Set("txtProfession", name + "0").Click("btnSave");
            s.Set("txtProfessionSrch", name).Click("btnSearch").Click("ctl03$btnDelete");
            s.Set("txtProfessionSrch", name).Click("btnSearch");
            // Only the renamed record survives the delete of the second row.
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

        // The page adds a company only while there is none.
        [Fact]
        public void CompanyMasterAddsEditsDeletesAndSearches()
        {
            // The page refuses Add while any company exists, so the table is cleared first. This
            // removes every company row in the database, not only this test's.
            new LorvaFenLib.DBConnection().Execute("DELETE FROM companymaster");
            WebSession s = WebSession.LoginAs("admin", "admin").Get("CompanyMaster.aspx").PostBack("lbAddRec");
            s.Set("txtCompanyName", "Acme Traders").Set("txtAddress", "1 Market Road").Set("txtCity", "Pune").Click("btnSave");
            // Closing the form and opening Add again is refused, now that the one company exists.
            s.Click("btnClose").PostBack("lbAddRec");
            Assert.Equal("You Can't Add More Than One Company Record!", s.Text("lblMessage"));

            s.Click("btnEdit").Set("txtCity", "Nashik").Click("btnSave");
            s.Set("txtCompanyNameSrch", "acme").Click("btnSearch");
            Assert.Equal(new[] { "Acme Traders|1 Market Road|Nashik" }, DataRows(s).Select(r => r[0] + "|" + r[1] + "|" + r[2]));
            // Deleting the only company empties the list, and DataRows then returns no rows.
            s.Click("btnDelete");
            Assert.Empty(DataRows(s));
        }

        // A user made on UserMaster can log in with the password set on its edit.
        [Fact]
        public void UserMasterAddsEditsDeletesAndSearches()
        {
            string user = Unique("us");
            WebSession s = WebSession.LoginAs("admin", "admin").Get("UserMaster.aspx").PostBack("lbAddRec");
            // Both users get employee 1, authority User and the same password in both password
            // boxes.
            foreach (string id in new[] { user + "a", user + "b" })
                s.Set("txtUserId", id).Set("dpdEmpName", "1").Set("dpdAuthority", "User").Set("txtPassword", "pw").Set("txtRePassword", "pw").Click("btnSave");
            s.Set("txtUserIdSrch", user).Click("btnSearch");
            // Cell 0 is the user id and cell 2 is the authority.
            Assert.Equal(new[] { user + "a|User", user + "b|User" }, DataRows(s).Select(r => r[0] + "|" + r[2]));

            // The edit reaches the a user, first in the list, and changes both its authority and
            // its password.
            s.Click("btnEdit").Set("dpdAuthority", "Admin").Set("txtPassword", "new").Set("txtRePassword", "new").Click("btnSave");
            s.Set("txtUserIdSrch", user).Click("btnSearch").Click("ctl03$btnDelete");
            s.Set("txtUserIdSrch", user).Click("btnSearch");
            Assert.Equal(new[] { user + "a|Administrator|Admin" }, DataRows(s).Select(r => r[0] + "|" + r[1] + "|" + r[2]));
            // A fresh login with the new password succeeds and lbUser shows the id, which proves
            // that the edit saved the password.
            Assert.Equal(user + "a", WebSession.LoginAs(user + "a", "new").Text("lbUser"));
        }

        // Each page refuses an empty key with its own message, and a key that exists in any case with "Record Exist!".
        [Fact]
        public void EmptyOrExistingKeyIsRefused()
        {
            string key = Unique("Dk");
            // Each entry holds a page, its key field, and the message the page shows when it is
            // saved with that field empty.
            var pages = new[] { new[] { "AccountGroupMaster.aspx", "txtGroupCode", "Enter Group Code!" },
                new[] { "ProfessionMaster.aspx", "txtProfession", "Enter Profession!" },
                new[] { "ProductGroupMaster.aspx", "txtGroupCode", "Enter Group Code!" } };
            WebSession s = WebSession.LoginAs("admin", "admin");
            foreach (string[] p in pages)
            {
                s.Get(p[0]).PostBack("lbAddRec").Click("btnSave");
                Assert.Equal(p[2], s.Text("lblError"));
                // The key saves once, and the same key in upper case is then refused, so the
                // duplicate check ignores case.
                s.Set(p[1], key).Click("btnSave").Set(p[1], key.ToUpper()).Click("btnSave");
                Assert.Equal("Record Exist!", s.Text("lblError"));
            }

            // UserMaster and CompanyMaster need other fields, so they are checked apart from the
            // loop.
            s.Get("UserMaster.aspx").PostBack("lbAddRec").Click("btnSave");
            Assert.Equal("Enter the user name!", s.Text("lblError"));
            // ADMIN differs only in case from the admin user this test logs in as, so it counts as
            // an existing record.
            s.Set("txtUserId", "ADMIN").Set("dpdEmpName", "1").Set("txtPassword", "pw").Set("txtRePassword", "pw").Click("btnSave");
            Assert.Equal("Record Exist!", s.Text("lblError"));
            // For the company page, only the empty-name refusal is checked.
            s.Get("CompanyMaster.aspx").PostBack("lbAddRec").Click("btnSave");
            Assert.Equal("Enter the Company name!", s.Text("lblError"));
        }

        // Two users at once: while one edits a record, the other opens Add and closes it; the edit still
        // updates that record (no copy, no "Record Exist!"). {0} in an edit stands for the record's key.
        [Theory]
        [InlineData("AccountGroupMaster.aspx", "txtGroupAccountSrch", "INSERT INTO accountgroupmaster (groupcode, groupname) VALUES (@p0, 'G')", "txtDetails=Edited", 3, "Edited")]
        [InlineData("ProductGroupMaster.aspx", "txtGroupProductSrch", "INSERT INTO productgroupmaster (groupcode, groupname) VALUES (@p0, 'G')", "txtDetails=Edited", 3, "Edited")]
        [InlineData("ProfessionMaster.aspx", "txtProfessionSrch", "INSERT INTO professionmaster (profession) VALUES (@p0)", "txtProfession={0}z", 0, "{0}z")]
        [InlineData("UserMaster.aspx", "txtUserIdSrch", "INSERT INTO usermaster (userid, password, employeeid, authority) VALUES (@p0, 'pw', 1, 'User')",
            "dpdAuthority=Admin;txtPassword=pw;txtRePassword=pw", 2, "Admin")]
        [InlineData("CompanyMaster.aspx", "txtCompanyNameSrch", "DELETE FROM companymaster; INSERT INTO companymaster (companyname, address) VALUES (@p0, '1 Road')", "txtCity=Pune", 2, "Pune")]
        [InlineData("CustomerMaster.aspx", "txtCustomerNameSrch", "INSERT INTO customermaster (customername, address, mobile) VALUES (@p0, '1 Road', '98')", "txtCity=Pune", 2, "Pune")]
        [InlineData("SupplierMaster.aspx", "txtSupplierNameSrch", "WITH g AS (INSERT INTO accountgroupmaster (groupcode, groupname) VALUES (@p0, @p0) RETURNING accgrpid) "
            + "INSERT INTO suppliermaster (suppliername, accgrpid, address, mobile, creditperiod) SELECT @p0, accgrpid, '1 Lane', '97', 30 FROM g", "txtCity=Delhi", 2, "Delhi")]
        [InlineData("ProductMaster.aspx", "txtProductCodeSrch", "WITH g AS (INSERT INTO productgroupmaster (groupcode, groupname) VALUES (@p0, @p0) RETURNING id) "
            + "INSERT INTO productmaster (productcode, productname, groupid, uom, pcsctn, price) SELECT @p0, 'Lamp', id, 'PCS', 12, 40 FROM g", "txtProductDescription=Lamp 2", 1, "Lamp 2")]
        public void EditSavesAsEditWhileAnotherUserAdds(string page, string search, string seed, string edits, int cell, string expected)
        {
            string key = Unique("Tw");
            // Each case seeds one record, with @p0 taking the key. The company seed first deletes
            // all companies, since only one may exist. The supplier and product seeds also create
            // a group, named by the key, in the same statement for the record to point at.
            new LorvaFenLib.DBConnection().Execute(seed, key);
            // Session a finds the record and opens its edit before the second session touches the
            // page.
            WebSession a = WebSession.LoginAs("admin", "admin").Get(page).Set(search, key).Click("btnSearch").Click("btnEdit");
            // A second login opens Add and closes it while a's edit is still open.
            WebSession.LoginAs("admin", "admin").Get(page).PostBack("lbAddRec").Click("btnClose");
            // edits holds field=value pairs split on ';', with {0} filled with the key, so
            // txtProfession={0}z becomes the key plus z. No value can hold ';' or '='.
            foreach (string[] f in edits.Split(';').Select(f => string.Format(f, key).Split('=')))
                a.Set(f[0], f[1]);
            a.Click("btnSave").Set(search, key).Click("btnSearch");
            // Exactly one row must match the key, and its cell must equal expected after the same
            // formatting: key plus z in cell 0 for professions, or a fixed value such as Pune in
            // cell 2.
            Assert.Equal(new[] { string.Format(expected, key) }, DataRows(a).Select(r => r[cell]));
        }

        // Each user's sort works on that user's own list, in that user's own order: another user's
        // sort and search before it change neither.
        [Theory]
        [InlineData("UserMaster.aspx", "txtUserIdSrch", "INSERT INTO usermaster (userid, password, employeeid, authority) VALUES (@p0, 'pw', 1, 'User')", "UId", 0, "admin")]
        [InlineData("CompanyMaster.aspx", "txtCompanyNameSrch", "DELETE FROM companymaster; INSERT INTO companymaster (companyname, address) VALUES ('Sort Co', '1 Road')", "CompanyName", 0, "Sort Co")]
        [InlineData("CustomerMaster.aspx", "txtCustomerNameSrch", "INSERT INTO customermaster (customername, type) VALUES (@p0, 'P'), (@p0 || 'b', 'T')", "Type", 14, "P")]
        public void SortShowsOwnListWhileAnotherUserSearchesAndSorts(string page, string search, string seed, string sort, int cell, string expectedFirst)
        {
            string key = Unique("So");
            // Only the customer seed uses the key, adding two customers of types P and T. The
            // company seed replaces all companies with Sort Co.
            new LorvaFenLib.DBConnection().Execute(seed, key);
            WebSession b = WebSession.LoginAs("admin", "admin").Get(page);
            // The second session sorts and then searches for the key. This must change neither b's
            // list nor b's sort order.
            WebSession.LoginAs("admin", "admin").Get(page).PostBack("GV", "Sort$" + sort).Set(search, key).Click("btnSearch");
            // b's first sort is over the whole table, and the first data row must hold
            // expectedFirst in the given cell.
            Assert.Equal(expectedFirst, DataRows(b.PostBack("GV", "Sort$" + sort))[0][cell]);
        }

        [Fact]
        public void PageMethodsAnswerMatchingNames()
        {
            string name = Unique("Pm");
            // The profession and user are made through the library classes, with FAED set to A,
            // rather than through the pages.
            new LorvaFenLib.ProfessionMasterClass { FAED = "A", TxtProfession = name }.AddEditDeleteRecord();
            new LorvaFenLib.UserMasterClass { FAED = "A", TxtUserId = name, TxtPassword = "pw", DpdSalesmanId = "1", DpdAuthority = "User" }.AddEditDeleteRecord();
            WebSession s = WebSession.LoginAs("admin", "admin");
            // GetProfession, asked on the AccountGroupMaster page with the lowercased name,
            // returns the name in its stored case inside the d property. A single match means no
            // other profession matched the key.
            Assert.Equal("{\"d\":[\"" + name + "\"]}", s.PageMethod("AccountGroupMaster.aspx", "GetProfession", "{\"prefixText\":\"" + name.ToLower() + "\",\"count\":10}"));
            Assert.Equal("{\"d\":[\"" + name + "\"]}", s.PageMethod("UserMaster.aspx", "GetUserId", "{\"prefixText\":\"" + name + "\",\"count\":10}"));
        }

        [Fact]
        public void PagesWithoutLoginGoToLogin()
        {
            // A fresh WebSession has not logged in, so every listed page must end at login.aspx.
            foreach (string page in new[] { "AccountGroupMaster.aspx", "ProfessionMaster.aspx", "ProductGroupMaster.aspx", "CompanyMaster.aspx", "UserMaster.aspx" })
                Assert.EndsWith("/login.aspx", new WebSession().Get(page).Url);
        }
    }
}
