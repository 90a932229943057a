using System;
using System.Data;
using System.Linq;
using Xunit;

namespace LorvaFen.Tests
{
    public class QuotationTests
    {
        private static readonly LorvaFenLib.DBConnection Db = new LorvaFenLib.DBConnection();

        // A customer and two products (rates 100 and 25) with names of their own.
        private static string[] Data()
        {
            string u = Guid.NewGuid().ToString("N").Substring(0, 8);
            string cust = Db.Scalar("INSERT INTO customermaster (customername, address, referenceid) VALUES (@p0, 'Hill Street 4', 2) RETURNING customerid", "Cust" + u).ToString();
            Db.Execute("INSERT INTO productmaster (productcode, productname, pcsctn, price) VALUES (@p0, 'Bolt', 10, 100), (@p1, 'Nut', 12, 25)", "QA" + u, "QB" + u);
            return new[] { cust, "Cust" + u, "QA" + u, "QB" + u };
        }

        // Types into box of line row and raises its TextChanged postback.
        private static WebSession Line(WebSession s, int row, string box, string value)
        {
            return s.Set("ctl" + (row + 2).ToString("00") + "$" + box, value).PostBack(Box(row, box));
        }

        // The client id of a line row's box.
        private static string Box(int row, string box)
        {
            return "gvProducts_ctl" + (row + 2).ToString("00") + "_" + box + "_" + row;
        }

        // Opens the add form and fills a quotation for the customer: 2 x product A, 3 x product B.
        private static WebSession AddQuotation(string[] d, out string id)
        {
            WebSession s = WebSession.LoginAs("admin", "admin").Get("QuotationMaster.aspx").PostBack("lbAddRec");
            id = s.Text("lblquotationId");
            s.Set("dpdCustID", d[0]).PostBack("dpdCustID");
            Line(s, 0, "txtProductCode", d[2]);
            Line(s, 0, "txtQuantity", "2");
            Line(s, 1, "txtProductCode", d[3]);
            return Line(s, 1, "txtQuantity", "3");
        }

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
            Assert.Equal("Hill Street 4", s.Value("txtAddress"));
            Assert.Equal("200", s.Value(Box(0, "txtAmount")));
            Assert.Equal("75", s.Value(Box(1, "txtAmount")));
            Assert.Equal("5", s.Value("txtTotQuantity"));
            Assert.Equal("275", s.Value("txtTotalAmt"));
            Assert.Equal("275", s.Value("txtNetTotal"));
            s.Click("btnSave");
            Assert.Equal("Record Saved Succesfully!", s.Text("lblMessage"));
            string[] row = ListRow(s, id);
            Assert.Equal(d[1], row[2]);
            Assert.Equal("275", row[4]);
            Assert.Equal("5", row[9]);
            Assert.Equal(2, Db.GetTable("SELECT 1 FROM quotationtransaction WHERE quotationid = @p0", int.Parse(id)).Rows.Count);
        }
    }
}
