/*
 * Drives the customer, supplier, product and stock master pages through WebSession while logged in
 * as admin. Results are checked both on the pages and directly through DBConnection and the
 * LorvaFenLib classes. Helpers insert the groups and products a test needs straight into the
 * tables and return their ids as strings, which are the values the page dropdowns post. Each test
 * names its records after a value from Unique, and its searches by that name are expected to
 * return only its own rows. Grid buttons use ASP.NET naming, in which ctl02 is the first data row
 * and ctl03 the second.
 */
using System;
using System.Data;
using System.Linq;
using LorvaFenLib;
using Xunit;
using static LorvaFen.Tests.WebSession;

namespace LorvaFen.Tests
{
    public class CustomerProductStockTests
    {
        private static readonly DBConnection db = new DBConnection();

        /// <summary>
        /// Drops the grid's header row and keeps the data cells. When the page has no GV element,
        /// this returns an empty array instead of failing.
        /// </summary>
        private static string[][] DataRows(WebSession s)
        {
            return s.Has("GV") ? s.Rows("GV").Skip(1).ToArray() : new string[0][];
        }

        /// <summary>
        /// The same text is used for both the group code and the group name. The new id is
        /// returned, and a test posts it as dpdGroupName; search results then show the group name.
        /// </summary>
        private static string AccountGroup(string name)
        {
            return db.Scalar("INSERT INTO accountgroupmaster (groupcode, groupname) VALUES (@p0, @p0) RETURNING accgrpid", name).ToString();
        }

        /// <summary>
        /// Adds the product through ProductMasterClass with FAED "A", inside a fresh group named
        /// code+"G", and expects exactly one affected record. The product id is then looked up by
        /// code. The pcs argument becomes the pieces per carton, and picture may be null.
        /// </summary>
        private static string Product(string code, string pcs, byte[] picture)
        {
            string group = db.Scalar("INSERT INTO productgroupmaster (groupcode, groupname) VALUES (@p0, @p0) RETURNING id", code + "G").ToString();
            ProductMasterClass p = new ProductMasterClass { FAED = "A", TxtProductCode = code, TxtProductName = code + " lamp", DpdGroupName = group,
                DpdUOM = "PCS", TxtOpening = "", TxtPcsCtn = pcs, TxtCase = "", TxtPrice = "40", aFUPartPicture = picture };
            Assert.Equal(1, p.AddEditDeleteRecord());
            return db.Scalar("SELECT productid FROM productmaster WHERE productcode = @p0", code).ToString();
        }

        [Fact]
        public void CustomerMasterAddsEditsDeletesAndSearches()
        {
            string name = Unique("Cu"), group = AccountGroup(name + "G");
            // Expects the seeded reference row named 'Agent'. Its id is what dpdRefName posts.
            string agent = db.Scalar("SELECT referenceid FROM referencemaster WHERE referencename = 'Agent'").ToString();
            WebSession s = WebSession.LoginAs("admin", "admin").Get("CustomerMaster.aspx").PostBack("lbAddRec");
            s.Set("txtCustomerName", name + "a").Set("dpdGroupName", group).Set("dpdRefName", agent)
                .Set("txtAddress", "1 Road").Set("txtMobile", "98").Set("txtOnDate", "05/03/2025").Click("btnSave");
            // The second customer sets no group, agent or date. The final check only looks at the
            // first customer, so these fields are not verified for it.
            s.Set("txtCustomerName", name + "b").Set("txtAddress", "2 Road").Set("txtMobile", "99").Click("btnSave");
            s.Set("txtCustomerNameSrch", name).Click("btnSearch");
            Assert.Equal(new[] { name + "a", name + "b" }, DataRows(s).Select(r => r[0]));

            // Edit opens the first row (name+"a"). The dropdowns must come back holding the stored
            // group and agent ids, not their defaults.
            s.Click("btnEdit");
            Assert.Equal(new[] { group, agent }, new[] { s.Value("dpdGroupName"), s.Value("dpdRefName") });
            s.Set("txtCity", "Pune").Click("btnSave");
            // ctl03 is the second data row, so this deletes name+"b" and leaves the edited
            // name+"a".
            s.Set("txtCustomerNameSrch", name).Click("btnSearch").Click("ctl03$btnDelete");
            s.Set("txtCustomerNameSrch", name).Click("btnSearch");
            // The columns read are name (0), city (2), reference name (7), group name (8), date
            // (13) and column 14, which holds "P".
            Assert.Equal(new[] { name + "a|Pune|Agent|" + name + "G|05/03/2025|P" },
                DataRows(s).Select(r => string.Join("|", r[0], r[2], r[7], r[8], r[13], r[14])));
        }

