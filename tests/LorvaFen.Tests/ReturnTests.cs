/*
 * Tests the outward-return page together with OutwardReturnClass, the class the page saves
 * through. The helpers insert customers and products directly, save a sale through
 * OutwardTransactionClass and save returns through OutwardReturnClass, giving the page records to
 * search, edit, sort and delete. Page tests use line boxes named with an _n row suffix and read
 * the GvMaster list, while several tests check stored lines through GridDataTransaction. Some
 * tests run two sessions at once to show that each user's edit, search and sort stay separate.
 * Unique comes from WebSession through the static using.
 */
using System;
using System.Data;
using System.Linq;
using LorvaFenLib;
using Xunit;
using static LorvaFen.Tests.WebSession;

namespace LorvaFen.Tests
{
    public class ReturnTests
    {
        static readonly DBConnection Db = new DBConnection();

        static string Customer(string name)
        {
            // Creates a type 'P' customer in branch 1 with the address the page checks, and
            // returns its id.
            return Db.Scalar("INSERT INTO customermaster (customername, address, type, referenceid, branchid) VALUES (@p0, 'Mill Lane', 'P', 1, 1) RETURNING customerid", name).ToString();
        }

        static string Product(string code, decimal price)
        {
            // @p0 is cast to text in both places so the same parameter serves as code and in the
            // name concatenation; pcsctn is 12 and the new productid comes back.
            return Db.Scalar("INSERT INTO productmaster (productcode, productname, pcsctn, price) VALUES (@p0::text, 'Name ' || @p0::text, 12, @p1) RETURNING productid", code, price).ToString();
        }

        // The starting point: a credit sale of two products in branch 1, saved as the sales page saves it.
        static string Sale(string customerId, string productA, string productB)
        {
            // The branch is set before IdIncrement gives the sale its id.
            OutwardTransactionClass o = new OutwardTransactionClass { LblBranchId = "1" };
            string id = o.IdIncrement();
            DataTable lines = new DataTable();
            foreach (string c in new[] { "OutWardId", "ProductID", "Description", "Quantity", "Loose", "Rate", "DiscountPer", "Amount", "OpeningQuantity", "OpeningLoose", "ClosingQuantity", "ClosingLoose" })
                lines.Columns.Add(c);
            // 2 x 120 = 240 and 1 x 500 = 500, which match the totals of 3 and 740 below.
            lines.Rows.Add(id, productA, "a", "2", "0", "120", "0", "240", "", "", "", "");
            lines.Rows.Add(id, productB, "b", "1", "0", "500", "0", "500", "", "", "", "");
            o.LblOutWardId = id; o.TxtOutwardDate = "10/12/2026"; o.DpdCustomerID = customerId; o.TxtOtherCust = ""; o.TxtTotQuantity = "3";
            o.TxtTotAmt = "740"; o.TxtNetAmount = "740"; o.DpdPaymentMode = "2"; o.Chkdelvry = "Pending"; o.UserId = 1; o.Luser = "admin"; o.DtTempData = lines;
            o.AddSalesTransaction();
            return id;
        }

        // A credit return of one line saved as the return page saves it (lines without code and name).
        static OutwardReturnClass Return(string outwardId, string customerId, string productId, string qty, string amount)
        {
            DataTable lines = new DataTable();
            foreach (string c in new[] { "OutWardReturnId", "OutwardId", "ProductID", "Description", "Quantity", "Loose", "Rate", "DiscountPer", "Amount" })
                lines.Columns.Add(c);
            // The rate is always 120, whatever product is passed; callers give the amount
            // themselves.
            lines.Rows.Add("0", outwardId, productId, "a", qty, "0", "120", "0", amount);
            OutwardReturnClass r = new OutwardReturnClass
            {
                TxtOutWardId = outwardId, LblBranchId = "1", TxtOutwardDate = "10/12/2026", TxtReturnDate = "14-Dec-2026", DpdCustomerID = customerId,
                TxtOtherCust = "0", DpdRefName = "1", DpdPaymentMode = "2", DpdSalesPersonOr = "1", TxtTotQuantity = qty, TxtTotAmt = amount,
                TxtNetAmount = amount, TxtDiscAmount = "0", TxtAmtRcvd = "0", TxtBalanceAmt = "0", TxtTotalAmtReceived = "0", TxtNarration = "", Luser = "admin", DtTempData = lines
            };
            // After this call, r.LblOutWardReturnId holds the saved return's id, which callers
            // read.
            r.AddSalesTransaction();
            return r;
        }

