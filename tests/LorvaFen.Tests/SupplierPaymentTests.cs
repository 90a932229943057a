/*
 * Covers supplier payments on Payments.aspx and the supplier reports. Purchase seeds a supplier, a
 * product and a purchase of 10 units for 1000 straight into the tables. Tests index the array it
 * returns as p[0] purchase id, p[1] supplier id, p[2] supplier name and p[3] product id. Pay fills
 * the payment popup in a user's order: it loads the purchase, then sets supplier, mode, date and
 * amount, and posts back on the amount so that the balance is recomputed. Tests check balances
 * across instalments, searches, deletion, per-session state, cheque edits, report contents and
 * refusals.
 */
using System;
using System.Linq;
using LorvaFenLib;
using Xunit;
using static LorvaFen.Tests.WebSession;

namespace LorvaFen.Tests
{
    public class SupplierPaymentTests
    {
        /// <summary>
        /// Used to seed purchases and payments and to read stored payments back, apart from the
        /// pages.
        /// </summary>
        private static readonly DBConnection db = new DBConnection();

        // A supplier, a product and a purchase of 10 of it for 1000 from that supplier in branch 1.
        private static string[] Purchase()
        {
            string name = Unique("Sup");
            string supplier = db.Scalar("INSERT INTO suppliermaster (suppliername) VALUES (@p0) RETURNING supplierid", name).ToString();
            string product = db.Scalar("INSERT INTO productmaster (productcode, productname) VALUES (@p0, @p0) RETURNING productid", Unique("PC")).ToString();
            // Both inserts run in one command and share @p0; the line of 10 × 100 = 1000 matches
            // the header total.
            string id = new InwardsTransactionClass().IdIncrement();
            db.Execute("INSERT INTO inwardsmaster (inwardsid, inwardsdate, supplierid, totalquantity, totalamount, branchid) VALUES (@p0, now(), @p1::int, 10, 1000, 1); " +
                "INSERT INTO inwardstransaction (inwardsid, lineno, productid, quantity, rate, amount) VALUES (@p0, 1, @p2::int, 10, 100, 1000)", id, supplier, product);
            return new[] { id, supplier, name, product };
        }

        private static string[][] DataRows(WebSession s)
        {
            // Skips the header row and drops rows of two cells or fewer, which are not payment
            // rows.
            return s.Rows("GV").Skip(1).Where(r => r.Length > 2).ToArray();
        }

        /// <summary>
        /// Computed once, when the class is first used, in the dd-MMM-yyyy form that the date box
        /// takes.
        /// </summary>
        private static readonly string Today = DateTime.Now.ToString("dd-MMM-yyyy");

        // Opens the popup for the purchase and types the amount given, as a user does.
        private static WebSession Pay(WebSession s, string[] p, string amount)
        {
            // The postback on txtInwardsId loads the purchase's amount and balance before the rest
            // is typed.
            s.PostBack("lbAddRec").Set("txtInwardsId", p[0]).PostBack("txtInwardsId");
            // The postback on the amount computes the balance; saving is left to the caller.
            return s.Set("dpdSupplierName", p[1]).Set("dpdPaymentMode", "Cash").Set("txtDate", Today).Set("txtAmountGiven", amount).PostBack("txtAmountGiven");
        }

