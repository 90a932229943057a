/*
 * Drives the transfer and challan pages of the running site through WebSession as a logged-in
 * user, then checks the pages' fields and grids and reads the tables through DBConnection to
 * confirm how branch stock moved. Each test makes its own products with random codes, so stock
 * checks on those products do not clash with other tests. A WebSession call changes the session it
 * is called on and returns it, so a step's effect shows on the variable even where the return
 * value is dropped. Fields are typed and posted back one at a time, in the order the page fills in
 * dependent values.
 */
using System;
using System.Linq;
using LorvaFenLib;
using Xunit;

namespace LorvaFen.Tests
{
    public class TransferTests
    {
        private static readonly DBConnection db = new DBConnection();

        // A new product with the given stock (quantity, loose 2) in branches 1 and 2; returns its code.
        private static string Product(int stock1, int stock2)
        {
            // The code is "T" plus ten hex digits of a new Guid, eleven characters in all.
            string code = "T" + Guid.NewGuid().ToString("N").Substring(0, 10);
            // RETURNING hands back the new productid, which the stock rows below need.
            int id = Convert.ToInt32(db.Scalar("INSERT INTO productmaster (productcode, productname, price) VALUES (@p0, @p1, 10) RETURNING productid", code, "Item " + code));
            // @p0 appears in both rows. Both branches get a loose count of 2, which the
            // opening-loose check in the two-user test reads.
            db.Execute("INSERT INTO stockmaster (branchid, productid, quantity, loose) VALUES (1, @p0, @p1, 2), (2, @p0, @p2, 2)", id, stock1, stock2);
            return code;
        }

        private static string ProductId(string code)
        {
            // Returned as text because the product dropdowns use the id as their option value.
            return db.Scalar("SELECT productid FROM productmaster WHERE productcode = @p0", code).ToString();
        }

        private static int Stock(string code, int branch)
        {
            return Convert.ToInt32(db.Scalar("SELECT st.quantity FROM stockmaster st JOIN productmaster p ON p.productid = st.productid WHERE p.productcode = @p0 AND st.branchid = @p1", code, branch));
        }

        // Types a code and a quantity into the grid's last row, as a user does (each posts back).
        private static WebSession Line(WebSession s, int row, string code, string quantity)
        {
            Type(s, row, "txtProductCode", code);
            return Type(s, row, "txtQuantity", quantity);
        }

        // Types into the box of a grid row (ids end in _row) and posts it back (its AutoPostBack).
        private static WebSession Type(WebSession s, int row, string box, string value)
        {
            // For example, box "txtQuantity" and row 0 give "txtQuantity_0". The Set and PostBack
            // calls match it by name or id suffix, so container prefixes do not matter.
            return s.Set(box + "_" + row, value).PostBack(box + "_" + row);
        }

        // Clicks the image button with the given text in the row of grid GvMaster whose first cell is id.
        private static WebSession RowButton(WebSession s, string id, string alt)
        {
            // Header rows hold th cells, not td, so FirstOrDefault yields null for them and they
            // never match.
            var row = s.Doc.DocumentNode.Descendants("tr").First(tr => tr.Ancestors("table").First().Id.EndsWith("GvMaster")
                && tr.Elements("td").FirstOrDefault()?.InnerText.Trim() == id);
            return s.Click(row.Descendants("input").First(i => i.GetAttributeValue("alt", "") == alt).GetAttributeValue("name", ""));
        }

        private static WebSession NewTransfer(string from, string to)
        {
            // lbAddRec opens the empty form for a new transfer.
            WebSession s = WebSession.LoginAs("admin", "admin").Get("InternalInwardTransaction.aspx").PostBack("lbAddRec");
            // Each dropdown is posted back before the next one is set, because the page reloads
            // the form on each change.
            s.Set("dpdfromDate", from).PostBack("dpdfromDate");
            return s.Set("dpdTo", to).PostBack("dpdTo");
        }