        /// <summary>
        /// Logs in, opens the add form and fills the outward id without posting it back.
        /// </summary>
        static WebSession AddForm(string outwardId)
        {
            WebSession s = WebSession.LoginAs("admin", "admin").Get("OutwardReturn.aspx");
            s.PostBack("lbAddRec");
            return s.Set("txtOutWardId", outwardId);
        }

        /// <summary>
        /// Returns the data row whose first cell is the return id, or null when none has it.
        /// </summary>
        static string[] Row(WebSession s, string returnId)
        {
            return s.Rows("GvMaster").Skip(1).FirstOrDefault(r => r[0] == returnId);
        }

        static WebSession Search(string outwardId)
        {
            return WebSession.LoginAs("admin", "admin").Get("OutwardReturn.aspx").Set("txtOutWardIdSearch", outwardId).Click("btnSearch");
        }

        // The outward id and total of each return the list shows.
        static string[] Listed(WebSession s)
        {
            // Only 14-cell rows are return rows; [1] is the outward id and [7] the total.
            return s.Rows("GvMaster").Skip(1).Where(r => r.Length == 14).Select(r => r[1] + " " + r[7]).ToArray();
        }

        [Fact]
        public void AddCreditReturnForOneProductOfASaleListsIt()
        {
            string cust = Unique("Cust "), a = Unique("RA"), b = Unique("RB");
            string cid = Customer(cust), pa = Product(a, 120);
            string sale = Sale(cid, pa, Product(b, 500));
            WebSession s = AddForm(sale);
            Assert.Contains(a, s.PageMethod("OutwardReturn.aspx", "GetProductCode", "{\"prefixText\":\"" + a + "\"}"));
            s.Set("dpdPaymentMode", "2").PostBack("dpdPaymentMode");
            s.Set("dpdCustomerID", cid).PostBack("dpdCustomerID");
            Assert.Equal("Mill Lane", s.Value("txtAddress"));
            s.Set("txtProductCode_0", a).PostBack("txtProductCode_0");
            Assert.Equal("Name " + a, s.Value("txtDescription_0"));
            // The rate comes from the product's price of 120.
            Assert.Equal("120.00", s.Value("txtRate_0"));
            s.Set("txtQuantity_0", "2").PostBack("txtQuantity_0");
            // 2 x 120 = 240.
            Assert.Equal("240", s.Value("txtAmount_0"));
            s.Set("txtDiscountPer_0", "10").PostBack("txtDiscountPer_0");
            // 10% of 240 = 24, leaving a net of 216.
            Assert.Equal("24", s.Value("txtDiscAmount"));
            Assert.Equal("216", s.Value("txtNetTotal"));
            s.Set("txtAmtRcvd", "100").PostBack("txtAmtRcvd");
            // 216 - 100 = 116.
            Assert.Equal("116", s.Value("txtBalanceAmt"));
            s.Click("btnSave");
            Assert.Equal("Record Added Succesfully", s.Text("lblError"));
            string[] row = s.Rows("GvMaster").Skip(1).First(r => r[1] == sale);
            // List columns: [3] customer, [5] net, [7] total, [8] quantity, [9] received, [10]
            // balance, [12] discount.
            Assert.Equal(new[] { cust, "216", "240", "2", "100", "116", "24" }, new[] { row[3], row[5], row[7], row[8], row[9], row[10], row[12] });
            // Viewing it selects its customer and leaves the list's first item as it was.
            s.Get("OutwardReturn.aspx").Click("btnEdit_" + s.Rows("GvMaster").Skip(1).ToList().FindIndex(r => r[1] == sale));
            Assert.Equal(cid, s.Value("dpdCustomerID"));
            Assert.StartsWith("Select", s.Text("dpdCustomerID"));
        }