        [Fact]
        public void PaymentsInInstalmentsSearchAndDelete()
        {
            string[] p = Purchase();
            WebSession s = WebSession.LoginAs("admin", "admin").Get("Payments.aspx");
            s.PostBack("lbAddRec").Set("txtInwardsId", p[0]).PostBack("txtInwardsId");
            // For a new purchase the amount and balance are both 1000, nothing has been received,
            // and the supplier label shows the supplier id.
            Assert.Equal(new[] { "1000", p[1], "1000", "0" }, new[] { s.Value("txtAmount"), s.Text("lblSupplierID"), s.Value("txtBalanceAmount"), s.Value("txtTotalAmountReceived") });
            s.Set("dpdSupplierName", p[1]).Set("dpdPaymentMode", "Cash").Set("txtDate", Today).Set("txtAmountGiven", "300").PostBack("txtAmountGiven");
            // The balance is 1000 − 300.
            Assert.Equal("700", s.Value("txtBalanceAmount"));
            // After a successful save the popup closes.
            Assert.False(s.Click("btnSave").Shown("Panel1"));

            // A further instalment from the grid's row of that purchase.
            s.Set("txtInwardsIdSrch", p[0]).Click("btnSearch").PostBack("GV", "Select$0");
            // Selecting the row reopens the popup with 300 received so far and an empty amount
            // box.
            Assert.Equal(new[] { p[0], "300", "" }, new[] { s.Value("txtInwardsId"), s.Value("txtTotalAmountReceived"), s.Value("txtAmountGiven") });
            s.Set("txtAmountGiven", "700").PostBack("txtAmountGiven").Click("btnSave");
            s.Set("txtInwardsIdSrch", p[0]).Click("btnSearch");
            // Cells 6 to 8 read as given, balance and received: the 700 payment leaves 0 after
            // 1000 in all and is listed before the first 300 payment.
            Assert.Equal(new[] { "700|0|1000", "300|700|300" }, DataRows(s).Select(r => r[6] + "|" + r[7] + "|" + r[8]));

            s.Set("dpdSupplierNameSelection", p[1]).PostBack("dpdSupplierNameSelection");
            // With the supplier chosen, both payments show, with the purchase id in cell 2 and the
            // supplier name in cell 3.
            Assert.Equal(2, DataRows(s).Count(r => r[2] == p[0] && r[3] == p[2]));
            s.Set("txtSupplierNameSrch", p[2]).Click("btnSupplier");
            // The supplier name comes from Unique, so the name search should return exactly these
            // two payments.
            Assert.Equal(2, DataRows(s).Length);
            s.Set("txtSupplierDateSrch", Today).Click("Date");
            // Other payments may share today's date, so only those for this purchase are counted.
            Assert.Equal(2, DataRows(s).Count(r => r[2] == p[0]));

            // The first search row is the 700 payment, as the ordering above shows, so only the
            // 300 payment is left.
            s.Set("txtInwardsIdSrch", p[0]).Click("btnSearch").Click("btnDelete");
            s.Set("txtInwardsIdSrch", p[0]).Click("btnSearch");
            Assert.Equal(new[] { "300" }, DataRows(s).Select(r => r[6]));
        }

        [Fact]
        public void SavedPurchaseOpensPaymentPopup()
        {
            string[] p = Purchase();
            WebSession s = WebSession.LoginAs("admin", "admin").Get("InwardsTransaction.aspx").PostBack("lbAddRec");
            // The grid controls are set by name, and the postback goes to row 0's client id.
            s.Set("dpdSupplierName", p[1]).Set("txtProductCode", db.Scalar("SELECT productcode FROM productmaster WHERE productid = @p0::int", p[3]).ToString()).PostBack("ctl02_txtProductCode_0");
            // 3 × 2.5 = 7.5, a total with a fractional part.
            s.Set("txtQuantity", "3").PostBack("ctl02_txtQuantity_0").Set("txtRate", "2.5").PostBack("ctl02_txtRate_0");
            string id = s.Text("lblInwardsId");
            s.Click("btnSave");
            s.Get("Payments.aspx");
            // After a purchase is saved, opening Payments shows the popup already filled for that
            // purchase.
            Assert.True(s.Shown("Panel1"));
            Assert.Equal(new[] { id, "7.5", "7.5", "0" }, new[] { s.Value("txtInwardsId"), s.Value("txtAmount"), s.Value("txtBalanceAmount"), s.Value("txtTotalAmountReceived") });
            s.Set("dpdSupplierName", p[1]).Set("dpdPaymentMode", "Cash").Set("txtAmountGiven", "5").PostBack("txtAmountGiven");
            Assert.False(s.Click("btnSave").Shown("Panel1"));   // a decimal total is paid
        }

