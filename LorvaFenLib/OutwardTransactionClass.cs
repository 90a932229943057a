using System.Collections.Generic;
using System.Data;
using System.Text;

namespace LorvaFenLib
{
    // Sales (outwards): header outwardmaster, lines outwardtransaction. Saving a sale lowers its
    // branch's stock by the lines (whole units and loose pieces, by the product's pieces per unit);
    // deleting it gives them back. A walk-in (cash) customer is saved as a customer of type 'T'.
    public class OutwardTransactionClass
    {
        private DBConnection db = new DBConnection();

        public string LblBranchId { get; set; }
        public string LblOutWardId { get; set; }
        public string TxtProductCode { get; set; }
        public string DpdProductCode { get; set; }
        public string TxtProductID { get; set; }
        public string TxtOtherCust { get; set; }
        public string TxtAddress { get; set; }
        public int UserId { get; set; }
        public string DpdCustomerID { get; set; }
        public int CustomerID { get; set; }
        public string TxtOutwardDate { get; set; }
        public string TxtTotQuantity { get; set; }
        public string TxtTotAmt { get; set; }
        public string TxtDiscAmount { get; set; }
        public string TxtNetAmount { get; set; }
        public string TxtNarration { get; set; }
        public string DpdRef { get; set; }
        public string Luser { get; set; }
        public string DpdPaymentMode { get; set; }
        public string DpdSalesPerson { get; set; }
        public string Txtdeliverydate { get; set; }
        public string Chkdelvry { get; set; }
        public string ChkDelivrysrch { get; set; }
        public string TxtVat { get; set; }
        public string TxtOutWardIdSearch { get; set; }
        public DataTable DtTempData { get; set; }

        // The list's columns, in the order the page reads its cells (0-12).
        private const string MasterList =
            "SELECT m.outwardid AS \"OutWardId\", m.outwarddate AS \"OutWardDate\", c.customername AS \"CustomerName\", m.netamount AS \"NetAmount\", " +
            "m.narration AS \"Narration\", m.totalamount AS \"TotalAmount\", m.totalquantity AS \"TotalQuantity\", m.deliverystatus AS \"DeliveryStatus\", " +
            "m.discamount AS \"DiscAmount\", m.deliverydate AS \"DeliveryDate\", m.address AS \"Address\", c.type AS \"Type\", m.customerid AS \"CustomerID\" " +
            "FROM outwardmaster m LEFT JOIN customermaster c ON c.customerid = m.customerid ";

        // Stock of the sale's lines, in loose pieces, per product: sign -1 takes it off the branch, +1 gives it back.
        private const string MoveStock =
            "UPDATE stockmaster st SET quantity = floor((st.quantity * p.pcs + st.loose + {0} * l.pieces) / p.pcs), " +
            "loose = (st.quantity * p.pcs + st.loose + {0} * l.pieces) - floor((st.quantity * p.pcs + st.loose + {0} * l.pieces) / p.pcs) * p.pcs " +
            "FROM (SELECT t.productid, SUM(COALESCE(t.quantity, 0) * GREATEST(pm.pcsctn, 1) + COALESCE(t.loose, 0)) AS pieces " +
            "FROM outwardtransaction t JOIN productmaster pm ON pm.productid = t.productid WHERE t.outwardid = @p0::int GROUP BY t.productid) l, " +
            "(SELECT productid, GREATEST(pcsctn, 1) AS pcs FROM productmaster) p, outwardmaster m " +
            "WHERE m.outwardid = @p0::int AND st.branchid = m.branchid AND st.productid = l.productid AND p.productid = l.productid; ";

        public DataTable InitialDetails()
        {
            return db.GetTable(MasterList + "WHERE m.branchid = @p0::int ORDER BY m.outwardid DESC", LblBranchId);
        }

        public DataTable SearchRecord()
        {
            return db.GetTable(MasterList + "WHERE m.branchid = @p0::int AND m.outwardid::text = @p1", LblBranchId, TxtOutWardIdSearch);
        }

        public DataTable SearchDelieverdCustomer()
        {
            return db.GetTable(MasterList + "WHERE m.deliverystatus = @p0 ORDER BY m.outwardid DESC", Chkdelvry);
        }

        // An empty status (the list's "Select") lists them all.
        public DataTable SearchDelivery()
        {
            return db.GetTable(MasterList + "WHERE m.branchid = @p0::int AND (@p1::text = '' OR m.deliverystatus = @p1::text) ORDER BY m.outwardid DESC", LblBranchId, ChkDelivrysrch ?? "");
        }