        [Fact]
        public void SavingACashReturnWithPrintOpensTheReturnBill()
        {
            string a = Unique("RP");
            string sale = Sale(Customer(Unique("Cust ")), Product(a, 120), Product(Unique("RQ"), 500));
            WebSession s = AddForm(sale);
            // Payment mode 1 makes the page generate a cash customer name in txtOtherCust.
            s.Set("dpdPaymentMode", "1").PostBack("dpdPaymentMode");
            string cash = s.Value("txtOtherCust");
            Assert.StartsWith("Cash01" + DateTime.Now.ToString("ddMMyyyy") + "_", cash);
            s.Set("txtProductCode_0", a).PostBack("txtProductCode_0");
            // A name typed in the line raises its TextChanged with the next postback.
            s.Set("txtProductName_0", "typed").Set("txtQuantity_0", "3").PostBack("txtQuantity_0");
            s.Set("txtLoose_0", "6").PostBack("txtLoose_0");
            // 360 + 60: the loose pieces are priced at 6/12 of the rate.
            Assert.Equal("420", s.Value("txtAmount_0"));   // 3 units and 6 of 12 pieces at 120
            // Checking chkOtRDRtrn sends the save on to the return bill viewer.
            s.Set("chkOtRDRtrn", "on").Click("btnSave");
            Assert.EndsWith("OutwardReturnReptViewer.aspx", s.Url);
            Assert.Contains("Sampletown", s.Html);
            var cells = s.Doc.DocumentNode.SelectNodes("//table[@data-table='OutwardReturn']//tr").Select(r => r.InnerText).ToList();
            // Some report row must carry the product code, the generated cash name and the amount.
            Assert.Contains(cells, r => r.Contains(a) && r.Contains(cash) && r.Contains("420"));
        }

        [Fact]
        public void SearchEditPageSortAndDeleteReturns()
        {
            string cid = Customer(Unique("Cust ")), pa = Product(Unique("RE"), 120);
            string sale = Sale(cid, pa, Product(Unique("RF"), 500));
            // Ten small returns of 100 to 109, plus the one below, give the sale more returns than
            // the list shows on one page.
            for (int i = 0; i < 10; i++) Return(sale, cid, pa, "1", (100 + i).ToString());
            // The eleventh return has quantity 2 and 240; its id is the one edited and deleted
            // below.
            string id = Return(sale, cid, pa, "2", "240").LblOutWardReturnId;

            WebSession s = WebSession.LoginAs("admin", "admin").Get("OutwardReturn.aspx");
            s.Set("txtOutWardIdSearch", sale).Click("btnSearch");
            Assert.All(s.Rows("GvMaster").Skip(1).Where(r => r.Length == 14), r => Assert.Equal(sale, r[1]));
            s.Click("btnEdit_" + s.Rows("GvMaster").Skip(1).ToList().FindIndex(r => r[0] == id));
            Assert.Equal("Edit Record", s.Text("lblRecord"));
            // 5 x 120 = 600.
            s.Set("txtQuantity_0", "5").PostBack("txtQuantity_0");
            Assert.Equal("600", s.Value("txtTotalAmt"));
            s.Click("btnSave");
            Assert.Equal("600", Row(s, id)[7]);

            s.Click("btnDelete_" + s.Rows("GvMaster").Skip(1).ToList().FindIndex(r => r[0] == id));
            Assert.Equal("Record Deleted Succesfully!", s.Text("lblMessage"));
            Assert.Null(Row(s, id));

            string first = s.Rows("GvMaster")[1][0];
            s.PostBack("GvMaster", "Page$2");
            // Moving to page 2 changes the first data row.
            Assert.NotEqual(first, s.Rows("GvMaster")[1][0]);
            s.PostBack("GvMaster", "Sort$TotAmt");
            Assert.Equal("", s.Text("lblError1"));
            // Totals of the visible return rows, in the order the sort left them.
            var totals = s.Rows("GvMaster").Skip(1).Where(r => r.Length == 14).Select(r => double.Parse(r[7])).ToList();
            // With more than one total, the list must be in ascending or descending order; which
            // one isn't pinned here.
            Assert.True(totals.Count > 1 && (totals.SequenceEqual(totals.OrderBy(x => x)) || totals.SequenceEqual(totals.OrderByDescending(x => x))));
        }

        [Fact]
        public void RemovingALineRightBeforeSavingSavesTheOtherLines()
        {
            string a = Unique("RL"), b = Unique("RM"), pb = Product(b, 500);
            Product(a, 120);
            // Outward id "1" is used with no sale made by this test.
            WebSession s = AddForm("1");
            s.Set("txtProductCode_0", a).PostBack("txtProductCode_0").Set("txtQuantity_0", "1").PostBack("txtQuantity_0");
            s.Set("txtProductCode_1", b).PostBack("txtProductCode_1").Set("txtQuantity_1", "1").PostBack("txtQuantity_1");
            s.Click("ImgBtnDelete_0").Click("btnSave");
            Assert.Equal("Record Added Succesfully", s.Text("lblError"));
            // Reads the lines of the first listed return, which is expected to be the one just
            // saved.
            DataTable lines = new OutwardReturnClass { LblOutWardReturnId = s.Rows("GvMaster")[1][0] }.GridDataTransaction();
            // The stored line carries ProductID and ProductCode, and its amount is 1 x 500.
            Assert.Equal(new[] { pb, b, "1", "500" }, new[] { lines.Rows[0]["ProductID"], lines.Rows[0]["ProductCode"], lines.Rows[0]["Quantity"], lines.Rows[0]["Amount"] });
        }