        [Fact]
        public void TwoUsersKeepTheirOwnListTotalAndMode()
        {
            string[] p1 = Purchase(), p2 = Purchase();
            Pay(WebSession.LoginAs("admin", "admin").Get("Payments.aspx"), p1, "100").Click("btnSave");
            // Each purchase gets one payment, from its own session: 100 on p1 and 300 on p2.
            Pay(WebSession.LoginAs("admin", "admin").Get("Payments.aspx"), p2, "300").Click("btnSave");
            WebSession s1 = WebSession.LoginAs("admin", "admin").Get("Payments.aspx");
            WebSession s2 = WebSession.LoginAs("admin", "admin").Get("Payments.aspx");
            s1.Set("txtInwardsIdSrch", p1[0]).Click("btnSearch");
            s2.Set("txtInwardsIdSrch", p2[0]).Click("btnSearch");
            // After sorting, s1's list still holds only its own search result, p1, and not s2's.
            Assert.Equal(new[] { p1[0] }, DataRows(s1.PostBack("GV", "Sort$AmountGiven")).Select(r => r[2]));

            // A further instalment on each user's purchase; the other views a payment meanwhile.
            s1.PostBack("GV", "Select$0");
            s2.PostBack("GV", "Select$0");
            s1.Set("txtAmountGiven", "200").PostBack("txtAmountGiven");
            // 100 paid before plus 200 gives 300 received, and 1000 − 300 leaves a balance of 700.
            Assert.Equal(new[] { "300", "700" }, new[] { s1.Value("txtTotalAmountReceived"), s1.Value("txtBalanceAmount") });
            // s2 views a payment between s1's typing and s1's save; the query below expects
            // exactly one stored row with s1's 200 and 300.
            s2.Click("btnEdit_0");
            Assert.False(s1.Click("btnSave").Shown("Panel1"));
            Assert.Equal(1, Convert.ToInt32(db.Scalar("SELECT COUNT(*) FROM payments WHERE inwardsid = @p0 AND amountgiven = 200 AND totalamountreceived = 300", p1[0])));
        }

        [Fact]
        public void ViewedChequePaymentKeepsItsModeAndTakesANewAmount()
        {
            string[] p = Purchase();
            // A cheque payment of 300 against the 1000 purchase is seeded, leaving 700.
            db.Execute("INSERT INTO payments (inwardsid, supplierid, paymentdate, amount, amountgiven, balanceamount, totalamountreceived, paymentmode, bankname, branchname, chequeno, chequedate, chequeamount) " +
                "VALUES (@p0, @p1::int, now(), 1000, 300, 700, 300, 'Cheque', 'Bank', 'Town', 'C1', now(), 300)", p[0], p[1]);
            WebSession s = WebSession.LoginAs("admin", "admin").Get("Payments.aspx");
            s.Set("txtInwardsIdSrch", p[0]).Click("btnSearch").Click("btnEdit_0");
            // The mode list offers exactly these three options, in this order.
            Assert.Equal("Select|Cash|Cheque", string.Join("|", s.Doc.DocumentNode.SelectNodes("//select[contains(@name,'dpdPaymentMode')]/option").Select(o => o.InnerText)));
            Assert.Equal(new[] { "Cheque", "C1" }, new[] { s.Value("dpdPaymentMode"), s.Value("txtChequeNo") });

            // A cleared amount leaves the page as it was; a changed one takes the place of the one viewed.
            Assert.True(s.Set("txtAmountGiven", "").PostBack("txtAmountGiven").Shown("Panel1"));
            // The new 400 replaces the viewed 300 instead of adding to it, so 400 is received and
            // 1000 − 400 = 600 is left.
            s.Set("txtAmountGiven", "400").PostBack("txtAmountGiven");
            Assert.Equal(new[] { "400", "600" }, new[] { s.Value("txtTotalAmountReceived"), s.Value("txtBalanceAmount") });
            s.Click("btnSave");
            // The first stored row for the purchase carries the new amount and still has the
            // cheque mode and number.
            Assert.Equal("400|600|400|Cheque|C1", string.Join("|", db.GetTable("SELECT amountgiven, balanceamount, totalamountreceived, paymentmode, chequeno FROM payments WHERE inwardsid = @p0", p[0]).Rows[0].ItemArray));

            // An amount typed before any purchase is looked up.
            s.PostBack("lbAddRec").Set("txtAmountGiven", "100").PostBack("txtAmountGiven");
            Assert.True(s.Shown("Panel1"));
            // Once a date is given, the save is refused because no purchase was chosen.
            Assert.Equal("Enter Inward Id!", s.Set("txtDate", Today).Click("btnSave").Text("lblError"));
        }

        [Fact]
        public void SupplierAccountListsPurchasesAndPayments()
        {
            string[] p = Purchase();
            WebSession s = Pay(WebSession.LoginAs("admin", "admin").Get("Payments.aspx"), p, "300").Click("btnSave");
            // Showing the report moves the session to the viewer page.
            s.Get("InwardAccountRpt.aspx").Set("dpdBranchId", "1").Set("dpdSupplierName1", p[1]).Click("btnShowReport");
            Assert.EndsWith("/InwardAccountReportViewer.aspx", s.Url);
            // Cells 0, 3 and 4 hold supplier name, purchase id and entry kind; the purchase puts
            // 1000 in cell 5, and the cash payment puts 300 in cell 6.
            Assert.Equal(new[] { p[2] + "|" + p[0] + "|Purchase|1000|", p[2] + "|" + p[0] + "|Payment Cash||300" },
                s.Report("InwardAccDS").Select(r => r[0] + "|" + r[3] + "|" + r[4] + "|" + r[5] + "|" + r[6]));
            s.Get("InwardAccountReport.aspx");
            // Opening the other account report page also ends on the same viewer, with the same
            // two rows for this supplier.
            Assert.EndsWith("/InwardAccountReportViewer.aspx", s.Url);
            Assert.Equal(2, s.Report("InwardAccDS").Count(r => r[0] == p[2]));
        }