        public string IdIncrement()
        {
            return db.Scalar("SELECT (COALESCE(MAX(outwardid), 0) + 1)::text FROM outwardmaster").ToString();
        }

        public DataTable GetSalePerson()
        {
            return db.GetTable("SELECT employeename AS \"EmployeeName\", employeeid AS \"EmployeeID\" FROM employeemaster WHERE branchid = @p0::int ORDER BY employeename", LblBranchId);
        }

        public DataTable GetReference()
        {
            return db.GetTable("SELECT referencename AS \"ReferenceName\", referenceid AS \"ReferenceID\" FROM referencemaster ORDER BY referencename");
        }

        // Customers of the master (type 'P'); walk-in customers (type 'T') are typed by name.
        public DataTable GetCustomerName()
        {
            return db.GetTable("SELECT customername AS \"CustomerName\", customerid AS \"CustomerID\" FROM customermaster WHERE type = 'P' ORDER BY customername");
        }

        public DataTable GetPaymentMode()
        {
            return db.GetTable("SELECT pmode AS \"PMode\", pid AS \"PID\" FROM paymentmodemaster ORDER BY pid");
        }

        public DataTable GetDPD()
        {
            return db.GetTable("SELECT branchname AS \"BranchName\", branchid AS \"BranchID\" FROM branchmaster ORDER BY branchid");
        }

        // [0] address, [1] reference id ("0" for none).
        public DataTable GetAddress()
        {
            return db.GetTable("SELECT address AS \"Address\", referenceid::text AS \"ReferenceID\" FROM customermaster WHERE customerid = @p0", CustomerID);
        }

        // The branch's latest generated cash-customer name, Cash{BB}{ddMMyyyy}_{NN}.
        public DataTable GetCashCustomer()
        {
            return db.GetTable(
                "SELECT customername AS \"CustomerName\" FROM customermaster WHERE type = 'T' AND branchid = @p0::int AND customername ~ '^Cash[0-9]{10}_[0-9]{2}$' " +
                "ORDER BY customerid DESC LIMIT 1", LblBranchId);
        }

        public DataTable CheckDupCustomerRecord()
        {
            return db.GetTable("SELECT customerid AS \"CustomerID\", customername AS \"CustomerName\" FROM customermaster WHERE customername = @p0", TxtOtherCust);
        }

        // The id of the customer of that name ("" when there is none).
        public string GetCustomerID()
        {
            object id = db.Scalar("SELECT customerid::text FROM customermaster WHERE customername = @p0 ORDER BY customerid LIMIT 1", TxtOtherCust ?? "");
            return id == null ? "" : id.ToString();
        }

        public DataTable GetProductCode()
        {
            return db.GetTable("SELECT productcode AS \"ProductCode\" FROM productmaster WHERE productcode ILIKE @p0 || '%' ORDER BY productcode", TxtProductCode);
        }

        // [0] ProductID, [1] ProductName, [2] Rate.
        public DataTable GetProductData1()
        {
            return db.GetTable("SELECT productid AS \"ProductID\", productname AS \"ProductName\", price AS \"Rate\" FROM productmaster WHERE productcode = @p0", TxtProductCode);
        }

        // [0] ProductID, [1] ProductName, [2] Rate, [3] Pcs (pieces per unit), [4] Quantity and [5] Loose in the branch's stock.
        public DataTable GetProductData()
        {
            return db.GetTable(
                "SELECT p.productid AS \"ProductID\", p.productname AS \"ProductName\", p.price AS \"Rate\", p.pcsctn AS \"Pcs\", " +
                "COALESCE(st.quantity, 0) AS \"Quantity\", COALESCE(st.loose, 0) AS \"Loose\" " +
                "FROM productmaster p LEFT JOIN stockmaster st ON st.productid = p.productid AND st.branchid = NULLIF(@p1, '')::int WHERE p.productcode = @p0",
                TxtProductCode ?? DpdProductCode, LblBranchId ?? "");
        }

        public char CheckExisting()
        {
            object n = db.Scalar("SELECT COUNT(*) FROM productmaster WHERE productcode = @p0", TxtProductCode);
            return System.Convert.ToInt32(n) == 0 ? 'N' : 'Y';
        }

        // [0] the stock quantity of the product in the branch.
        public DataTable CheckQuantityGreater()
        {
            return db.GetTable("SELECT quantity AS \"Quantity\" FROM stockmaster WHERE productid = NULLIF(@p0, '')::int AND branchid = @p1::int", TxtProductID, LblBranchId);
        }