        [Fact]
        public void RepeatedProductCodeIsRefused()
        {
            string a = Unique("RD");
            Product(a, 120);
            WebSession s = AddForm("1");
            s.Set("txtProductCode_0", a).PostBack("txtProductCode_0");
            // The same code on a second line is enough for the save to be refused.
            s.Set("txtProductCode_1", a).PostBack("txtProductCode_1");
            s.Click("btnSave");
            Assert.Equal("Duplicate Product Code Not Allowed In Same Transaction!", s.Text("lblError"));
        }

        // Edit saves the return again under its id with its new lines; the next cash id of the day
        // follows the branch's latest one.
        [Fact]
        public void EditKeepsTheReturnIdAndCashIdsFollowTheLatest()
        {
            string cid = Customer(Unique("Cust ")), pa = Product(Unique("RG"), 120);
            OutwardReturnClass r = Return("1", cid, pa, "1", "120");
            string id = r.LblOutWardReturnId;
            // update returns 1; afterwards the return has no stored lines.
            Assert.Equal(1, r.update());
            Assert.Equal(0, r.GridDataTransaction().Rows.Count);
            r.DtTempData.Rows[0]["Quantity"] = "4";
            // Saving again with quantity 4 keeps the id and stores the new line.
            r.AddSalesTransaction();
            Assert.Equal(id, r.LblOutWardReturnId);
            Assert.Equal("4", r.GridDataTransaction().Rows[0]["Quantity"].ToString());

            string today = DateTime.Now.ToString("ddMMyyyy");
            // A second return is turned below into a cash return named with today's date and
            // number 41.
            r = Return("1", "0", pa, "1", "120");
            Db.Execute("UPDATE outwardreturnmaster SET othercustomer = @p0, customerid = NULL WHERE outwardreturnid = @p1::int", "Cash01" + today + "_41", r.LblOutWardReturnId);
            WebSession s = AddForm("1");
            s.Set("dpdPaymentMode", "1").PostBack("dpdPaymentMode");
            // The page's next cash name goes one past the latest, from 41 to 42.
            Assert.Equal("Cash01" + today + "_42", s.Value("txtOtherCust"));
            // cash() finds the return by its cash name: exactly one row.
            Assert.Equal(1, new OutwardReturnClass { Lblcash = "Cash01" + today + "_41" }.cash().Rows.Count);
        }

        // Each user's edit, search and sort stay that user's while another user works on the page.
        [Fact]
        public void TwoUsersEditSearchAndSortTheirOwnReturns()
        {
            string cid = Customer(Unique("Cust ")), pa = Product(Unique("RH"), 120);
            string sale = Sale(cid, pa, Product(Unique("RI"), 500));
            // x has quantity 1 for 100 and y quantity 2 for 200, both on the same sale.
            string x = Return(sale, cid, pa, "1", "100").LblOutWardReturnId, y = Return(sale, cid, pa, "2", "200").LblOutWardReturnId;
            WebSession a = Search(sale), b = Search(sale);
            a.Click("btnEdit_" + a.Rows("GvMaster").Skip(1).ToList().FindIndex(r => r[0] == x));
            b.Click("btnEdit_" + b.Rows("GvMaster").Skip(1).ToList().FindIndex(r => r[0] == y));
            // Only session a edits and saves; x's quantity becomes 5 while b still has y open.
            a.Set("txtQuantity_0", "5").PostBack("txtQuantity_0").Click("btnSave");
            // x was saved as 5, and y keeps its 2.
            Assert.Equal(new[] { "5", "2" }, new[] { x, y }.Select(id => new OutwardReturnClass { LblOutWardReturnId = id }.GridDataTransaction().Rows[0]["Quantity"].ToString()));

            // A return on another outward id gives b's search a different list.
            Return("1", cid, pa, "1", "50");
            a = Search(sale);
            b = Search("1");
            a.PostBack("GvMaster", "Sort$TotAmt");
            b.PostBack("GvMaster", "Sort$TotAmt");
            // a's list holds only its sale's returns: y at 200, then x at 5 x 120 = 600,
            // ascending.
            Assert.Equal(new[] { sale + " 200", sale + " 600" }, Listed(a));
            // A second sort on the same column reverses a's order.
            a.PostBack("GvMaster", "Sort$TotAmt");
            Assert.Equal(new[] { sale + " 600", sale + " 200" }, Listed(a));
        }

