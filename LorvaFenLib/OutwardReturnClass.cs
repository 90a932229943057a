using System.Collections.Generic;
using System.Data;
using System.Text;

namespace LorvaFenLib
{
    // Sales returns: header outwardreturnmaster, lines outwardreturntransaction. A return is saved
    // by AddSalesTransaction (a new id, or the edited return's id that update() has just removed).
    public class OutwardReturnClass
    {
        private DBConnection db = new DBConnection();

        public string LblBranchId { get; set; }
        public string TxtBranch { get; set; }
        public string TxtOutWardId { get; set; }
        public string LblOutWardReturnId { get; set; }
        public string DpdCustomerID { get; set; }
        public string TxtOtherCust { get; set; }
        public string DpdCustomerName { get; set; }
        public string DpdSalesPersonOr { get; set; }
        public string DpdPaymentMode { get; set; }
        public string DpdRefName { get; set; }
        public string TxtOutwardDate { get; set; }
        public string TxtReturnDate { get; set; }
        public string TxtTotQuantity { get; set; }
        public string TxtTotAmt { get; set; }
        public string TxtNetAmount { get; set; }
        public string TxtNarration { get; set; }
        public string TxtAmtRcvd { get; set; }
        public string TxtBalanceAmt { get; set; }
        public string TxtTotalAmtReceived { get; set; }
        public string TxtDiscAmount { get; set; }
        public string TxtAddress { get; set; }
        public string Luser { get; set; }
        public DataTable DtTempData { get; set; }
        public string TxtProductCode { get; set; }
        public string DpdProductCode { get; set; }
        public string Lblcash { get; set; }
        public string TxtOutWardIdSearch { get; set; }

        // The list's columns, in the order the page reads its cells (0-12); column 3 is the
        // customer's name (credit) or the cash id (cash).
        private const string MasterList =
            "SELECT r.outwardreturnid AS \"OutWardReturnId\", r.outwardid AS \"OutwardId\", r.outwarddate AS \"OutwardDate\", " +
            "COALESCE(c.customername, NULLIF(r.othercustomer, '0')) AS \"CustomerName\", r.returndate AS \"ReturnDate\", r.netamount AS \"NetAmount\", " +
            "r.narration AS \"Narration\", r.totalamount AS \"TotAmt\", r.totalquantity AS \"TotQuantity\", r.amtrcvd AS \"AmtRcvd\", " +
            "r.balanceamt AS \"BalanceAmt\", r.totalamtreceived AS \"TotalAmtReceived\", r.discamount AS \"DiscAmount\" " +
            "FROM outwardreturnmaster r LEFT JOIN customermaster c ON c.customerid = r.customerid ";

        // The return bill: one row per line of the return, with its header's figures.
        private const string Bill =
            "SELECT r.outwardreturnid AS \"OutWardReturnId\", r.outwardid AS \"OutwardId\", to_char(r.outwarddate, 'DD/MM/YYYY') AS \"OutwardDate\", " +
            "to_char(r.returndate, 'DD/MM/YYYY') AS \"ReturnDate\", COALESCE(c.customername, NULLIF(r.othercustomer, '0')) AS \"CustomerName\", " +
            "r.address AS \"Address\", p.productcode AS \"ProductCode\", l.description AS \"Description\", l.quantity AS \"Quantity\", l.loose AS \"Loose\", " +
            "l.rate AS \"Rate\", l.discountper AS \"DiscountPer\", l.amount AS \"Amount\", r.totalquantity AS \"TotQuantity\", r.totalamount AS \"TotAmt\", " +
            "r.discamount AS \"DiscAmount\", r.netamount AS \"NetAmount\", r.amtrcvd AS \"AmtRcvd\", r.balanceamt AS \"BalanceAmt\", " +
            "r.totalamtreceived AS \"TotalAmtReceived\", r.narration AS \"Narration\" " +
            "FROM outwardreturnmaster r JOIN outwardreturntransaction l ON l.outwardreturnid = r.outwardreturnid " +
            "LEFT JOIN productmaster p ON p.productid = l.productid LEFT JOIN customermaster c ON c.customerid = r.customerid ";