        // Pieces in one unit of the product.
        public object GetProductLoose()
        {
            return db.Scalar("SELECT pcsctn FROM productmaster WHERE productid = NULLIF(@p0, '')::int", TxtProductID);
        }

        // [0] walk-in name, [1] PID, [2] EmployeeID, [3] ReferenceID, [4] delivery status, [5] delivery date.
        public DataTable GetCustomerPmodeCPS()
        {
            return db.GetTable(
                "SELECT COALESCE(NULLIF(m.othercustomer, ''), c.customername) AS \"OtherCustomer\", m.pid::text AS \"PID\", m.employeeid::text AS \"EmployeeID\", " +
                "m.referenceid::text AS \"ReferenceID\", m.deliverystatus AS \"DeliveryStatus\", to_char(m.deliverydate, 'DD/MM/YYYY') AS \"DeliveryDate\" " +
                "FROM outwardmaster m LEFT JOIN customermaster c ON c.customerid = m.customerid WHERE m.outwardid::text = @p0", LblOutWardId);
        }

        // Columns as the page's line table (CreateTable), all text, as the page adds "" to them.
        public DataTable GridDataTransaction()
        {
            return db.GetTable(
                "SELECT l.outwardid::text AS \"OutWardId\", l.productid::text AS \"ProductID\", p.productcode AS \"ProductCode\", p.productname AS \"ProductName\", " +
                "l.description AS \"Description\", l.quantity::text AS \"Quantity\", l.loose::text AS \"Loose\", l.rate::text AS \"Rate\", l.discountper::text AS \"DiscountPer\", " +
                "l.amount::text AS \"Amount\", l.openingquantity::text AS \"OpeningQuantity\", l.openingloose::text AS \"OpeningLoose\", " +
                "l.closingquantity::text AS \"ClosingQuantity\", l.closingloose::text AS \"ClosingLoose\" " +
                "FROM outwardtransaction l LEFT JOIN productmaster p ON p.productid = l.productid WHERE l.outwardid::text = @p0 ORDER BY l.lineno", LblOutWardId);
        }

        // Header, walk-in customer, lines and stock in one batch, so that they are saved together or not at all.
        // With no customer chosen, the typed name (the cash customer) is added as a customer of type 'T'.
        public int AddSalesTransaction()
        {
            List<object> args = new List<object> { LblOutWardId, TxtOutwardDate, DpdCustomerID ?? "", TxtOtherCust ?? "", TxtAddress ?? "", TxtTotQuantity ?? "",
                TxtTotAmt ?? "", TxtDiscAmount ?? "", TxtVat ?? "", TxtNetAmount ?? "", TxtNarration, DpdRef ?? "", DpdPaymentMode ?? "", DpdSalesPerson ?? "",
                Txtdeliverydate ?? "", Chkdelvry, LblBranchId, UserId, Luser };
            StringBuilder sql = new StringBuilder(
                "WITH c AS (INSERT INTO customermaster (customername, address, type, branchid) SELECT @p3::text, @p4::text, 'T', @p16::int " +
                "WHERE @p2::text = '' AND @p3::text <> '' RETURNING customerid) " +
                "INSERT INTO outwardmaster (outwardid, outwarddate, customerid, othercustomer, address, totalquantity, totalamount, discamount, vat, netamount, " +
                "narration, referenceid, pid, employeeid, deliverydate, deliverystatus, branchid, uid, luser) " +
                "VALUES (@p0::int, @p1, COALESCE(NULLIF(@p2, '')::int, (SELECT customerid FROM c)), @p3::text, @p4::text, NULLIF(@p5, '')::numeric, NULLIF(@p6, '')::numeric, " +
                "NULLIF(@p7, '')::numeric, NULLIF(@p8, '')::numeric, NULLIF(@p9, '')::numeric, @p10, COALESCE(NULLIF(@p11, '')::int, 0), " +
                "COALESCE(NULLIF(@p12, '')::int, 0), COALESCE(NULLIF(@p13, '')::int, 0), NULLIF(@p14, '')::date, @p15, @p16::int, @p17, @p18); ");
            int lineNo = 0;
            foreach (DataRow row in DtTempData.Rows)
            {
                int n = args.Count;
                sql.AppendFormat(
                    "INSERT INTO outwardtransaction (outwardid, lineno, productid, description, quantity, loose, rate, discountper, amount, " +
                    "openingquantity, openingloose, closingquantity, closingloose) VALUES (@p0::int, {0}, NULLIF(@p{1}, '')::int, @p{2}, " +
                    "NULLIF(@p{3}, '')::numeric, NULLIF(@p{4}, '')::numeric, NULLIF(@p{5}, '')::numeric, NULLIF(@p{6}, '')::numeric, NULLIF(@p{7}, '')::numeric, " +
                    "NULLIF(@p{8}, '')::numeric, NULLIF(@p{9}, '')::numeric, NULLIF(@p{10}, '')::numeric, NULLIF(@p{11}, '')::numeric); ",
                    ++lineNo, n, n + 1, n + 2, n + 3, n + 4, n + 5, n + 6, n + 7, n + 8, n + 9, n + 10);
                args.AddRange(new object[] { row["ProductID"].ToString(), row["Description"].ToString(), row["Quantity"].ToString(), row["Loose"].ToString(),
                    row["Rate"].ToString(), row["DiscountPer"].ToString(), row["Amount"].ToString(), row["OpeningQuantity"].ToString(),
                    row["OpeningLoose"].ToString(), row["ClosingQuantity"].ToString(), row["ClosingLoose"].ToString() });
            }
            sql.AppendFormat(MoveStock, "-1");
            db.Execute(sql.ToString(), args.ToArray());
            return 1;
        }