        // The plus button keeps each line in its own boxes; loose pieces are priced by the line's
        // own product, whoever priced another; a discount changed twice counts once; an amount
        // typed while the blank row stands totals the lines.
        [Fact]
        public void LineEditsPriceAndTotalEachLineOnce()
        {
            string a = Unique("RN"), b = Unique("RO");
            Product(a, 120);
            // Product b is priced 60 with pcsctn set to 6, so its loose pieces price differently
            // from a's 12.
            Db.Execute("UPDATE productmaster SET pcsctn = 6 WHERE productid = @p0::int", Product(b, 60));
            WebSession s = AddForm("1"), other = AddForm("1");
            s.Set("txtProductCode_0", a).PostBack("txtProductCode_0").Set("txtQuantity_0", "1").PostBack("txtQuantity_0");
            s.Set("txtLoose_0", "6").PostBack("txtLoose_0");
            // The other session prices b's loose pieces at the same time as s is working.
            other.Set("txtProductCode_0", b).PostBack("txtProductCode_0").Set("txtLoose_0", "3").PostBack("txtLoose_0");
            s.Set("txtQuantity_0", "2").PostBack("txtQuantity_0");
            Assert.Equal("300", s.Value("txtAmount_0"));   // 2 units and 6 of 12 pieces at 120
            s.Set("txtProductName_0", "typed").Click("ImgBtnPlus_0");
            Assert.Equal(new[] { a, "Name " + a, "2", "6", "300" }, new[] { "txtProductCode_0", "txtDescription_0", "txtQuantity_0", "txtLoose_0", "txtAmount_0" }.Select(s.Value));
            // 1 x 60 + 3/6 x 60 = 90.
            s.Set("txtProductCode_1", b).PostBack("txtProductCode_1").Set("txtQuantity_1", "1").PostBack("txtQuantity_1").Set("txtLoose_1", "3").PostBack("txtLoose_1");
            // 3 x 120 + 6/12 x 120 = 420.
            s.Set("txtQuantity_0", "3").PostBack("txtQuantity_0");
            Assert.Equal(new[] { "420", "90" }, new[] { s.Value("txtAmount_0"), s.Value("txtAmount_1") });
            s.Set("txtDiscountPer_0", "20").PostBack("txtDiscountPer_0").Set("txtDiscountPer_0", "10").PostBack("txtDiscountPer_0");
            // Only the last 10% holds: 42 of 420, and 420 + 90 - 42 = 468.
            Assert.Equal(new[] { "42", "468" }, new[] { s.Value("txtDiscAmount"), s.Value("txtNetTotal") });
            s.Set("txtAmount_1", "100").PostBack("txtAmount_1");
            Assert.Equal("520", s.Value("txtTotalAmt"));
        }

        [Fact]
        public void ClearedDiscountAndSecondReceiptTotalTheReturn()
        {
            string a = Unique("RS");
            Product(a, 120);
            WebSession s = AddForm("1");
            // 2 x 120 = 240.
            s.Set("txtProductCode_0", a).PostBack("txtProductCode_0").Set("txtQuantity_0", "2").PostBack("txtQuantity_0");
            // Clearing the discount box after typing 30 brings the discount back to 0.
            s.Set("txtDiscAmount", "30").PostBack("txtDiscAmount").Set("txtDiscAmount", "").PostBack("txtDiscAmount");
            Assert.Equal(new[] { "0", "240" }, new[] { s.Value("txtDiscAmount"), s.Value("txtNetTotal") });
            s.Set("txtAmtRcvd", "100").PostBack("txtAmtRcvd").Set("txtAmtRcvd", "50").PostBack("txtAmtRcvd");
            // Receipts of 100 and 50 add to 150, and 240 - 150 leaves a balance of 90.
            Assert.Equal(new[] { "150", "90", "240" }, new[] { s.Value("txtTotalAmtReceived"), s.Value("txtBalanceAmt"), s.Value("txtNetTotal") });
        }
    }
}
