/*
 * Exercises the sales entry page OutwardTransaction.aspx and the sales data class. Helpers seed
 * products and their stock with direct SQL. Type, Cell and Line reach a line row's controls by
 * building their ASP.NET names, and every Type posts back so that the page recomputes amounts,
 * totals and stock columns before the next assertion. Sales saved through OutwardTransactionClass
 * let tests check stock movement and deletion without the form. The tests cover pieces-based
 * pricing, discount and VAT, stock and duplicate checks, list search, paging, sorting and delivery
 * filtering, and per-session state for two users.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LorvaFenLib;
using Xunit;
using static LorvaFen.Tests.WebSession;

namespace LorvaFen.Tests
{
    public class SalesTests
    {
        static readonly DBConnection Db = new DBConnection();

        // A product with pcs pieces per unit and the given stock in branch 1; returns its id.
        static int Product(string code, int pcs, int quantity, int loose, decimal price = 100)
        {
            int id = Convert.ToInt32(Db.Scalar("INSERT INTO productmaster (productcode, productname, pcsctn, price) VALUES (@p0, @p1, @p2, @p3) RETURNING productid",
                code, "Name " + code, pcs, price));
            // One stock row is written per branch in branchmaster: branch 1 gets the given
            // quantity and loose, every other branch gets zero; ON CONFLICT overwrites an existing
            // row instead of failing.
            Db.Execute("INSERT INTO stockmaster (branchid, productid, quantity, loose) SELECT b.branchid, @p0, CASE b.branchid WHEN 1 THEN @p1 ELSE 0 END, " +
                "CASE b.branchid WHEN 1 THEN @p2 ELSE 0 END FROM branchmaster b ON CONFLICT (branchid, productid) DO UPDATE SET quantity = EXCLUDED.quantity, loose = EXCLUDED.loose",
                id, quantity, loose);
            return id;
        }

        static int[] Stock(int productId)
        {
            DataTable dt = Db.GetTable("SELECT quantity, loose FROM stockmaster WHERE branchid = 1 AND productid = @p0", productId);
            // Returns branch 1's {quantity, loose}; Rows[0] throws if the product has no stock row
            // there.
            return new[] { Convert.ToInt32(dt.Rows[0][0]), Convert.ToInt32(dt.Rows[0][1]) };
        }

        static int Customer(string name)
        {
            // Reference id 2 is what the sales page is expected to copy into dpdRef once this
            // customer is chosen.
            return Convert.ToInt32(Db.Scalar("INSERT INTO customermaster (customername, address, type, referenceid, branchid) VALUES (@p0, 'Hill Road 5', 'P', 2, 1) RETURNING customerid", name));
        }

        // Types into the field of row i of the product lines (its name ends $ctl02$field, its id _ctl02_field_0).
        static WebSession Type(WebSession s, int i, string field, string value)
        {
            // Row i sits in naming container ctl0{i+2}, so row 0 is ctl02 and row 1 is ctl03; the
            // scheme keeps a single digit for i from 0 to 7.
            string row = "ctl0" + (i + 2);
            // The value is set by the control's name, which uses $, and the postback goes to its
            // client id, which uses _ and ends with the row index; for example, i = 1 with
            // txtQuantity sets ctl03$txtQuantity and posts back ctl03_txtQuantity_1.
            return s.Set(row + "$" + field, value).PostBack(row + "_" + field + "_" + i);
        }

        static string Cell(WebSession s, int i, string field)
        {
            return s.Value("ctl0" + (i + 2) + "_" + field + "_" + i);
        }

        // The sale ids of the list's data rows.
        static List<int> Ids(WebSession s)
        {
            // Data rows are those with 15 cells whose first cell is not the header text; int.Parse
            // throws if such a row starts with anything but a number.
            return s.Rows("GvMaster").Where(r => r.Length == 15 && r[0] != "Sales Id").Select(r => int.Parse(r[0])).ToList();
        }

        // Quantity and loose of a product as the stock page shows them for the main branch.
        static string StockShown(WebSession s, string code)
        {
            // First throws if no table row contains the code; codes come from Unique, so the match
            // is that product's row.
            var row = s.Get("StockMaster.aspx").Doc.DocumentNode.SelectNodes("//tr").First(r => r.InnerText.Contains(code));
            // Joins the values of the row's text inputs with "|", for example "17|0".
            return string.Join("|", row.SelectNodes(".//input[@type='text']").Select(i => i.GetAttributeValue("value", "")));
        }

        static WebSession Line(WebSession s, int i, string code, string quantity)
        {
            // The code goes in first, so that name, rate and stock are filled before the quantity
            // is checked against them.
            return Type(Type(s, i, "txtProductCode", code), i, "txtQuantity", quantity);
        }

        [Fact]
        public void CreditSaleWithTwoLinesIsSavedListedAndLowersStock()
        {
            string a = Unique("SA"), b = Unique("SB"), cust = Unique("Cust");
            // Product a has 10 pieces per unit, 20 units in stock and price 150; product b has 12
            // pieces per unit, 8 units and 4 loose in stock, and price 40.
            Product(a, 10, 20, 0, 150);
            Product(b, 12, 8, 4, 40);
            int c = Customer(cust);
            // lbAddRec starts a new sale, and lblOutWardId then already shows the id that the
            // saved sale is expected to carry.
            WebSession s = WebSession.LoginAs("admin", "admin").Get("OutwardTransaction.aspx").PostBack("lbAddRec");
            string id = s.Text("lblOutWardId");
            // Mode 2 is credit; choosing the customer fills the address and the reference from
            // that customer's row.
            s.Set("dpdPaymentMode", "2").PostBack("dpdPaymentMode").Set("dpdCustomerID", c.ToString()).PostBack("dpdCustomerID");
            Assert.Equal("Hill Road 5", s.Value("txtAddress"));
            Assert.Equal("2", s.Value("dpdRef"));
            // The GetProductCode page method is called with the first six characters of a's code
            // as prefix, and the reply must contain the full code.
            Assert.Contains(a, s.PageMethod("OutwardTransaction.aspx", "GetProductCode", "{\"prefixText\":\"" + a.Substring(0, 6) + "\"}"));
            Type(s, 0, "txtProductCode", a);
            Assert.Equal(new[] { "Name " + a, "150.00", "20", "0" }, new[] { Cell(s, 0, "txtProductName"), Cell(s, 0, "txtRate"), Cell(s, 0, "txtOpeningQty"), Cell(s, 0, "txtOpeningLoose") });
            Type(s, 0, "txtQuantity", "2");
            // The amount is 2 × 150 = 300, and the closing stock is 20 − 2 = 18 units.
            Assert.Equal(new[] { "300", "20", "18" }, new[] { Cell(s, 0, "txtAmount"), Cell(s, 0, "txtOpeningQty"), Cell(s, 0, "txtClosingQty") });
            Type(Type(Line(s, 1, b, "3"), 1, "txtLoose", "6"), 1, "txtDiscountPer", "10");   // 3 units and 6 of 12 pieces at 40
            Assert.Equal(new[] { "140", "5", "440", "14" }, new[] { Cell(s, 1, "txtAmount"), s.Value("txtTotQuantity"), s.Value("txtTotalAmt"), s.Value("txtDiscAmount") });
            // Worked out: 426 × 1.05 = 447.3, shown as 447.
            Assert.Equal("447", s.Value("txtNetTotal"));   // (440 - 14) plus 5 % VAT
            s.Click("btnSave");
            Assert.Equal("Record Added Succesfully;", s.Text("lblError"));
            Assert.Contains(s.Rows("GvMaster"), r => r[0] == id && r[2] == cust && r[3] == "447");

            // Mode 1 is cash: instead of a customer, the page fills txtOtherCust with a generated
            // name.
            s.PostBack("lbAddRec").Set("dpdPaymentMode", "1").PostBack("dpdPaymentMode");
            string cash = s.Value("txtOtherCust");
            Assert.Matches("^Cash01" + DateTime.Now.ToString("ddMMyyyy") + "_[0-9]{2}$", cash);
            Line(Line(s, 0, a, "1"), 1, b, "1").Click("ImgBtnDelete_1").Click("btnSave");   // the removed line leaves the totals
            // Only a's line of 150 remains, and 150 × 1.05 = 157.5, shown as 158.
            Assert.Contains(s.Rows("GvMaster"), r => r[2] == cash && r[3] == "158");
            // a: 20 − 2 − 1 = 17 units. b: 8 × 12 + 4 = 100 pieces, less 3 × 12 + 6 = 42, leaves
            // 58, which is 4 units and 10 loose; the deleted cash line took nothing from stock.
            Assert.Equal(new[] { "17|0", "4|10" }, new[] { StockShown(s, a), StockShown(s, b) });
        }

        // A cash sale in branch 1 saved through the data layer, one line per product id given; returns its id.
        static string Sale(string quantity, string loose, params int[] products)
        {
            OutwardTransactionClass o = new OutwardTransactionClass { LblBranchId = "1" };
            string id = o.IdIncrement();
            DataTable lines = new DataTable();
            foreach (string c in new[] { "OutWardId", "ProductID", "Description", "Quantity", "Loose", "Rate", "DiscountPer", "Amount", "OpeningQuantity", "OpeningLoose", "ClosingQuantity", "ClosingLoose" })
                lines.Columns.Add(c);
            // Every product gets the same quantity and loose; the rate of 100 and the amount of
            // 250 stay fixed whatever the quantity, and the stock cells are left empty.
            foreach (int p in products)
                lines.Rows.Add(id, p.ToString(), "x", quantity, loose, "100", "0", "250", "", "", "", "");
            // The date uses the dd-MMM-yyyy form, and with an empty customer id the sale goes
            // under the unique walk-in name.
            o.LblOutWardId = id; o.TxtOutwardDate = DateTime.Now.ToString("dd-MMM-yyyy"); o.TxtOtherCust = Unique("Walk"); o.DpdCustomerID = "";
            o.TxtTotQuantity = quantity; o.TxtTotAmt = "250"; o.TxtDiscAmount = "0"; o.TxtVat = "5"; o.TxtNetAmount = "263";
            o.DpdRef = "0"; o.DpdPaymentMode = "1"; o.DpdSalesPerson = "1"; o.Txtdeliverydate = "14/12/2026"; o.Chkdelvry = "Pending";
            o.UserId = 1; o.Luser = "admin"; o.DtTempData = lines;
            // AddSalesTransaction must return 1 for the sale to count as saved.
            Assert.Equal(1, o.AddSalesTransaction());
            return id;
        }

        [Fact]
        public void SavingASaleLowersStockAndDeletingItGivesItBack()
        {
            int p = Product(Unique("SL"), 10, 5, 3);
            // 2 units and 5 loose at 10 pieces per unit is 25 pieces, taken from 5 × 10 + 3 = 53,
            // which leaves 28, or 2 units and 8 loose.
            string id = Sale("2", "5", p);
            Assert.Equal(new[] { 2, 8 }, Stock(p));   // 53 pieces less 25
            // The sale's customer row is expected to have type "T"; the id is text, so it is cast
            // to int in the query.
            Assert.Equal("T", Db.Scalar("SELECT c.type FROM outwardmaster m JOIN customermaster c ON c.customerid = m.customerid WHERE m.outwardid = @p0::int", id).ToString());
            OutwardTransactionClass o = new OutwardTransactionClass { LblOutWardId = id };
            // For this sale, deleting the lines for edit returns 0 and leaves its single line, so
            // stock is given back only by DeleteMasterRecord.
            Assert.Equal(0, o.DeleteTransactionRecordforEdit());
            Assert.Equal(1, o.GridDataTransaction().Rows.Count);

            // Deleting the master row gives back the 25 pieces and removes the line rows.
            Assert.True(o.DeleteMasterRecord() > 0);
            Assert.Equal(new[] { 5, 3 }, Stock(p));
            Assert.Equal(0, o.GridDataTransaction().Rows.Count);
        }

        [Fact]
        public void OpeningASaleShowsItsLinesAndDeletingItGivesStockBack()
        {
            string code = Unique("SO");
            int p = Product(code, 10, 9, 0);
            string id = Sale("4", "0", p);
            WebSession s = WebSession.LoginAs("admin", "admin").Get("OutwardTransaction.aspx").Set("txtOutWardIdSearch", id).Click("btnSearch");
            // ctl02 is the container of the first data row, which after the search is the sale
            // searched for.
            s.Click("ctl02$btnEdit");
            Assert.Equal(new[] { id, code, "4" }, new[] { s.Text("lblOutWardId"), Cell(s, 0, "txtProductCode"), Cell(s, 0, "txtQuantity") });
            // A sale opened from the list shows its lines but offers no save button.
            Assert.False(s.Has("btnSave"));

            s.Get("OutwardTransaction.aspx").Set("txtOutWardIdSearch", id).Click("btnSearch").Click("ctl02$btnDelete");
            Assert.DoesNotContain(s.Rows("GvMaster"), r => r.Length == 15 && r[0] == id);
            // The stock is back to 9 units after the 4-unit sale is deleted from the list.
            Assert.Equal(new[] { 9, 0 }, Stock(p));
        }

        [Fact]
        public void ListIsSearchedPagedSortedFilteredAndDeliveryStatusUpdated()
        {
            int p = Product(Unique("SP"), 10, 50, 0);
            string first = Sale("1", "0", p);
            // Six one-unit sales, one more than the page size of 5 chosen below.
            for (int i = 0; i < 5; i++) Sale("1", "0", p);
            WebSession s = WebSession.LoginAs("admin", "admin").Get("OutwardTransaction.aspx");
            Assert.Equal(new List<int> { int.Parse(first) }, Ids(s.Set("txtOutWardIdSearch", first).Click("btnSearch")));
            Assert.Equal("", s.Click("btnReset").Value("txtOutWardIdSearch"));
            // The record count is changed to 10 and then to 5, each with its own postback, and the
            // list is then expected to show 5 data rows.
            s.Set("dpdRC", "10").PostBack("dpdRC").Set("dpdRC", "5").PostBack("dpdRC");
            Assert.Equal(5, Ids(s).Count);
            // The sort direction turns at each sort.
            List<int> one = Ids(s.PostBack("GvMaster", "Sort$OutWardId")), other = Ids(s.PostBack("GvMaster", "Sort$OutWardId"));
            // One's direction is read from its first two ids, and the test checks the whole page
            // in that order; for example, if one begins 5, 6 it must ascend and other must
            // descend.
            Assert.Equal(one.OrderBy(i => i * (one[0] < one[1] ? 1 : -1)), one);
            Assert.Equal(other.OrderBy(i => i * (one[0] < one[1] ? -1 : 1)), other);
            Assert.Contains(int.Parse(first), Ids(s.PostBack("GvMaster", "Page$2")));

            // In row 0 (ctl02) the delivery status is set to Delivered, and the Select$0 postback
            // stores it.
            s.Set("txtOutWardIdSearch", first).Click("btnSearch").Set("ctl02$chkdelvry", "Delivered").PostBack("GvMaster", "Select$0");
            Assert.Equal("Delivery status updated!", s.Text("lblError1"));
            // The status filter lists the sale under Delivered and no longer under Pending.
            Assert.Contains(s.Set("chkDelivrysrch", "Delivered").PostBack("chkDelivrysrch").Rows("GvMaster"), r => r[0] == first);
            Assert.DoesNotContain(s.Set("chkDelivrysrch", "Pending").PostBack("chkDelivrysrch").Rows("GvMaster"), r => r[0] == first);
        }

        [Fact]
        public void LoosePiecesArePricedAsPiecesWhenTheRateChanges()
        {
            string code = Unique("SC");
            Product(code, 12, 10, 0, 40);
            WebSession s = WebSession.LoginAs("admin", "admin").Get("OutwardTransaction.aspx").PostBack("lbAddRec");
            Type(Line(s, 0, code, "3"), 0, "txtLoose", "6");
            // 3 × 40 = 120 plus 6/12 × 40 = 20 gives 140; at rate 48 the same split gives 144 + 24
            // = 168.
            Assert.Equal("140", Cell(s, 0, "txtAmount"));
            Assert.Equal("168", Cell(Type(s, 0, "txtRate", "48"), 0, "txtAmount"));   // 3 x 48 and 6 of 12 pieces
        }

        // Two users at once: each keeps the pieces per unit of their own line and their own list to sort.
        [Fact]
        public void TwoUsersKeepTheirOwnPiecesAndList()
        {
            string a = Unique("SU"), b = Unique("SV");
            // a has 12 pieces per unit at 120, b has 10 at 100, so a loose count is priced
            // differently under each.
            int p = Product(a, 12, 10, 0, 120);
            Product(b, 10, 10, 0, 100);
            string first = Sale("1", "0", p);
            Sale("1", "0", p);
            WebSession one = WebSession.LoginAs("admin", "admin").Get("OutwardTransaction.aspx");
            WebSession two = WebSession.LoginAs("admin", "admin").Get("OutwardTransaction.aspx");
            two.Set("txtOutWardIdSearch", first).Click("btnSearch");
            // Two's search narrowed only its own list, and one's sorted list still has more than
            // one row.
            Assert.True(Ids(one.PostBack("GvMaster", "Sort$OutWardId")).Count > 1);

            Type(Line(one.PostBack("lbAddRec"), 0, a, "1"), 0, "txtLoose", "6");
            // 1 × 120 plus 6/12 × 120 = 60 gives 180.
            Assert.Equal("180", Cell(one, 0, "txtAmount"));
            Type(Type(two.PostBack("lbAddRec"), 0, "txtProductCode", b), 0, "txtLoose", "5");
            // Between one's steps, two entered b with 10 pieces per unit; one must still price its
            // 6 loose pieces as 6/12 of 120, which is 60, and not as 6/10, which is 72 and would
            // make 312.
            Assert.Equal("300", Cell(Type(one, 0, "txtQuantity", "2"), 0, "txtAmount"));   // 2 x 120 and 6 of 12 pieces
        }

        [Fact]
        public void QuantityAboveStockAndRepeatedProductAreRefused()
        {
            string code = Unique("SR");
            Product(code, 10, 3, 0);
            WebSession s = WebSession.LoginAs("admin", "admin").Get("OutwardTransaction.aspx").PostBack("lbAddRec");
            // Only 3 units are in stock, so 4 is refused and the save button is withheld.
            Line(s, 0, code, "4");
            Assert.Equal("Quantity Should Be Less Than Stock Quantity", s.Text("lblError"));
            Assert.False(s.Has("btnSave"));
            Assert.True(Type(s, 0, "txtQuantity", "2").Has("btnSave"));   // corrected to what the stock holds

            s.Get("OutwardTransaction.aspx").PostBack("lbAddRec");
            // The same code on two lines passes entry and is refused only when the sale is saved.
            Line(Line(s, 0, code, "1"), 1, code, "1").Click("btnSave");
            Assert.Equal("Duplicate Product Code Not Allowed In Same Transaction!", s.Text("lblError"));
        }
    }
}