        [Fact]
        public void CustomerMasterRefusesDuplicateAndEmptyName()
        {
            string name = Unique("Cd");
            WebSession s = WebSession.LoginAs("admin", "admin").Get("CustomerMaster.aspx").PostBack("lbAddRec");
            s.Set("txtCustomerName", name).Set("txtAddress", "1 Road").Set("txtMobile", "98").Click("btnSave");
            // The upper-cased copy of the name counts as a duplicate, so duplicate checks ignore
            // case.
            s.Set("txtCustomerName", name.ToUpper()).Set("txtAddress", "1 Road").Set("txtMobile", "98").Click("btnSave");
            Assert.Equal("Record Exist!", s.Text("lblError"));
            // An empty name fills two labels, each with its own message.
            s.Set("txtCustomerName", "").Click("btnSave");
            Assert.Equal("Please Fill Customer Name First!", s.Text("lblMessage"));
            Assert.Equal("Enter the Customer name!", s.Text("lblError"));
        }

        [Fact]
        public void SupplierMasterAddsEditsDeletesAndSearches()
        {
            string name = Unique("Su"), group = AccountGroup(name + "G");
            WebSession s = WebSession.LoginAs("admin", "admin").Get("SupplierMaster.aspx").PostBack("lbAddRec");
            s.Set("txtSupplierName", name + "a").Set("dpdGroupName", group).Set("txtAddress", "1 Lane").Set("txtMobile", "97")
                .Set("txtCreditPeriod", "30").Click("btnSave");
            s.Set("txtSupplierName", name + "b").Set("dpdGroupName", group).Set("txtAddress", "2 Lane").Set("txtMobile", "96")
                .Set("txtCreditPeriod", "15").Click("btnSave");
            // The upper-cased name plus "A" matches name+"a" when case is ignored, so this save is
            // refused.
            s.Set("txtSupplierName", name.ToUpper() + "A").Set("dpdGroupName", group).Set("txtAddress", "3 Lane").Set("txtMobile", "95")
                .Set("txtCreditPeriod", "1").Click("btnSave");
            Assert.Equal("Record Exist!", s.Text("lblError"));
            // Cancel leaves the add form before searching.
            s.Click("btnCancel").Set("txtSupplierNameSrch", name).Click("btnSearch");
            Assert.Equal(new[] { name + "a", name + "b" }, DataRows(s).Select(r => r[0]));

            s.Click("btnEdit");
            Assert.Equal(group, s.Value("dpdGroupName"));
            s.Set("txtCity", "Delhi").Click("btnSave");
            s.Set("txtSupplierNameSrch", name).Click("btnSearch").Click("ctl03$btnDelete");
            s.Set("txtSupplierNameSrch", name).Click("btnSearch");
            // Columns 0, 2, 10 and 12 are name, city, group name and credit period. The credit
            // period of 30 comes from the first save.
            Assert.Equal(new[] { name + "a|Delhi|" + name + "G|30" }, DataRows(s).Select(r => string.Join("|", r[0], r[2], r[10], r[12])));
        }

