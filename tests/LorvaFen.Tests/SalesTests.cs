using System;
using System.Data;
using LorvaFenLib;
using Xunit;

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
            Db.Execute("INSERT INTO stockmaster (branchid, productid, quantity, loose) SELECT b.branchid, @p0, CASE b.branchid WHEN 1 THEN @p1 ELSE 0 END, " +
                "CASE b.branchid WHEN 1 THEN @p2 ELSE 0 END FROM branchmaster b ON CONFLICT (branchid, productid) DO UPDATE SET quantity = EXCLUDED.quantity, loose = EXCLUDED.loose",
                id, quantity, loose);
            return id;
        }

        static int[] Stock(int productId)
        {
            DataTable dt = Db.GetTable("SELECT quantity, loose FROM stockmaster WHERE branchid = 1 AND productid = @p0", productId);
            return new[] { Convert.ToInt32(dt.Rows[0][0]), Convert.ToInt32(dt.Rows[0][1]) };
        }

        static string Unique(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        [Fact]
        public void SavingASaleLowersStockAndDeletingItGivesItBack()
        {
            int p = Product(Unique("SL"), 10, 5, 3);
            OutwardTransactionClass o = new OutwardTransactionClass { LblBranchId = "1" };
            string id = o.IdIncrement();
            DataTable lines = new DataTable();
            foreach (string c in new[] { "OutWardId", "ProductID", "Description", "Quantity", "Loose", "Rate", "DiscountPer", "Amount", "OpeningQuantity", "OpeningLoose", "ClosingQuantity", "ClosingLoose" })
                lines.Columns.Add(c);
            lines.Rows.Add(id, p.ToString(), "x", "2", "5", "100", "0", "250", "5", "3", "2", "8");
            o.LblOutWardId = id;
            o.TxtOutwardDate = DateTime.Now.ToString("dd-MMM-yyyy");
            o.TxtOtherCust = Unique("Walk");
            o.DpdCustomerID = "";
            o.TxtTotQuantity = "2"; o.TxtTotAmt = "250"; o.TxtDiscAmount = "0"; o.TxtVat = "5"; o.TxtNetAmount = "263";
            o.DpdRef = "0"; o.DpdPaymentMode = "1"; o.DpdSalesPerson = "1"; o.Txtdeliverydate = "14/12/2026"; o.Chkdelvry = "Pending";
            o.UserId = 1; o.Luser = "admin"; o.DtTempData = lines;
            Assert.Equal(1, o.AddSalesTransaction());
            Assert.Equal(new[] { 2, 8 }, Stock(p));
            Assert.Equal("T", Db.Scalar("SELECT c.type FROM outwardmaster m JOIN customermaster c ON c.customerid = m.customerid WHERE m.outwardid = @p0::int", id).ToString());
            Assert.Equal(0, o.DeleteTransactionRecordforEdit());
            Assert.Equal(1, o.GridDataTransaction().Rows.Count);

            Assert.True(o.DeleteMasterRecord() > 0);
            Assert.Equal(new[] { 5, 3 }, Stock(p));
            Assert.Equal(0, o.GridDataTransaction().Rows.Count);
        }
    }
}