        [Fact]
        public void InternalInwardMovesStockBetweenBranches()
        {
            string a = Product(20, 5), b = Product(10, 0);
            WebSession s = NewTransfer("1", "2");
            string id = s.Text("lblInwardsId");
            Line(s, 0, a, "7");
            // Shows 20, the stock of product a in branch 1, the branch the stock leaves.
            Assert.Equal("20", s.Value("txtBalStock_0"));
            Line(s, 1, b, "4").Click("btnSave");
            Assert.Contains(s.Rows("GvMaster"), r => r[0] == id && r[2] == "Main Branch" && r[3] == "Second Branch");
            // Traced: a goes 20−7=13 and 5+7=12; b goes 10−4=6 and 0+4=4.
            Assert.Equal(new[] { 13, 12, 6, 4 }, new[] { Stock(a, 1), Stock(a, 2), Stock(b, 1), Stock(b, 2) });
            s.Get("StockMaster.aspx").Set("dpdSelectBranch", "2").PostBack("dpdSelectBranch").Set("dpdProduct", ProductId(a)).PostBack("dpdProduct");
            // The stock page for branch 2 shows the same figure as the table.
            Assert.Equal("12", s.Value("txtQuantity_0"));

            // Edit: the lines come back; a new quantity replaces the old one's effect.
            RowButton(s.Get("InternalInwardTransaction.aspx"), id, "Edit");
            Assert.Equal(a, s.Value("txtProductCode_0"));
            Type(s, 0, "txtQuantity", "30").Click("btnSave");   // refused: the transfer and its stock stay
            // Branch 1 holds only 20 of a even with the 7 returned, so 30 cannot be moved.
            Assert.Equal(new[] { 13, 12 }, new[] { Stock(a, 1), Stock(a, 2) });
            Type(s, 0, "txtQuantity", "2").Click("btnSave");
            // The new quantity takes the old one's place: 20−2=18 and 5+2=7. Line b is saved again
            // unchanged.
            Assert.Equal(new[] { 18, 7, 6, 4 }, new[] { Stock(a, 1), Stock(a, 2), Stock(b, 1), Stock(b, 2) });

            s.Set("txtInwardsIdSearch", id).Click("btnSearch");
            // Row 0 is the header, so the searched transfer is the first data row.
            Assert.Equal(id, s.Rows("GvMaster")[1][0]);
            RowButton(s, id, "Delete");
            Assert.Equal("Record Deleted Succesfully!", s.Text("lblMessage"));
            // Has is checked first, because the grid may be missing from the page when no rows
            // remain.
            Assert.False(s.Has("GvMaster") && s.Rows("GvMaster").Any(r => r[0] == id));
            // Deleting puts back the starting stock of both products in both branches.
            Assert.Equal(new[] { 20, 5, 10, 0 }, new[] { Stock(a, 1), Stock(a, 2), Stock(b, 1), Stock(b, 2) });
        }

        [Fact]
        public void InternalInwardRefusesMoreThanTheStockAtHand()
        {
            string a = Product(3, 0);
            WebSession s = Line(NewTransfer("1", "2"), 0, a, "4").Click("btnSave");
            // A quantity of 4 is more than the 3 held in branch 1.
            Assert.Equal("Quantity Should Less than Balance Stock!", s.Text("lblError"));
            Type(s, 0, "txtQuantity", "2.5").Click("btnSave");   // stock moves in whole units
            Assert.Equal("Please Fill The Quantity!", s.Text("lblError"));
            // A date the database refuses, then the corrected one: the retry says why it fails
            // rather than saving the transfer without its line.
            Type(s, 0, "txtQuantity", "2").Set("txtDate", "31/02/2031").Click("btnSave").Set("txtDate", "03/02/2031").Click("btnSave");
            Assert.NotEqual("", s.Text("lblError1"));
            // COUNT(*) yields a bigint, boxed as a long, hence 0L. The cast to text lets the id
            // compare with the label's text.
            Assert.Equal(0L, db.Scalar("SELECT COUNT(*) FROM internalinwardmaster WHERE intinwid::text = @p0", s.Text("lblInwardsId")));
            Assert.Equal(new[] { 3, 0 }, new[] { Stock(a, 1), Stock(a, 2) });
        }

        [Fact]
        public void InternalInwardEditsOfTwoUsersKeepApart()
        {
            string a = Product(20, 5), b = Product(10, 0);
            // The cast is needed because ProductId returns text. Only b's loose count in branch 2
            // becomes 9.
            db.Execute("UPDATE stockmaster SET loose = 9 WHERE branchid = 2 AND productid = @p0::int", ProductId(b));
            WebSession s = NewTransfer("1", "2"), t = NewTransfer("1", "2");
            Type(s, 0, "txtProductCode", a);
            Type(t, 0, "txtProductCode", b);
            Type(s, 0, "txtQuantity", "3");
            // From a's own line in s: opening 20, closing 20−3=17, opening at the receiving branch
            // 5, closing 5+3=8, loose 2. The loose value is not b's 9 from session t.
            Assert.Equal(new[] { "20", "17", "5", "8", "2" }, new[] { s.Value("txtOpeningQtyfrm_0"), s.Value("txtClosingQtyfrm_0"),
                s.Value("txtOpeningQtyTo_0"), s.Value("txtClosingQtyto_0"), s.Value("txtOpeningLooseto_0") });
            string x = s.Text("lblInwardsId");
            s.Click("btnSave");
            // A fresh session replaces t, and t's unsaved line for b is dropped.
            t = NewTransfer("1", "2");
            string y = t.Text("lblInwardsId");
            Line(t, 0, b, "4").Click("btnSave");

            // Both edit at once; each save gives back its own transfer and moves the new quantity.
            RowButton(s, x, "Edit");
            RowButton(t, y, "Edit");
            Type(s, 0, "txtQuantity", "5").Click("btnSave");
            Type(t, 0, "txtQuantity", "6").Click("btnSave");
            // a goes 20−5=15 and 5+5=10; b goes 10−6=4 and 0+6=6. Each edit applied only its own
            // quantity.
            Assert.Equal(new[] { 15, 10, 4, 6 }, new[] { Stock(a, 1), Stock(a, 2), Stock(b, 1), Stock(b, 2) });
        }