        // The page calls this right after saving a sale (Delete_FirstTranRecord), so it keeps the
        // saved lines: it deletes only the lines of that sale saved without a product (blank grid rows).
        public int DeleteTransactionRecordforEdit()
        {
            return db.Execute("DELETE FROM outwardtransaction WHERE outwardid::text = @p0 AND productid IS NULL", LblOutWardId);
        }

        // Gives the sale's stock back to its branch, then deletes it with its lines.
        public int DeleteMasterRecord()
        {
            return db.Execute(string.Format(MoveStock, "1") + "DELETE FROM outwardmaster WHERE outwardid = @p0::int", LblOutWardId);
        }

        public int UpdateChkUpdate()
        {
            return db.Execute("UPDATE outwardmaster SET deliverystatus = @p0, luser = @p2 WHERE outwardid::text = @p1", Chkdelvry, LblOutWardId, Luser);
        }

        // The bill of sale LblOutWardId (printed from PaymentReceived and the sales reports). The bill viewer
        // (ReportViewer.aspx) shows two tables, settled here for every page that fills them:
        // WeltaraDS1 = the bill's header, one row (the columns of GetReport);
        // WeltaraDS2 = the bill's lines (the columns of GetReport1).
        // PaymentReceived merges GetReport/GetReport1, RptSales GetNewSalesReportView (header) and
        // GetReportsViewTrans (lines) in that order; SalesReportViewer merges GetReport1 (lines) into
        // WeltaraDS1 and GetNewSalesReportView into WeltaraDS2, the other way round: the stand-in viewer
        // shows both tables whichever name they carry. DpdSalesPerson is an EmployeeID ("0" for none).
        public DataTable GetReport()
        {
            return db.GetTable(
                "SELECT m.outwardid AS \"OutWardId\", to_char(m.outwarddate, 'DD/MM/YYYY') AS \"OutWardDate\", c.customername AS \"CustomerName\", " +
                "COALESCE(NULLIF(m.address, ''), c.address) AS \"Address\", pm.pmode AS \"PaymentMode\", e.employeename AS \"SalesPerson\", " +
                "m.totalquantity AS \"TotalQuantity\", m.totalamount AS \"TotalAmount\", m.discamount AS \"DiscAmount\", m.vat AS \"Vat\", " +
                "m.netamount AS \"NetAmount\", m.narration AS \"Narration\" FROM outwardmaster m LEFT JOIN customermaster c ON c.customerid = m.customerid " +
                "LEFT JOIN paymentmodemaster pm ON pm.pid = m.pid LEFT JOIN employeemaster e ON e.employeeid = NULLIF(@p1, '')::int " +
                "WHERE m.outwardid::text = @p0", LblOutWardId, DpdSalesPerson ?? "");
        }

        public DataTable GetReport1()
        {
            return db.GetTable(
                "SELECT l.outwardid AS \"OutWardId\", p.productcode AS \"ProductCode\", p.productname AS \"ProductName\", l.description AS \"Description\", " +
                "l.quantity AS \"Quantity\", l.loose AS \"Loose\", l.rate AS \"Rate\", l.discountper AS \"DiscountPer\", l.amount AS \"Amount\" " +
                "FROM outwardtransaction l LEFT JOIN productmaster p ON p.productid = l.productid WHERE l.outwardid::text = @p0 ORDER BY l.lineno", LblOutWardId);
        }