        [Fact]
        public void SupplierOutstandingFallsWithEachPayment()
        {
            string[] p = Purchase();
            WebSession s = Pay(WebSession.LoginAs("admin", "admin").Get("Payments.aspx"), p, "300").Click("btnSave");
            s.Get("NewSupplierOutstandingReport.aspx").Set("dpdBranchId", "1").PostBack("dpdBranchId");
            Assert.Contains("openPopUp();", s.Html);
            // Supplier's row reads purchased, paid and outstanding: 1000, 300 and 700.
            Assert.Equal("1000|300|700", s.Get("SupplierOutstandingReportViewer.aspx").Report("SupplierOutstandingDS").Where(r => r[0] == p[2]).Select(r => r[1] + "|" + r[2] + "|" + r[3]).Single());
            // Pays the remaining 700 through the grid row, which should bring the outstanding
            // amount to 0.
            s.Get("Payments.aspx").Set("txtInwardsIdSrch", p[0]).Click("btnSearch").PostBack("GV", "Select$0").Set("txtAmountGiven", "700").PostBack("txtAmountGiven").Click("btnSave");
            s.Get("NewSupplierOutstandingReport.aspx").Set("dpdBranchId", "1").PostBack("dpdBranchId");
            Assert.Equal("0", s.Get("SupplierOutstandingReportViewer.aspx").Report("SupplierOutstandingDS").Where(r => r[0] == p[2]).Select(r => r[3]).Single());
        }

        [Fact]
        public void ProductWiseReportListsTheProductsPurchasesInTheBranch()
        {
            string[] p = Purchase();
            WebSession s = WebSession.LoginAs("admin", "admin").Get("InwardProductWiseReport.aspx");
            s.Set("dpdProduct", p[3]).Set("dpdBranchId", "1").Click("btnshowreport0");
            Assert.Contains("openPopUp();", s.Html);
            // Cells 3 and 5 to 8 hold purchase id, supplier name, quantity 10, rate 100 and amount
            // 1000, matching the seeded line.
            Assert.Equal(new[] { p[0] + "|" + p[2] + "|10|100|1000" },
                s.Get("ProductWiseReportViewer.aspx").Report("InwardProductWise").Select(r => r[3] + "|" + r[5] + "|" + r[6] + "|" + r[7] + "|" + r[8]));
            // The purchase was made in branch 1, so branch 2 has nothing to show.
            s.Get("InwardProductWiseReport.aspx").Set("dpdProduct", p[3]).Set("dpdBranchId", "2").Click("btnshowreport0");
            Assert.Equal("No Record Found..", s.Text("lblError"));
        }

        [Fact]
        public void PaymentAboveBalanceOrWithoutInwardIdIsRefused()
        {
            string[] p = Purchase();
            WebSession s = Pay(WebSession.LoginAs("admin", "admin").Get("Payments.aspx"), p, "1200");
            // 1200 is more than the 1000 balance, so it is refused, the amount box is cleared and
            // the save button is withheld.
            Assert.Equal("Check Received Amount!", s.Text("lblError"));
            Assert.False(s.Has("btnSave"));
            Assert.Equal("", s.Value("txtAmountGiven"));
            s = WebSession.LoginAs("admin", "admin").Get("Payments.aspx").PostBack("lbAddRec");
            // The date is checked before the purchase id; the second message appears only once a
            // date is given.
            Assert.Equal("Enter the Date!", s.Click("btnSave").Text("lblError"));
            Assert.Equal("Enter Inward Id!", s.Set("txtDate", Today).Click("btnSave").Text("lblError"));
            // Nothing was stored by the refused payment, so a search for the purchase returns no
            // rows.
            Assert.Equal(0, new PaymentClass { TxtInwardsIdSrch = p[0] }.SearchRecord().Rows.Count);
        }
    }
}