        // A user of branch 2 loading a list does not change what a user of branch 1 sorts.
        [Fact]
        public void TransferListsSortTheUsersOwnBranch()
        {
            // The user and employee are added only when clerk2 is missing, so reruns add no
            // duplicates.
            db.Execute("WITH e AS (INSERT INTO employeemaster (employeename, branchid) SELECT 'Clerk Two', 2 WHERE NOT EXISTS (SELECT 1 FROM usermaster WHERE userid = 'clerk2') " +
                "RETURNING employeeid) INSERT INTO usermaster (userid, password, employeeid, authority) SELECT 'clerk2', 'clerk2', employeeid, 'User' FROM e");
            foreach (var page in new[] { new[] { "InternalInwardTransaction.aspx", "internalinwardmaster", "frombranchid, tobranchid, " },
                                         new[] { "InternalInwardsTransaction.aspx", "internalinwardsmaster", "" } })
            {
                // Each table gets one row per branch with id MAX+1 (1 on an empty table). Only
                // internalinwardmaster also takes from-branch 1 and to-branch 2.
                foreach (int branch in new[] { 1, 2 })
                    db.Execute("INSERT INTO " + page[1] + " (intinwid, intinwdate, " + page[2] + "branchid) SELECT COALESCE(MAX(intinwid), 0) + 1, current_date, " +
                        (page[2] == "" ? "" : "1, 2, ") + "@p0::int FROM " + page[1], branch);
                WebSession s = WebSession.LoginAs("admin", "admin").Get(page[0]);
                // clerk2 loads the page between admin's load and admin's sort.
                WebSession.LoginAs("clerk2", "clerk2").Get(page[0]);
                // Keeping only rows whose first cell is all digits drops the header and pager
                // rows.
                var ids = s.PostBack("GvMaster", "Sort$IntInwId").Rows("GvMaster").Where(r => r.Length > 0 && r[0].All(char.IsDigit) && r[0] != "").Select(r => r[0]).ToList();
                Assert.NotEmpty(ids);
                // Every row admin sees after sorting must belong to branch 1, admin's branch in
                // this test.
                Assert.All(ids, id => Assert.Equal(1, Convert.ToInt32(db.Scalar("SELECT branchid FROM " + page[1] + " WHERE intinwid::text = @p0", id))));
            }
        }
            [Fact]
        public void InternalInwardsGivesStockToABranchAndLowersTheBalance()
        {
            string a = Product(30, 10), b = Product(8, 0);
            WebSession s = WebSession.LoginAs("admin", "admin").Get("InternalInwardsTransaction.aspx").PostBack("lbAddRec");
            // Close leaves the form and returns to the list page.
            Assert.EndsWith("/InternalInwardsTransaction.aspx", s.Click("btnClose").Url);
            // The id is read from the form after the refused save, so the count below can check it
            // was never stored.
            string id = s.PostBack("lbAddRec").Click("btnSave").Text("lblInwardsId");   // refused: no product yet
            Assert.Equal("Please Fill Mandatory Field", s.Text("lblError"));
            Assert.Equal(0L, db.Scalar("SELECT COUNT(*) FROM internalinwardsmaster WHERE intinwid::text = @p0", id));
            Type(s, 0, "txtProductCode", a);
            // Shows 40, the 30 in branch 1 plus the 10 in branch 2.
            Assert.Equal("40", s.Value("txtBalStock_0"));
            // Clicking the plus button on row 0 adds row 1.
            Type(Type(s, 0, "dpdBranch", "2"), 0, "txtQuantity", "5").Click("ImgBtnPlus_0");
            // Shows 35, the 40 less the 5 on row 0.
            Assert.Equal("35", Type(Type(s, 1, "txtProductCode", a), 1, "txtQuantity", "3").Value("txtBalStock_1"));   // less the line above
            Assert.Equal("8", Type(s, 1, "txtProductCode", b).Value("txtBalStock_1"));   // a corrected code: the line's own quantity is not taken off
            Type(s, 1, "dpdBranch", "2").Click("btnSave");
            Assert.Contains(s.Rows("GvMaster"), r => r[0] == id);

            Type(s.PostBack("lbAddRec"), 0, "txtProductCode", a);
            // After the save, a new form counts the saved 5 for a: 40−5=35.
            Assert.Equal("35", s.Value("txtBalStock_0"));
            RowButton(s.PostBack("btnCancel1"), id, "Delete");
            Assert.Equal("Record Deleted Succesfully!", s.Text("lblMessage"));
            // Queries the page's class directly to confirm no line rows remain for the deleted id.
            Assert.Empty(new InternalInwardsTransactionClass { LblInvNo = id }.GridDataTransaction().Rows);
        }