        // [0] the sale's sales person (EmployeeID, 0 for none).
        public DataTable GetSalePersonChkPrint()
        {
            return db.GetTable("SELECT employeeid AS \"EmployeeID\" FROM outwardmaster WHERE outwardid::text = @p0", LblOutWardId);
        }

        // Sales reports (SalesReport, CopyofSalesReport): one row per sale of the branch, oldest first.
        public string TxtFromdate { get; set; }
        public string TxtToDate { get; set; }

        private const string SalesList =
            "SELECT m.outwardid AS \"OutWardId\", to_char(m.outwarddate, 'DD/MM/YYYY') AS \"OutWardDate\", " +
            "COALESCE(NULLIF(m.othercustomer, ''), c.customername) AS \"CustomerName\", pm.pmode AS \"PMode\", m.totalquantity AS \"TotalQuantity\", " +
            "m.totalamount AS \"TotalAmount\", m.discamount AS \"DiscAmount\", m.vat AS \"Vat\", m.netamount AS \"NetAmount\" " +
            "FROM outwardmaster m LEFT JOIN customermaster c ON c.customerid = m.customerid LEFT JOIN paymentmodemaster pm ON pm.pid = m.pid ";

        public DataTable GetSalesReport()
        {
            return db.GetTable(SalesList + "WHERE m.branchid = @p0::int ORDER BY m.outwarddate, m.outwardid", LblBranchId);
        }

        // Dates are day-first texts; an empty (or unset) one leaves that end of the range open.
        public DataTable GetNewSalesReport()
        {
            return db.GetTable(SalesList + "WHERE m.branchid = @p0::int AND m.outwarddate BETWEEN COALESCE(NULLIF(@p1, '')::date, '-infinity') " +
                "AND COALESCE(NULLIF(@p2, '')::date, 'infinity') ORDER BY m.outwarddate, m.outwardid", LblBranchId, TxtFromdate ?? "", TxtToDate ?? "");
        }

        // Outstanding per customer: its credit sales' net amounts, less what was received against them
        // (paymentreceived). With no branch set (OutstandingReport pages) all branches count, else only
        // the sales of that branch. Customers who owe nothing are left out.
        public DataTable GetOutstandingReport()
        {
            return db.GetTable(
                "SELECT c.customerid AS \"CustomerID\", c.customername AS \"CustomerName\", c.address AS \"Address\", SUM(m.netamount) AS \"SalesAmount\", " +
                "SUM(COALESCE(r.received, 0)) AS \"ReceivedAmount\", SUM(m.netamount - COALESCE(r.received, 0)) AS \"Outstanding\" " +
                "FROM outwardmaster m JOIN customermaster c ON c.customerid = m.customerid JOIN paymentmodemaster pm ON pm.pid = m.pid " +
                "LEFT JOIN (SELECT outwardid, SUM(amountreceived) AS received FROM paymentreceived GROUP BY outwardid) r ON r.outwardid = m.outwardid " +
                "WHERE pm.pmode = 'Credit' AND (@p0::text = '' OR m.branchid = @p0::int) " +
                "GROUP BY c.customerid, c.customername, c.address HAVING SUM(m.netamount - COALESCE(r.received, 0)) > 0 ORDER BY c.customername", LblBranchId ?? "");
        }

        // The bill of one sale for RptSales and SalesReportViewer, in the columns settled above:
        // GetNewSalesReportView = the header (as GetReport, with the sale's own sales person),
        // GetReportsViewTrans = the lines (as GetReport1).
        public DataTable GetNewSalesReportView()
        {
            return db.GetTable(
                "SELECT m.outwardid AS \"OutWardId\", to_char(m.outwarddate, 'DD/MM/YYYY') AS \"OutWardDate\", c.customername AS \"CustomerName\", " +
                "COALESCE(NULLIF(m.address, ''), c.address) AS \"Address\", pm.pmode AS \"PaymentMode\", e.employeename AS \"SalesPerson\", " +
                "m.totalquantity AS \"TotalQuantity\", m.totalamount AS \"TotalAmount\", m.discamount AS \"DiscAmount\", m.vat AS \"Vat\", " +
                "m.netamount AS \"NetAmount\", m.narration AS \"Narration\" FROM outwardmaster m LEFT JOIN customermaster c ON c.customerid = m.customerid " +
                "LEFT JOIN paymentmodemaster pm ON pm.pid = m.pid LEFT JOIN employeemaster e ON e.employeeid = m.employeeid " +
                "WHERE m.outwardid::text = @p0", LblOutWardId);
        }

        public DataTable GetReportsViewTrans()
        {
            return GetReport1();
        }
    }
}
