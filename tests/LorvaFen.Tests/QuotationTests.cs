/*
 * Runs end-to-end tests of the quotation page by driving a logged-in WebSession through form
 * postbacks, then checking the page's boxes, the GvMaster list and the stored quotationtransaction
 * rows. Data seeds a fresh customer and two products under a random suffix, so tests never share
 * rows. AddQuotation builds on Data: it opens the add form, picks the customer and fills two
 * lines, then returns the live session for the test to carry on. Line and Box turn a zero-based
 * line row into the grid's form name and client id. ListRow and Lines read results back from the
 * list and from the database.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;

namespace LorvaFen.Tests
{
    public class QuotationTests
    {
        /// <summary>
        /// One shared connection seeds rows and checks stored results, so every test runs against a
        /// live database.
        /// </summary>
        private static readonly LorvaFenLib.DBConnection Db = new LorvaFenLib.DBConnection();

        // A customer and two products (rates 100 and 25) with names of their own.
        private static string[] Data()
        {
            // The first eight hex digits of a new GUID make each run's customer name and product
            // codes distinct.
            string u = Guid.NewGuid().ToString("N").Substring(0, 8);
            // RETURNING hands back the new customerid; each @pN binds the matching trailing
            // argument.
            string cust = Db.Scalar("INSERT INTO customermaster (customername, address, referenceid) VALUES (@p0, 'Hill Street 4', 2) RETURNING customerid", "Cust" + u).ToString();
            Db.Execute("INSERT INTO productmaster (productcode, productname, pcsctn, price) VALUES (@p0, 'Bolt', 10, 100), (@p1, 'Nut', 12, 25)", "QA" + u, "QB" + u);
            // Tests index this layout: [0] customer id, [1] customer name, [2] code of the product
            // at 100, [3] code of the product at 25.
            return new[] { cust, "Cust" + u, "QA" + u, "QB" + u };
        }

        // Types into box of line row and raises its TextChanged postback.
        private static WebSession Line(WebSession s, int row, string box, string value)
        {
            // Row 0 maps to "ctl02", row 1 to "ctl03". The posted field uses "$" separators, while
            // the postback target is the client id that Box builds. The same session comes back,
            // so calls chain.
            return s.Set("ctl" + (row + 2).ToString("00") + "$" + box, value).PostBack(Box(row, box));
        }

        // The client id of a line row's box.
        private static string Box(int row, string box)
        {
            // For example, Box(1, "txtAmount") gives "gvProducts_ctl03_txtAmount_1".
            return "gvProducts_ctl" + (row + 2).ToString("00") + "_" + box + "_" + row;
        }

        // Opens the add form and fills a quotation for the customer: 2 x product A, 3 x product B.
        private static WebSession AddQuotation(string[] d, out string id)
        {
            // The id is read from the add form before saving, so the test can find the saved
            // record by it later.
            WebSession s = WebSession.LoginAs("admin", "admin").Get("QuotationMaster.aspx").PostBack("lbAddRec");
            id = s.Text("lblquotationId");
            // The customer postback is what loads the address that tests assert.
            s.Set("dpdCustID", d[0]).PostBack("dpdCustID");
            // Each box posts back on its own so the line recalculates; the code goes in before the
            // quantity it prices.
            Line(s, 0, "txtProductCode", d[2]);
            Line(s, 0, "txtQuantity", "2");
            Line(s, 1, "txtProductCode", d[3]);
            return Line(s, 1, "txtQuantity", "3");
        }

        /// <summary>
        /// Returns the cells of the list row whose first cell equals id, or null when no row has
        /// it, which the delete check relies on.
        /// </summary>
        private static string[] ListRow(WebSession s, string id)
        {
            return s.Rows("GvMaster").FirstOrDefault(r => r.Length > 0 && r[0] == id);
        }

        [Fact]
        public void AddQuotationWithTwoLinesTotalsAndLists()
        {
            string[] d = Data();
            string id;
            WebSession s = AddQuotation(d, out id);
            // The address typed when Data created the customer.
            Assert.Equal("Hill Street 4", s.Value("txtAddress"));
            // The GetProductCode page method returns matching codes for the typed prefix.
            Assert.Contains(d[2], s.PageMethod("QuotationMaster.aspx", "GetProductCode", "{\"prefixText\":\"" + d[2] + "\"}"));
            // 2 x 100 gives 200; the next line is 3 x 25 = 75.
            Assert.Equal("200", s.Value(Box(0, "txtAmount")));
            Assert.Equal("75", s.Value(Box(1, "txtAmount")));
            // Quantities add up to 2 + 3 = 5 and amounts to 200 + 75 = 275. With no discount, the
            // net equals the total.
            Assert.Equal("5", s.Value("txtTotQuantity"));
            Assert.Equal("275", s.Value("txtTotalAmt"));
            Assert.Equal("275", s.Value("txtNetTotal"));
            s.Click("btnSave");
            Assert.Equal("Record Saved Succesfully!", s.Text("lblMessage"));
            // List columns: [2] customer name, [4] net total, [9] total quantity.
            string[] row = ListRow(s, id);
            Assert.Equal(d[1], row[2]);
            Assert.Equal("275", row[4]);
            Assert.Equal("5", row[9]);
            // One stored transaction row for each of the two lines.
            Assert.Equal(2, Db.GetTable("SELECT 1 FROM quotationtransaction WHERE quotationid = @p0", int.Parse(id)).Rows.Count);
        }

        [Fact]
        public void SaveWithPrintOpensQuotationPrint()
        {
            string[] d = Data();
            string id;
            // Checking ChkPrint makes the save go on to the report viewer instead of the list.
            WebSession s = AddQuotation(d, out id).Set("ChkPrint", "on").Click("btnSave");
            Assert.EndsWith("/QuotationReportViewer.aspx", s.Url);
            Assert.Contains("Copy of CrystalReport1Q.rpt", s.Html);
            Assert.StartsWith("1/1,Sample Road", s.Doc.DocumentNode.SelectSingleNode("//div[@data-name='Text4']/span").InnerText);
            var lines = s.Report("QuotationDS");
            // Header texts give each column's position, so the checks below don't depend on column
            // order.
            var head = s.Doc.DocumentNode.SelectNodes("//table[@data-table='QuotationDS']//th").Select(h => h.InnerText.Trim()).ToList();
            Assert.Equal(2, lines.Length);
            // The first report line carries product A's code, quantity 2 and amount 200.
            Assert.Equal(new[] { d[2], "2", "200" }, new[] { "ProductCode", "Quantity", "Amount" }.Select(c => lines[0][head.IndexOf(c)]));
            Assert.Equal(new[] { d[3], "3", "75" }, new[] { "ProductCode", "Quantity", "Amount" }.Select(c => lines[1][head.IndexOf(c)]));
            Assert.Equal("275", lines[0][head.IndexOf("NetAmount")]);
            Assert.Equal(id, lines[0][head.IndexOf("QuotationId")]);
        }

        // Clicks the image button btn of the list row of quotation id.
        private static WebSession ClickRow(WebSession s, string id, string btn)
        {
            // Skip(1) drops the header, and TakeWhile counts data rows before the match, so i is
            // the zero-based row index. For example, id on the second data row gives i = 1 and
            // "GvMaster$ctl03$btnEdit".
            int i = s.Rows("GvMaster").Skip(1).TakeWhile(r => r.Length > 0 && r[0] != id).Count();
            return s.Click("GvMaster$ctl" + (i + 2).ToString("00") + "$" + btn);
        }

        // Raises GvMaster's pager or sort postback (the grid's table has no name of its own).
        private static WebSession Grid(WebSession s, string argument)
        {
            // Posts the form with the grid as event target and an argument such as
            // "Sort$QuotationId" or "Page$2", so the server raises the grid's sort or page event.
            return s.Set("__EVENTTARGET", "ctl00$ContentPlaceHolder1$GvMaster").Set("__EVENTARGUMENT", argument).Click("txtquotationIdSrch");
        }

        [Fact]
        public void EditDeleteSearchPageAndSort()
        {
            string[] d = Data();
            string id, id2;
            // The first quotation is saved with no discount.
            AddQuotation(d, out id).Click("btnSave");
            WebSession s = AddQuotation(d, out id2).Set("txtDiscAmount", "25").PostBack("txtDiscAmount");
            // A second login opens its own add form in parallel, to show that one user's state
            // doesn't leak into the other's.
            WebSession other = WebSession.LoginAs("admin", "admin").Get("QuotationMaster.aspx").PostBack("lbAddRec");   // another user's new quotation
            Assert.Equal("275", Line(s, 1, "txtQuantity", "4").Value("txtNetTotal"));   // 300 less the discount
            s.Click("btnSave").Get("QuotationMaster.aspx");
            s.Set("txtquotationIdSrch", id).Click("btnSearch");
            // Two rows: the header and the one quotation that matches the search.
            Assert.Equal(2, s.Rows("GvMaster").Count);
            other.Get("QuotationMaster.aspx");
            // The other user's page load comes between the search and the sort.
            Assert.Equal(2, Grid(s, "Sort$QuotationId").Rows("GvMaster").Count);   // the sort keeps this user's search
            ClickRow(s, id, "btnEdit");
            Assert.Equal(id, s.Text("lblquotationId"));
            Assert.Equal("Hill Street 4", s.Value("txtAddress"));
            Assert.Equal("3", s.Value(Box(1, "txtQuantity")));
            Line(s, 1, "txtQuantity", "5");
            // 200 + 5 x 25 = 325.
            Assert.Equal("325", s.Value("txtTotalAmt"));
            s.Click("ImgBtnDelete_0").Click("btnSave");   // no discount of its own, and the removed line leaves the totals
            Assert.Equal("125", ListRow(s, id)[4]);
            Assert.Equal("5", ListRow(s, id)[9]);

            s.Get("QuotationMaster.aspx").Set("txtquotationIdSrch", id2).Click("btnSearch");
            ClickRow(s, id2, "btnDelete");
            Assert.Equal("Record Deleted Succesfully!", s.Text("lblMessage"));
            Assert.Null(ListRow(s, id2));
            // Deleting the quotation also removes its stored lines.
            Assert.Equal(0, Db.GetTable("SELECT 1 FROM quotationtransaction WHERE quotationid = @p0", int.Parse(id2)).Rows.Count);

            // Ten more saves give the branch enough quotations to span more than one page; id2
            // ends as the last one saved.
            for (int i = 0; i < 10; i++) AddQuotation(d, out id2).Click("btnSave");
            // After two sorts on QuotationId, the last-saved id2 is expected on the top row.
            Grid(Grid(s.Get("QuotationMaster.aspx"), "Sort$QuotationId"), "Sort$QuotationId");
            Assert.Equal(id2, s.Rows("GvMaster")[1][0]);
            Grid(s, "Page$2");
            // The first row of page 2 should be the branch-1 quotation at offset 10 in ascending
            // id order, the eleventh.
            Assert.Equal(Db.Scalar("SELECT quotationid FROM quotationmaster WHERE branchid = 1 ORDER BY quotationid OFFSET 10 LIMIT 1").ToString(),
                s.Rows("GvMaster")[1][0]);
        }

        // Saved lines of quotation id as code, quantity, amount.
        private static string[] Lines(string id)
        {
            // Rows come ordered by qtid. Each becomes "code quantity amount"; an empty quantity
            // leaves two spaces, as one expected value shows.
            return Db.GetTable("SELECT productcode, quantity, amount FROM quotationtransaction WHERE quotationid = @p0 ORDER BY qtid", int.Parse(id))
                .Rows.Cast<DataRow>().Select(r => r[0] + " " + r[1] + " " + r[2]).ToArray();
        }

        [Fact]
        public void LoosePiecesDiscountsAndPaymentsPriceTheQuotation()
        {
            string[] d = Data();
            string id;
            WebSession s = AddQuotation(d, out id);
            // 2 x 100 + 5/10 x 100 = 200 + 50 = 250.
            Assert.Equal("250", Line(s, 0, "txtLoose", "5").Value(Box(0, "txtAmount")));      // 2 units and 5 of 10 pieces at 100
            // 3 x 25 + 6/12 x 25 = 75 + 12.5 = 87.5.
            Assert.Equal("87.5", Line(s, 1, "txtLoose", "6").Value(Box(1, "txtAmount")));     // 3 units and 6 of 12 pieces at 25
            // 3 x 100 + 50 = 350.
            Assert.Equal("350", Line(s, 0, "txtQuantity", "3").Value(Box(0, "txtAmount")));   // its own 10 pieces a unit
            // The line discount percent leaves the line amount as it was and goes into the
            // discount total instead.
            Assert.Equal("350", Line(s, 0, "txtDiscountPer", "10").Value(Box(0, "txtAmount")));
            Line(s, 0, "txtDiscountPer", "20");
            Assert.Equal("70", s.Value("txtDiscAmount"));   // 20% of 350, not 10% and 20% added
            // 350 + 87.5 = 437.5, less the 70 discount.
            Assert.Equal("367.5", s.Value("txtNetTotal"));
            // Two receipts posted one after the other add up rather than replace each other.
            s.Set("txtAmtReceived", "100").PostBack("txtAmtReceived").Set("txtAmtReceived", "50").PostBack("txtAmtReceived");
            Assert.Equal("150", s.Value("txttotalAmtRcvd"));
            // 367.5 - 150 = 217.5.
            Assert.Equal("217.5", s.Value("txtBalanceAmt"));
            Assert.Equal("367.5", s.Value("txtNetTotal"));
            Assert.Equal("150", s.Set("txtAmtReceived", "").PostBack("txtAmtReceived").Value("txttotalAmtRcvd"));   // a cleared box adds nothing
            s.Click("btnSave");
            Assert.Equal("367.5", ListRow(s, id)[4]);
            Assert.Equal(new[] { d[2] + " 3 350", d[3] + " 3 87.5" }, Lines(id));
        }

        [Fact]
        public void EmptyBoxesAndAChangedCodeKeepEveryLine()
        {
            string[] d = Data();
            // The new product's code reuses the run's suffix with its own prefix, so it stays
            // unique.
            string id, c = "QC" + d[2].Substring(2);
            Db.Execute("INSERT INTO productmaster (productcode, productname, pcsctn, price) VALUES (@p0, 'Washer', 10, 10)", c);
            WebSession s = AddQuotation(d, out id);
            Assert.Equal("255", Line(s, 0, "txtAmount", "180").Value("txtTotalAmt"));   // the blank last line counts nothing
            Line(s, 0, "txtProductCode", c).Click("btnSave");
            Assert.Equal(new[] { c + " 2 180", d[3] + " 3 75" }, Lines(id));
            Line(s = AddQuotation(d, out id), 0, "txtQuantity", "");
            Assert.Equal("270", Line(s, 1, "txtAmount", "70").Value("txtNetTotal"));
            s.Click("btnSave");
            Assert.Equal(new[] { d[2] + "  200", d[3] + " 3 70" }, Lines(id));   // the typed amount is the line's
            Assert.Equal("270", ListRow(s, id)[4]);
        }

        [Fact]
        public void SaveWithoutProductLineIsRefused()
        {
            string[] d = Data();
            WebSession s = WebSession.LoginAs("admin", "admin").Get("QuotationMaster.aspx").PostBack("lbAddRec");
            string id = s.Text("lblquotationId");
            s.Set("dpdCustID", d[0]).PostBack("dpdCustID").Click("btnSave");
            Assert.Equal("Please Fill Atleast One Product Record!", s.Text("lblMessage"));
            // The page is loaded again before checking that no master row was stored under the id
            // the form showed.
            s.Get("QuotationMaster.aspx");
            Assert.Equal(0, Db.GetTable("SELECT 1 FROM quotationmaster WHERE quotationid = @p0", int.Parse(id)).Rows.Count);
        }
    }
}