        public DataTable InitialDetails()
        {
            return db.GetTable(MasterList + "WHERE r.branchid = @p0::int ORDER BY r.outwardreturnid DESC", LblBranchId);
        }

        public DataTable SearchRecord()
        {
            return db.GetTable(MasterList + "WHERE r.branchid = @p0::int AND r.outwardid::text = @p1 ORDER BY r.outwardreturnid DESC", LblBranchId, TxtOutWardIdSearch);
        }

        public DataTable CheckBill()
        {
            return db.GetTable("SELECT outwardreturnid FROM outwardreturnmaster LIMIT 1");
        }

        // One row: the highest outward id returned so far (empty when there is none).
        public DataTable Max()
        {
            return db.GetTable("SELECT MAX(outwardid)::text AS \"OutwardId\" FROM outwardreturnmaster");
        }

        // The branch's latest cash id on a return.
        public DataTable GetCashCustomerRe()
        {
            return db.GetTable(
                "SELECT othercustomer AS \"OtherCustomer\" FROM outwardreturnmaster WHERE branchid = @p0::int AND othercustomer ~ '^Cash[0-9]{10}_[0-9]{2}$' " +
                "ORDER BY outwardreturnid DESC LIMIT 1", LblBranchId);
        }

        // [0] ProductID, [1] Description (the product's name), [2] Rate, [3] Pcs (pieces per unit).
        public DataTable GetProductData()
        {
            return db.GetTable(
                "SELECT productid::text AS \"ProductID\", productname AS \"Description\", price::text AS \"Rate\", pcsctn AS \"Pcs\" FROM productmaster WHERE productcode = @p0",
                TxtProductCode ?? DpdProductCode);
        }

        // Rows when the customer text of the list is a cash id of a return.
        public DataTable cash()
        {
            return db.GetTable("SELECT outwardreturnid FROM outwardreturnmaster WHERE othercustomer = @p0 AND othercustomer <> '0'", Lblcash);
        }

        public DataTable SelectCustID()
        {
            return db.GetTable("SELECT customerid::text AS \"CustomerID\" FROM customermaster WHERE customername = @p0 ORDER BY customerid LIMIT 1", DpdCustomerID);
        }

        // The return's lines, as the page's line table (all text), then its header's sales person
        // [10] and reference [11].
        public DataTable GridDataTransaction()
        {
            return db.GetTable(
                "SELECT l.outwardreturnid::text AS \"OutWardReturnId\", l.outwardid::text AS \"OutwardId\", l.productid::text AS \"ProductID\", p.productcode AS \"ProductCode\", " +
                "l.description AS \"Description\", l.quantity::text AS \"Quantity\", l.loose::text AS \"Loose\", l.rate::text AS \"Rate\", l.discountper::text AS \"DiscountPer\", " +
                "l.amount::text AS \"Amount\", r.employeeid::text AS \"SalesPerson\", r.referenceid::text AS \"RefName\" " +
                "FROM outwardreturntransaction l JOIN outwardreturnmaster r ON r.outwardreturnid = l.outwardreturnid " +
                "LEFT JOIN productmaster p ON p.productid = l.productid WHERE l.outwardreturnid::text = @p0 ORDER BY l.lineno", LblOutWardReturnId);
        }

