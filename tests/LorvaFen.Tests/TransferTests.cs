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
            string code = "T" + Guid.NewGuid().ToString("N").Substring(0, 10);
            int id = Convert.ToInt32(db.Scalar("INSERT INTO productmaster (productcode, productname, price) VALUES (@p0, @p1, 10) RETURNING productid", code, "Item " + code));
            db.Execute("INSERT INTO stockmaster (branchid, productid, quantity, loose) VALUES (1, @p0, @p1, 2), (2, @p0, @p2, 2)", id, stock1, stock2);
            return code;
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

        // Types into the box of a grid row and posts it back (its AutoPostBack).
        private static WebSession Type(WebSession s, int row, string box, string value)
        {
            string name = "gvProducts$ctl" + (row + 2).ToString("00") + "$" + box;
            string id = s.Doc.DocumentNode.Descendants().First(n => n.GetAttributeValue("name", "").EndsWith(name)).Id;
            return s.Set(name, value).PostBack(id);
        }

        // Clicks the image button with the given text in the row of grid GvMaster whose first cell is id.
        private static WebSession RowButton(WebSession s, string id, string alt)
        {
            var row = s.Doc.DocumentNode.Descendants("tr").First(tr => tr.Ancestors("table").First().Id.EndsWith("GvMaster")
                && tr.Elements("td").FirstOrDefault()?.InnerText.Trim() == id);
            return s.Click(row.Descendants("input").First(i => i.GetAttributeValue("alt", "") == alt).GetAttributeValue("name", ""));
        }

        private static WebSession NewTransfer(string from, string to)
        {
            WebSession s = WebSession.LoginAs("admin", "admin").Get("InternalInwardTransaction.aspx").PostBack("lbAddRec");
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
            Assert.Equal("20", s.Value("gvProducts_ctl02_txtBalStock_0"));
            Line(s, 1, b, "4").Click("btnSave");
            Assert.Contains(s.Rows("GvMaster"), r => r[0] == id && r[2] == "Main Branch" && r[3] == "Second Branch");
            Assert.Equal(new[] { 13, 12, 6, 4 }, new[] { Stock(a, 1), Stock(a, 2), Stock(b, 1), Stock(b, 2) });

            // Edit: the lines come back; a new quantity replaces the old one's effect.
            RowButton(s, id, "Edit");
            Assert.Equal(a, s.Value("gvProducts_ctl02_txtProductCode_0"));
            Type(s, 0, "txtQuantity", "2").Click("btnSave");
            Assert.Equal(new[] { 18, 7, 6, 4 }, new[] { Stock(a, 1), Stock(a, 2), Stock(b, 1), Stock(b, 2) });

            s.Set("txtInwardsIdSearch", id).Click("btnSearch");
            Assert.Equal(id, s.Rows("GvMaster")[1][0]);
            RowButton(s, id, "Delete");
            Assert.Equal("Record Deleted Succesfully!", s.Text("lblMessage"));
            Assert.False(s.Has("GvMaster") && s.Rows("GvMaster").Any(r => r[0] == id));
            Assert.Equal(new[] { 20, 5, 10, 0 }, new[] { Stock(a, 1), Stock(a, 2), Stock(b, 1), Stock(b, 2) });
        }

        [Fact]
        public void InternalInwardRefusesMoreThanTheStockAtHand()
        {
            string a = Product(3, 0);
            WebSession s = Line(NewTransfer("1", "2"), 0, a, "4").Click("btnSave");
            Assert.Equal("Quantity Should Less than Balance Stock!", s.Text("lblError"));
            Assert.Equal(new[] { 3, 0 }, new[] { Stock(a, 1), Stock(a, 2) });
        }
    }
}