        [Fact]
        public void ProductMasterAddsEditsDeletesSearchesAndRefusesDuplicateCode()
        {
            string code = Unique("Pm");
            string group = db.Scalar("INSERT INTO productgroupmaster (groupcode, groupname) VALUES (@p0, @p0) RETURNING id", code + "G").ToString();
            WebSession s = WebSession.LoginAs("admin", "admin").Get("ProductMaster.aspx").PostBack("lbAddRec");
            s.Set("txtProductCode", code + "a").Set("txtProductDescription", "Lamp").Set("dpdGroupName", group)
                .Set("txtPcsCtn", "12").Set("txtPrice", "40").Click("btnSave");
            // Each product save starts from a fresh add form.
            s.PostBack("lbAddRec").Set("txtProductCode", code + "b").Set("txtProductDescription", "Fan").Set("dpdGroupName", group)
                .Set("dpdUOM", "BOX").Set("txtPcsCtn", "6").Set("txtPrice", "900").Click("btnSave");
            // The lower-cased code plus "A" differs from code+"a" only in case, so it is refused
            // as a duplicate.
            s.PostBack("lbAddRec").Set("txtProductCode", code.ToLower() + "A").Set("txtProductDescription", "Copy").Set("dpdGroupName", group)
                .Set("txtPcsCtn", "1").Set("txtPrice", "1").Click("btnSave");
            Assert.Equal("Record Exist!", s.Text("lblError"));
            s.Click("btnCancel").Set("txtProductCodeSrch", code).Click("btnSearch");
            Assert.Equal(new[] { code + "a", code + "b" }, DataRows(s).Select(r => r[0]));

            s.Click("btnEdit").Set("txtProductDescription", "Lamp 60W").Click("btnSave");
            s.Set("txtProductCodeSrch", code).Click("btnSearch").Click("ctl03$btnDelete");
            s.Set("txtProductCodeSrch", code).Click("btnSearch");
            // The price 40 is expected back as 40.00. UOM is PCS because the first product never
            // set dpdUOM. Pieces per carton is 12.
            Assert.Equal(new[] { code + "a|Lamp 60W|" + code + "G|40.00|PCS|12" },
                DataRows(s).Select(r => string.Join("|", r[0], r[1], r[2], r[4], r[9], r[10])));
        }

        // The picture is stored with the product, shown when it is opened, and kept by a save without a new upload.
        [Fact]
        public void ProductPictureShowsWhenOpenedAndStaysOnEdit()
        {
            string code = Unique("Pp");
            byte[] picture = { 137, 80, 78, 71, 13, 10, 26, 10, 1, 2, 3 };
            string id = Product(code, "10", picture);
            WebSession s = WebSession.LoginAs("admin", "admin").Get("ProductMaster.aspx").Set("txtProductCodeSrch", code).Click("btnSearch").Click("btnEdit");
            // The stored bytes are expected inline, as a base64 data URL on the image whose id
            // ends in imgModelPicture.
            string src = s.Doc.DocumentNode.Descendants("img").First(n => n.Id.EndsWith("imgModelPicture")).GetAttributeValue("src", "");
            Assert.Equal("data:image/png;base64," + Convert.ToBase64String(picture), src);
            Assert.Equal("", s.Text("lblError"));

            s.Set("txtProductDescription", "Lamp 2").Click("btnSave");
            // The save posts no file, yet the bytes read back from PartPicture must still equal
            // the original ones.
            Assert.Equal(picture, (byte[])new ProductMasterClass { LblProductID = id }.GetPartData().Rows[0]["PartPicture"]);
        }

        // The grid lists the whole branch again after a save, so the product is chosen again from a fresh page.
        [Fact]
        public void StockMasterSavesQuantityAndLooseAndShowsThemAgain()
        {
            string code = Unique("St"), id = Product(code, "12", null);
            WebSession s = WebSession.LoginAs("admin", "admin");
            // Each call loads a fresh page and posts back dpdProduct to show just that product's
            // row.
            Func<WebSession> choose = () => s.Get("StockMaster.aspx").Set("dpdProduct", id).PostBack("dpdProduct");
            Assert.Equal(new[] { "Description", code + " lamp" }, choose().Rows("gvProducts").Select(r => r[1]).ToArray());
            // Posting back the quantity box itself saves the value, with no Save button involved.
            s.Set("txtQuantity", "7").PostBack("gvProducts_ctl02_txtQuantity_0");
            choose().Set("txtLoose", "5").PostBack("gvProducts_ctl02_txtLoose_0");
            choose();
            Assert.Equal(new[] { "7", "5" }, new[] { s.Value("gvProducts_ctl02_txtQuantity_0"), s.Value("gvProducts_ctl02_txtLoose_0") });

            // With 12 pieces per carton, a loose count of 12 is refused, while 5 was accepted; the
            // stored loose stays 5.
            s.Set("txtLoose", "12").PostBack("gvProducts_ctl02_txtLoose_0");
            Assert.Equal("Enter Proper Loose", s.Text("lblError"));
            Assert.Equal("5", choose().Value("gvProducts_ctl02_txtLoose_0"));
        }

