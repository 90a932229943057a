/*
 * Keeps the product table: the list joined to group names, group choices for the drop-down, a
 * product's stored picture, a code-clash count, and insert, update or delete chosen by FAED.
 * Adding a product also gives it a stock row in each branch, so the stock screens find a row for
 * every product added here. Text fields arrive as strings and the SQL casts them, with empty
 * opening and cases stored as NULL.
 */
using System.Data;

namespace LorvaFenLib
{
    public class ProductMasterClass
    {
        private DBConnection db = new DBConnection();

        public string LblProductID { get; set; }
        public string FAED { get; set; }
        public string TxtProductCode { get; set; }
        public string TxtProductName { get; set; }
        public string DpdGroupName { get; set; }
        public string DpdUOM { get; set; }
        public string TxtOpening { get; set; }
        public string TxtPcsCtn { get; set; }
        public string TxtCase { get; set; }
        public string TxtPrice { get; set; }
        public byte[] aFUPartPicture { get; set; }

        // Column order is read by position by the page's search.
        public DataTable InitialDetails()
        {
            // The LEFT JOIN keeps products whose group id matches no group, and GroupName is then
            // null for them.
            return db.GetTable(@"SELECT g.groupname AS ""GroupName"", p.productid AS ""ProductID"", p.productcode AS ""ProductCode"",
                p.productname AS ""ProductName"", p.groupid AS ""Id"", p.uom AS ""UOM"", p.opening AS ""Opening"", p.pcsctn AS ""PcsCtn"",
                p.cases AS ""Cases"", p.price AS ""Price"", p.partpicture AS ""PartPicture""
                FROM productmaster p LEFT JOIN productgroupmaster g ON g.id = p.groupid ORDER BY p.productid");
        }

        public DataTable GetProductGroupName()
        {
            return db.GetTable(@"SELECT groupname AS ""GroupName"", id AS ""Id"" FROM productgroupmaster ORDER BY groupname");
        }

        public DataTable GetPartData()
        {
            // Returns only the picture bytes. The ::int cast means LblProductID must hold digits,
            // or the query fails.
            return db.GetTable(@"SELECT partpicture AS ""PartPicture"" FROM productmaster WHERE productid = @p0::int", LblProductID);
        }

        public int DuplicateRecord()
        {
            // Counts every product with this code in any case, including the product being edited.
            return System.Convert.ToInt32(db.Scalar("SELECT count(*) FROM productmaster WHERE lower(productcode) = lower(@p0)", TxtProductCode));
        }

        public int AddEditDeleteRecord()
        {
            if (FAED == "A")
            {
                // RETURNING productid makes Scalar hand back the new id, which the stock insert
                // needs. Opening and cases pass through NULLIF, so an empty box stores NULL, while
                // pcsctn and price are cast directly.
                object id = db.Scalar(@"INSERT INTO productmaster (productcode, productname, groupid, uom, opening, pcsctn, cases, price, partpicture)
                    VALUES (@p0, @p1, @p2::int, @p3, NULLIF(@p4, '')::numeric, @p5::int, NULLIF(@p6, '')::numeric, @p7::numeric, @p8)
                    RETURNING productid",
                    TxtProductCode, TxtProductName, DpdGroupName, DpdUOM, TxtOpening, TxtPcsCtn, TxtCase, TxtPrice, aFUPartPicture);
                // Every product has a stock row (0, 0) in every branch.
                if (id == null) return 0;
                // Adds one row per branchmaster row with only branchid and productid set. With no
                // branches, no stock rows are made and 1 is still returned.
                db.Execute("INSERT INTO stockmaster (branchid, productid) SELECT branchid, @p0 FROM branchmaster", id);
                return 1;
            }
            // Here the id is @p0, so each field value sits one place higher than in the insert.
            if (FAED == "E")
                return db.Execute(@"UPDATE productmaster SET productcode = @p1, productname = @p2, groupid = @p3::int, uom = @p4,
                    opening = NULLIF(@p5, '')::numeric, pcsctn = @p6::int, cases = NULLIF(@p7, '')::numeric, price = @p8::numeric, partpicture = @p9
                    WHERE productid = @p0::int",
                    LblProductID, TxtProductCode, TxtProductName, DpdGroupName, DpdUOM, TxtOpening, TxtPcsCtn, TxtCase, TxtPrice, aFUPartPicture);
            if (FAED == "D")
                return db.Execute("DELETE FROM productmaster WHERE productid = @p0::int", LblProductID);
            return 0;
        }
    }
}