        [Fact]
        public void InternalSalesChallanWithTransportAndTax()
        {
            string a = Product(0, 0), b = Product(0, 0), c = Product(0, 0);
            // Without a login the page shows the login form, detected here by its user-id box.
            Assert.True(new WebSession().Get("InternalSalesTransaction.aspx").Has("txtUserId"));   // no session: the login page
            WebSession s = WebSession.LoginAs("admin", "admin").Get("InternalSalesTransaction.aspx").PostBack("lbAddRec");
            string id = s.Text("lblInwardsNo");
            s.Set("dpdToBranch", "2").PostBack("dpdToBranch").Set("txtInwardDate", "03/02/2031");
            Challan(s, a, "4", "25", "10");
            Challan(s, b, "2", "50", "");
            // Traced: 4×25−10=90 and 2×50=100, giving 190. The discount is an amount.
            Assert.Equal("190", s.Value("txtTotAmt"));
            s.Set("txtTransport", "10").PostBack("txtTransport").Set("txtTax", "5").PostBack("txtTax");
            // Tax as an amount: 190+10+5=205.
            Assert.Equal("205", s.Value("txtNetAmount"));
            s.Set("dpdTax", "Percentage").PostBack("dpdTax");
            // Tax as a percentage applies to the total plus transport: (190+10)×1.05=210.
            Assert.Equal("210", s.Value("txtNetAmount"));
            Assert.Equal("205", s.Set("dpdTax", "Amount").PostBack("dpdTax").Value("txtNetAmount"));
            s.Set("dpdTax", "Percentage").PostBack("dpdTax");
            s.Click("btnSave");
            // Cell 3 holds the net amount and cell 4 the total.
            Assert.Contains(s.Rows("GvMaster"), r => r[0] == id && r[2] == "Second Branch" && r[3] == "210" && r[4] == "190");

            // Edit: a third line raises the total, and the net follows.
            Challan(RowButton(s, id, "Edit"), c, "1", "10", "");
            // A total of 200 gives a net of (200+10)×1.05=220.5, with tax still a percentage.
            Assert.Equal("220.5", s.Value("txtNetAmount"));
            s.Click("btnSave");
            Assert.Contains(s.Rows("GvMaster"), r => r[0] == id && r[3] == "220.5" && r[4] == "200");

            // A challan added after viewing another is saved as a new one.
            string next = RowButton(s, id, "Edit").PostBack("lbAddRec").Text("lblInwardsNo");
            Challan(s.Set("dpdToBranch", "2").PostBack("dpdToBranch").Set("txtInwardDate", "03/02/2031"), a, "1", "10", "").Click("btnSave");
            Assert.Contains(s.Rows("GvMaster"), r => r[0] == next);

            s.Set("txtInwardsDateSearch", "03/02/2031").Click("btnSearch");
            Assert.Equal("", s.Text("lblError1"));
            Assert.Contains(s.Rows("GvMaster"), r => r[0] == id);
            Assert.Equal("", s.PostBack("GvMaster", "Sort$NetAmount").Text("lblError1"));
            RowButton(s, id, "Delete");
            Assert.False(s.Has("GvMaster") && s.Rows("GvMaster").Any(r => r[0] == id));
            Assert.Empty(new InternalSalesTransactionClass { LblInvNo = id }.GridDataTransaction().Rows);
        }

        // Adds a challan line as a user does: product, quantity, rate, discount, then Add.
        private static WebSession Challan(WebSession s, string code, string quantity, string rate, string discount)
        {
            // Choosing the product by id fills in its code, which the next line checks.
            s.Set("dpdProductName", ProductId(code)).PostBack("dpdProductName");
            Assert.Equal(code, s.Value("txtProductCode"));
            s.Set("txtQuantity", quantity).PostBack("txtQuantity").Set("txtRate", rate).PostBack("txtRate");
            if (discount != "") s.Set("txtDiscount", discount).PostBack("txtDiscount");
            // btnAddition moves the entered line into the challan's grid.
            return s.Click("btnAddition");
        }
    }
}