        // A duplicate is the same name (customer, supplier) or code (product), whatever its case.
        [Fact]
        public void DuplicateRecordCountsSameNameOrCodeIgnoringCase()
        {
            string name = Unique("Du");
            // Zero is expected before any record with this name exists.
            Assert.Equal(0, new CustomerMasterClass { TxtCustomerName = name }.DuplicateRecord());
            db.Execute("INSERT INTO customermaster (customername) VALUES (@p0)", name);
            db.Execute("INSERT INTO suppliermaster (suppliername) VALUES (@p0)", name);
            Product(name, "1", null);
            // Each class finds exactly one match even though the name is passed in a different
            // case.
            Assert.Equal(1, new CustomerMasterClass { TxtCustomerName = name.ToUpper() }.DuplicateRecord());
            Assert.Equal(1, new SupplierMasterClass { TxtSupplierName = name.ToLower() }.DuplicateRecord());
            Assert.Equal(1, new ProductMasterClass { TxtProductCode = name.ToUpper() }.DuplicateRecord());
        }

        // A new product has stock 0 in every branch; an update changes only its branch's row, and an empty quantity is 0.
        [Fact]
        public void StockUpdateIsReadBackPerBranch()
        {
            string id = Product(Unique("Sb"), "12", null);
            // TxtQuantity is empty on purpose: in branch 2 it must be stored as 0 next to loose 3.
            StockMasterClass stock = new StockMasterClass { DpdSelectBranch = "2", DpdProduct = id, LblProductID = id, TxtQuantity = "", TxtLoose = "3" };
            Assert.Equal(1, stock.UpdateStockMaster());
            DataRow row = stock.GetProductSock().Rows[0];
            Assert.Equal("0|3", row["Quantity"] + "|" + row["Loose"]);
            stock.DpdSelectBranch = "1";
            row = stock.GetProductSock().Rows[0];
            Assert.Equal("0|0", row["Quantity"] + "|" + row["Loose"]);
            // Adding a product creates exactly one stock row per branch. The id is passed as text
            // and cast to int in the SQL.
            Assert.Equal(db.Scalar("SELECT count(*) FROM branchmaster"), db.Scalar("SELECT count(*) FROM stockmaster WHERE productid = @p0::int", id));
        }

        // A box that is no whole number is refused with the page's message, and a product deleted
        // since the page showed it is refused by its own (missing) pieces per unit.
        [Fact]
        public void StockMasterRefusesNonNumbersAndAProductGoneSinceShown()
        {
            string id = Product(Unique("Sn"), "12", null), gone = Product(Unique("Sg"), "12", null);
            WebSession s = WebSession.LoginAs("admin", "admin");
            Func<string, WebSession> choose = p => s.Get("StockMaster.aspx").Set("dpdProduct", p).PostBack("dpdProduct");
            // First stores loose 5, so the checks below can show that refused values leave it
            // unchanged.
            choose(id).Set("txtLoose", "5").PostBack("gvProducts_ctl02_txtLoose_0");
            choose(id).Set("txtLoose", "1.5").PostBack("gvProducts_ctl02_txtLoose_0");
            Assert.Equal("Enter Proper Loose", s.Text("lblError"));
            choose(id).Set("txtQuantity", "x").PostBack("gvProducts_ctl02_txtQuantity_0");
            // The quantity message appears inside the grid, not in lblError.
            Assert.Contains("Enter Proper Quantity", s.Text("gvProducts"));
            // The stored values are still quantity 0 and loose 5, both read from the same freshly
            // chosen page.
            Assert.Equal(new[] { "0", "5" }, new[] { choose(id).Value("gvProducts_ctl02_txtQuantity_0"), s.Value("gvProducts_ctl02_txtLoose_0") });

            // The page shows the product before its row is deleted. Loose 5 was accepted for the
            // other product, so this refusal comes from the missing product, not the value.
            choose(gone);
            db.Execute("DELETE FROM productmaster WHERE productid = @p0::int", gone);
            s.Set("txtLoose", "5").PostBack("gvProducts_ctl02_txtLoose_0");
            Assert.Equal("Enter Proper Loose", s.Text("lblError"));
        }
    }
}