        // Header and lines in one batch. The lines come by position: OutWardReturnId, OutwardId,
        // ProductID, Description, Quantity, Loose, Rate, DiscountPer, Amount. An edit (update() has
        // removed the return) saves it again under its id; the saved id is kept in LblOutWardReturnId.
        public int AddSalesTransaction()
        {
            LblOutWardReturnId = db.Scalar("SELECT COALESCE(NULLIF(@p0, '')::int, nextval('outwardreturnmaster_outwardreturnid_seq'))::text", LblOutWardReturnId ?? "").ToString();
            List<object> args = new List<object> { LblOutWardReturnId, TxtOutWardId, LblBranchId, TxtOutwardDate, TxtReturnDate, DpdCustomerID ?? "", TxtOtherCust ?? "",
                TxtAddress ?? "", DpdRefName ?? "", DpdPaymentMode ?? "", DpdSalesPersonOr ?? "", TxtTotQuantity, TxtTotAmt, TxtDiscAmount, TxtNetAmount,
                TxtAmtRcvd, TxtBalanceAmt, TxtTotalAmtReceived, TxtNarration, Luser };
            StringBuilder sql = new StringBuilder(
                "INSERT INTO outwardreturnmaster (outwardreturnid, outwardid, branchid, outwarddate, returndate, customerid, othercustomer, address, referenceid, pid, " +
                "employeeid, totalquantity, totalamount, discamount, netamount, amtrcvd, balanceamt, totalamtreceived, narration, luser) " +
                "VALUES (@p0::int, @p1::int, @p2::int, NULLIF(@p3, '')::date, NULLIF(@p4, '')::date, NULLIF(NULLIF(@p5, ''), '0')::int, @p6, @p7, " +
                "COALESCE(NULLIF(@p8, '')::int, 0), COALESCE(NULLIF(@p9, '')::int, 0), COALESCE(NULLIF(@p10, '')::int, 0), NULLIF(@p11, '')::numeric, " +
                "NULLIF(@p12, '')::numeric, NULLIF(@p13, '')::numeric, NULLIF(@p14, '')::numeric, NULLIF(@p15, '')::numeric, NULLIF(@p16, '')::numeric, " +
                "NULLIF(@p17, '')::numeric, @p18, @p19); ");
            int lineNo = 0;
            foreach (DataRow row in DtTempData.Rows)
            {
                int n = args.Count;
                sql.AppendFormat(
                    "INSERT INTO outwardreturntransaction (outwardreturnid, lineno, outwardid, productid, description, quantity, loose, rate, discountper, amount) " +
                    "VALUES (@p0::int, {0}, NULLIF(@p{1}, '')::int, NULLIF(@p{2}, '')::int, @p{3}, NULLIF(@p{4}, '')::numeric, NULLIF(@p{5}, '')::numeric, " +
                    "NULLIF(@p{6}, '')::numeric, NULLIF(@p{7}, '')::numeric, NULLIF(@p{8}, '')::numeric); ",
                    ++lineNo, n, n + 1, n + 2, n + 3, n + 4, n + 5, n + 6, n + 7);
                for (int i = 1; i <= 8; i++) args.Add(row[i].ToString());
            }
            db.Execute(sql.ToString(), args.ToArray());
            return 1;
        }

        // Edit, step 1: removes the return (header and lines); the save then adds it again.
        public int update()
        {
            return db.Execute("DELETE FROM outwardreturnmaster WHERE outwardreturnid::text = @p0", LblOutWardReturnId);
        }

        public int DeleteMasterRecord()
        {
            return db.Execute("DELETE FROM outwardreturnmaster WHERE outwardreturnid::text = @p0 AND outwardid::text = @p1", LblOutWardReturnId, TxtOutWardId);
        }

        // Deletes the lines saved without a product of the outward id's returns.
        public int DeleteTransactionRecordforEdit()
        {
            return db.Execute("DELETE FROM outwardreturntransaction WHERE outwardid::text = @p0 AND productid IS NULL", TxtOutWardId);
        }

        // The bill of the return just saved, for its credit customer.
        public DataTable GetReport()
        {
            return db.GetTable(Bill + "WHERE r.outwardreturnid::text = @p0 AND COALESCE(r.customerid, 0)::text = @p1 ORDER BY l.lineno", LblOutWardReturnId, DpdCustomerID);
        }

        // The bill of the return just saved, for its cash customer.
        public DataTable GetReport1()
        {
            return db.GetTable(Bill + "WHERE r.outwardreturnid::text = @p0 AND r.othercustomer = @p1 ORDER BY l.lineno", LblOutWardReturnId, TxtOtherCust);
        }

        // The bill of the return just saved, by its outward id.
        public DataTable GetReportBill()
        {
            return db.GetTable(Bill + "WHERE r.outwardreturnid::text = @p0 AND r.outwardid::text = @p1 ORDER BY l.lineno", LblOutWardReturnId, TxtOutWardId);
        }
    }
}
