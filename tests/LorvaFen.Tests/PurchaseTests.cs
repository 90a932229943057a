/*
 * Checks purchase entry on InwardsTransaction.aspx and the stock, list and reports that follow
 * from it. Helpers seed a supplier and a product with stock 10 in each branch, save purchases
 * straight through InwardsTransactionClass, and read branch stock. This lets each test compare
 * stock before and after saving, editing or deleting. Tag gives each test its own codes and names,
 * which keeps searches and assertions to that test's rows. Page tests type lines the way a user
 * does, with a postback per field, and some run two sessions to check that one user's search or
 * sort does not change the other's list or edit.
 */
using System;
using System.Data;
using System.Linq;
using LorvaFenLib;
using Xunit;

namespace LorvaFen.Tests
{
    public class PurchaseTests
    {
        static readonly DBConnection db = new DBConnection();

        static string Tag()
        {
            // The first eight hex digits of a new Guid, used so that codes and names differ
            // between tests.
            return Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        static string NewSupplier(string name)
        {
            return db.Scalar("INSERT INTO suppliermaster (suppliername) VALUES (@p0) RETURNING supplierid", name).ToString();
        }

        // A product with stock 10 in every branch (the product page adds a stock row per branch).
        static string NewProduct(string code)
        {
            string id = db.Scalar("INSERT INTO productmaster (productcode, productname) VALUES (@p0::text, @p0::text || ' name') RETURNING productid", code).ToString();
            // Adds one stock row per branch listed in branchmaster, each with quantity 10 and
            // loose 0.
            db.Execute("INSERT INTO stockmaster (branchid, productid, quantity, loose) SELECT branchid, @p0::int, 10, 0 FROM branchmaster", id);
            return id;
        }

        static int Stock(string productId, string branchId = "1")
        {
            // @p0 is the product and @p1 the branch, so the arguments bind in that order; the
            // branch defaults to 1.
            return Convert.ToInt32(db.Scalar("SELECT quantity FROM stockmaster WHERE branchid = @p1::int AND productid = @p0::int", productId, branchId));
        }

        // Types a line as a user does: the code, the quantity, the rate (each posts back).
        static WebSession Line(WebSession s, int row, string code, string qty, string rate)
        {
            // Row numbers become field suffixes, so row 0 uses txtProductCode_0. The code's
            // postback fills in the product before the quantity and rate are typed.
            s.Set("txtProductCode_" + row, code).PostBack("txtProductCode_" + row);
            // An empty quantity or rate skips that field and its postback.
            if (qty != "") s.Set("txtQuantity_" + row, qty).PostBack("txtQuantity_" + row);
            if (rate != "") s.Set("txtRate_" + row, rate).PostBack("txtRate_" + row);
            return s;
        }

        // A purchase saved in the main branch through the library, as the page saves it.
        static string SavePurchase(string supplierId, string productId, string qty, string rate)
        {
            var c = new InwardsTransactionClass();
            string id = c.IdIncrement();
            DataTable lines = new DataTable();
            // The line table needs all nine columns, but only the id, product, quantity and rate
            // are filled; the rest stay empty.
            foreach (string col in new[] { "InwardsId", "ProductID", "Quantity", "Rate", "Amount", "OpeningQuantity", "OpeningLoose", "ClosingQuantity", "ClosingLoose" })
                lines.Columns.Add(col);
            lines.Rows.Add(id, productId, qty, rate, "", "", "", "", "");
            // The purchase goes to branch 1, entered by user 1.
            c.LblInvNo = id; c.DpdSupplierName = supplierId; c.TxtDate = "01/02/2026"; c.LblUserId = 1; c.TxtTotQuantity = qty;
            // The master's total amount is set to the rate argument, not quantity times rate. The
            // creditors test relies on this, with its two purchases totalling 50 + 20 = 70.
            c.TxtTotAmt = rate; c.TxtNarration = ""; c.LblBranchId = "1"; c.Luser = "admin"; c.DtTempData = lines;
            c.AddInwardsTransaction();
            return id;
        }

        [Fact]
        public void AddPurchaseWithTwoLinesListsItAndRaisesStock()
        {
            string t = Tag();
            string sup = NewSupplier("Sup " + t), a = NewProduct("A" + t), b = NewProduct("B" + t);
            WebSession s = WebSession.LoginAs("admin", "admin").Get("InwardsTransaction.aspx");
            // GetProductCode must offer the new code when given its own prefix.
            Assert.Contains("A" + t, s.PageMethod("InwardsTransaction.aspx", "GetProductCode", "{\"prefixText\":\"A" + t + "\"}"));
            s.PostBack("lbAddRec");
            string id = s.Text("lblInwardsId");
            s.Set("dpdSupplierName", sup);
            Line(s, 0, "A" + t, "3", "2.5");
            Assert.Equal("A" + t + " name", s.Value("txtProductName_0"));
            // 3 at 2.5 makes 7.5.
            Assert.Equal("7.5", s.Value("txtAmount_0"));
            Line(s, 1, "B" + t, "4", "10");
            Assert.Equal("7", s.Value("txtTotQuantity"));
            // The totals cover both lines: 3 + 4 = 7 pieces and 7.5 + 40 = 47.5.
            Assert.Equal("47.5", s.Value("txtTotalAmt"));
            s.Click("btnSave");
            Assert.Equal("Record Added Succesfully", s.Text("lblError1"));
            Assert.Contains(s.Rows("GvMaster"), r => r[0] == id && r[2] == "Sup " + t && r[4] == "47.5" && r[5] == "7");
            // The stock page shows the branch quantity: 10 + 3 = 13 for A, then 10 + 4 = 14 for B.
            s.Get("StockMaster.aspx").Set("dpdProduct", a).PostBack("dpdProduct");
            Assert.Equal("13", s.Value("txtQuantity_0"));
            s.Set("dpdProduct", b).PostBack("dpdProduct");
            Assert.Equal("14", s.Value("txtQuantity_0"));
        }

        [Fact]
        public void SearchEditDeletePageAndSortPurchase()
        {
            string t = Tag();
            string sup = NewSupplier("Sup " + t), a = NewProduct("A" + t);
            // Ten more one-piece purchases make the list long enough to reach a second page.
            for (int i = 0; i < 10; i++) SavePurchase(sup, NewProduct("X" + i + t), "1", "1");
            string id = SavePurchase(sup, a, "3", "2");
            Assert.Equal(13, Stock(a));

            WebSession s = WebSession.LoginAs("admin", "admin").Get("InwardsTransaction.aspx");
            s.Set("txtInwardsIdSearch", id).Click("btnSearch");
            // The grid holds the header and the one purchase found.
            Assert.Equal(2, s.Rows("GvMaster").Count);
            s.Click("btnEdit_0");
            Assert.Equal("Edit Record", s.Text("lblRecord"));
            Assert.Equal("A" + t, s.Value("txtProductCode_0"));
            s.Set("dpdSupplierName", "0").Click("btnSave").Set("dpdSupplierName", sup);   // refused: the purchase stays
            // Stock is still 13 after the refused save.
            Assert.Equal(13, Stock(a));
            s.Set("txtQuantity_0", "5").PostBack("txtQuantity_0");
            // 5 at 2 makes 10.
            Assert.Equal("10", s.Value("txtTotalAmt"));
            s.Click("btnSave");
            Assert.Equal("Record Added Succesfully", s.Text("lblError1"));
            // The edit replaces 3 with 5, so stock goes from 13 to 15 rather than adding 5 on top.
            Assert.Equal(15, Stock(a));

            // Reset drops the search, so the grid lists all of branch 1's purchases again.
            s.Click("btnreset");
            int total = Convert.ToInt32(db.Scalar("SELECT COUNT(*) FROM inwardsmaster WHERE branchid = 1"));
            string first = s.Rows("GvMaster")[1][0];
            s.PostBack("GvMaster", "Page$2");
            Assert.NotEqual(first, s.Rows("GvMaster")[1][0]);
            s.Set("dpdRC", "15").PostBack("dpdRC");
            // The grid stays on page 2, which holds what is past the first 15 (or the one page there is).
            Assert.Equal(total > 15 ? Math.Min(15, total - 15) : total, s.Rows("GvMaster").Skip(1).Count(r => r.Length == 7));
            s.PostBack("GvMaster", "Sort$TotalAmount");
            var amounts = s.Rows("GvMaster").Skip(1).Where(r => r.Length == 7).Select(r => double.Parse(r[4])).ToList();
            // Either sort direction is accepted, as long as the amounts are in order.
            Assert.True(amounts.SequenceEqual(amounts.OrderBy(x => x)) || amounts.SequenceEqual(amounts.OrderByDescending(x => x)));

            s.Set("txtInwardsIdSearch", id).Click("btnSearch").Click("btnDelete_0");
            Assert.Equal("Record Deleted Succesfully!", s.Text("lblMessage"));
            Assert.DoesNotContain(s.Rows("GvMaster"), r => r[0] == id);
            // Deleting the purchase takes back the 5 pieces, leaving 10.
            Assert.Equal(10, Stock(a));
        }

        [Fact]
        public void TwoUsersSortAndEditTheirOwnPurchases()
        {
            string t = Tag();
            string sup = NewSupplier("Sup " + t), a = NewProduct("A" + t), b = NewProduct("B" + t);
            string idA = SavePurchase(sup, a, "3", "2"), idB = SavePurchase(sup, b, "4", "3");
            WebSession s1 = WebSession.LoginAs("admin", "admin").Get("InwardsTransaction.aspx");
            WebSession s2 = WebSession.LoginAs("admin", "admin").Get("InwardsTransaction.aspx");

            // Each sorts the list it holds, the first sort ascending (an empty total first), whatever the other did.
            s2.Set("txtInwardsIdSearch", idB).Click("btnSearch");
            // The least total in branch 1, which an ascending sort lists first unless an empty
            // total comes before it.
            double least = Convert.ToDouble(db.Scalar("SELECT MIN(totalamount) FROM inwardsmaster WHERE branchid = 1"));
            Func<WebSession, bool> ascending = w => w.Rows("GvMaster")[1][4] == "" || double.Parse(w.Rows("GvMaster")[1][4]) == least;
            s1.PostBack("GvMaster", "Sort$TotalAmount");
            // More than one row shows that s2's search did not narrow s1's list.
            Assert.True(s1.Rows("GvMaster").Skip(1).Count(r => r.Length == 7) > 1);
            Assert.True(ascending(s1));
            // s2 drops its search and sorts, and its own first sort is ascending too.
            Assert.True(ascending(s2.Click("btnreset").PostBack("GvMaster", "Sort$TotalAmount")));

            // Both edit at once; each edit is saved.
            s1.Set("txtInwardsIdSearch", idA).Click("btnSearch").Click("btnEdit_0");
            s2.Set("txtInwardsIdSearch", idB).Click("btnSearch").Click("btnEdit_0");
            s1.Set("txtQuantity_0", "5").PostBack("txtQuantity_0").Click("btnSave");
            Assert.Equal("Record Added Succesfully", s1.Text("lblError1"));
            s2.Set("txtQuantity_0", "6").PostBack("txtQuantity_0").Click("btnSave");
            Assert.Equal("Record Added Succesfully", s2.Text("lblError1"));
            // Each edit replaced its own line: 10 + 5 and 10 + 6.
            Assert.Equal(new[] { 15, 16 }, new[] { Stock(a), Stock(b) });
        }

        [Fact]
        public void EditedLineKeepsTheLoosePiecesInStock()
        {
            string t = Tag();
            string sup = NewSupplier("Sup " + t), a = NewProduct("A" + t);
            // Three loose pieces in every branch's stock row for this product.
            db.Execute("UPDATE stockmaster SET loose = 3 WHERE productid = @p0::int", a);
            string id = SavePurchase(sup, a, "3", "2");
            WebSession s = WebSession.LoginAs("admin", "admin").Get("InwardsTransaction.aspx");
            s.Set("txtInwardsIdSearch", id).Click("btnSearch").Click("btnEdit_0");
            s.Set("txtQuantity_0", "5").PostBack("txtQuantity_0");
            // Changing the quantity leaves both the opening and the closing loose at 3.
            Assert.Equal(new[] { "3", "3" }, new[] { s.Value("txtOpeningLoose_0"), s.Value("txtClosingLoose_0") });
        }

        [Fact]
        public void PurchaseReportListsTheBranchsPurchases()
        {
            string t = Tag();
            string id = SavePurchase(NewSupplier("Sup " + t), NewProduct("A" + t), "3", "2");
            WebSession s = WebSession.LoginAs("admin", "admin").Get("NewPurchaseReport.aspx");
            s.Set("dpdBranchId", "2").PostBack("dpdBranchId");
            // The purchase is in branch 1, so branch 2 finds none.
            Assert.Equal("No Record Found..", s.Text("lblError"));
            s.Set("dpdBranchId", "1").PostBack("dpdBranchId");
            Assert.EndsWith("/PurchaseReportViewer.aspx", s.Url);
            // The row holds the id, supplier, product code, quantity 3 and rate 2.
            Assert.Contains(s.Report("PurchaseDS"), r => r[0] == id && r[2] == "Sup " + t && r[3] == "A" + t && r[5] == "3" && r[6] == "2");
        }

        [Fact]
        public void AnnualCreditorsReportShowsWhatEachSupplierIsOwed()
        {
            string t = Tag();
            string sup = NewSupplier("Sup " + t), a = NewProduct("A" + t);
            string id = SavePurchase(sup, a, "3", "50");
            SavePurchase(sup, a, "1", "20");
            // A payment of 30 against the first purchase.
            db.Execute("INSERT INTO payments (inwardsid, supplierid, amountgiven) VALUES (@p0, @p1::int, 30)", id, sup);
            WebSession s = WebSession.LoginAs("admin", "admin").Get("NewAnnualCreditorsReport.aspx");
            s.Set("dpdBranchId", "1").PostBack("dpdBranchId");
            Assert.EndsWith("/AnnualCreditorsReportViewer.aspx", s.Url);
            // Cells 3 to 5 show 70 bought, 30 paid and 40 still owed.
            Assert.Contains(s.Report("AnnualCreditosDS"), r => r[0] == "2026" && r[1] == "Sup " + t && r[3] == "70" && r[4] == "30" && r[5] == "40");
        }

        [Fact]
        public void SavingEditingAndDeletingAPurchaseMovesTheBranchStock()
        {
            string t = Tag();
            string sup = NewSupplier("Sup " + t), a = NewProduct("A" + t);
            string id = SavePurchase(sup, a, "4", "1");
            Assert.Equal(14, Stock(a));
            // Only branch 1 moves; branch 2 stays at 10.
            Assert.Equal(10, Stock(a, "2"));
            var c = new InwardsTransactionClass { LblInvNo = id, LblBranchId = "1" };
            Assert.Equal(1, c.GridDataTransaction().Rows.Count);
            // update removes the purchase's lines and takes back their 4 pieces.
            c.update();
            Assert.Equal(10, Stock(a));
            Assert.Equal(0, c.GridDataTransaction().Rows.Count);
            id = SavePurchase(sup, a, "2", "1");
            Assert.Equal(12, Stock(a));
            // DeleteMasterRecord returns a count above zero and takes back the 2 pieces.
            Assert.True(new InwardsTransactionClass { LblInvNo = id }.DeleteMasterRecord() > 0);
            Assert.Equal(10, Stock(a));
        }

        [Fact]
        public void LineWithoutQuantityIsRefusedAndOneWithoutRateIsSaved()
        {
            string t = Tag();
            string sup = NewSupplier("Sup " + t), a = NewProduct("A" + t);
            WebSession s = WebSession.LoginAs("admin", "admin").Get("InwardsTransaction.aspx").PostBack("lbAddRec");
            s.Set("dpdSupplierName", sup);
            Line(s, 0, "A" + t, "", "5");
            // A rate typed before any quantity gets this message, and saving is then refused.
            Assert.Equal("PleaSE fILL Quantity First", s.Text("lblError"));
            s.Click("btnSave");
            Assert.Equal("Please Fill The Quantity!", s.Text("lblError"));

            s.PostBack("lbAddRec").Set("dpdSupplierName", sup);
            Line(s, 0, "A" + t, "2", "");
            // The plus button will not add a row while the current one lacks its rate.
            s.Click("ImgBtnPlus_0");
            Assert.Contains("alert('Please Fill The Details Of Current Row !')", s.Html);
            s.Click("btnSave");   // the page asks for no rate: the line is saved without one
            // The line without a rate still adds its 2 pieces: 10 + 2.
            Assert.Equal(12, Stock(a));
        }
    }
}
