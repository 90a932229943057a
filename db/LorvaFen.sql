-- LorvaFen schema: one table per entity, with the plainest seed needed to log in.
-- Loaded into a new database by start.sh and test.sh. Names are unquoted (lower case);
-- the data layer aliases the columns to the names the pages read.

-- == branches, employees, users, login times ==

CREATE TABLE branchmaster (
    branchid serial PRIMARY KEY,
    branchname varchar(100) NOT NULL,
    address varchar(300),
    mainbranch char(1) NOT NULL DEFAULT 'N'
);

CREATE TABLE employeemaster (
    employeeid serial PRIMARY KEY,
    employeename varchar(100) NOT NULL,
    salary numeric(12,2) NOT NULL DEFAULT 0,
    branchid int REFERENCES branchmaster
);

CREATE TABLE usermaster (
    uid serial PRIMARY KEY,
    userid varchar(50) NOT NULL,
    password varchar(50) NOT NULL,
    employeeid int REFERENCES employeemaster,
    authority varchar(20) NOT NULL,
    luser varchar(50)
);

CREATE TABLE logindetails (
    luser varchar(50) PRIMARY KEY,
    logindt varchar(30) NOT NULL
);

-- Seed: branch 1 is the main branch; the bills print an address for branches 1 and 2.
INSERT INTO branchmaster (branchname, address, mainbranch) VALUES
    ('Main Branch', 'Main Branch, Market Road', 'Y'),
    ('Second Branch', 'Second Branch, Station Road', 'N');
INSERT INTO employeemaster (employeename, salary, branchid) VALUES ('Administrator', 15000, 1);
INSERT INTO usermaster (userid, password, employeeid, authority, luser) VALUES ('admin', 'admin', 1, 'Admin', 'admin');


-- == account groups, professions, product groups, companies ==

-- The keys (group code, profession, company name, user id) are unique case-insensitively:
-- the data layer's DuplicateRecord checks lower(key), leaving the edited record itself out.
CREATE TABLE accountgroupmaster (
    accgrpid serial PRIMARY KEY,
    groupcode varchar(50) NOT NULL,
    groupname varchar(100),
    groupdetails varchar(300)
);

CREATE TABLE professionmaster (
    professionid serial PRIMARY KEY,
    profession varchar(100) NOT NULL
);

CREATE TABLE productgroupmaster (
    id serial PRIMARY KEY,
    groupcode varchar(50) NOT NULL,
    groupname varchar(100),
    groupdetails varchar(300)
);

-- One row is expected (CompanyMaster refuses a second add).
CREATE TABLE companymaster (
    companyid serial PRIMARY KEY,
    companyname varchar(150) NOT NULL,
    address varchar(300),
    city varchar(100),
    pincode varchar(20),
    telephoneno varchar(50),
    mobile varchar(50),
    fax varchar(50),
    email varchar(100),
    tin varchar(50),
    lbt varchar(50),
    vat varchar(50)
);


-- == customers, references, suppliers, products, stock ==

-- References (who referred a customer or a sale). No page adds them: two are seeded.
-- Customers store referenceid 0 and accgrpid 0 for "Select" (none), so neither is a foreign key;
-- the data layer joins them with outer joins.
CREATE TABLE referencemaster (
    referenceid serial PRIMARY KEY,
    referencename varchar(100) NOT NULL
);
INSERT INTO referencemaster (referencename) VALUES ('Direct'), ('Agent');

-- Customers: type 'P' permanent, 'T' temporary (walk-in). Empty texts of the numeric and date
-- fields are stored as NULL; ondate is shown as dd/MM/yyyy.
CREATE TABLE customermaster (
    customerid serial PRIMARY KEY,
    customername varchar(100) NOT NULL,
    accgrpid int NOT NULL DEFAULT 0,
    address varchar(300),
    city varchar(100),
    pincode varchar(20),
    telephoneno varchar(30),
    mobile varchar(30),
    email varchar(100),
    discount numeric(12,2),
    creditperiod int,
    opening numeric(14,2),
    closing numeric(14,2),
    ondate date,
    type char(1) NOT NULL DEFAULT 'P',
    referenceid int NOT NULL DEFAULT 0,
    branchid int
);

-- Suppliers: the same fields as customers, without type, reference and branch.
CREATE TABLE suppliermaster (
    supplierid serial PRIMARY KEY,
    suppliername varchar(100) NOT NULL,
    accgrpid int NOT NULL DEFAULT 0,
    address varchar(300),
    city varchar(100),
    pincode varchar(20),
    telephoneno varchar(30),
    mobile varchar(30),
    email varchar(100),
    discount numeric(12,2),
    creditperiod int,
    opening numeric(14,2),
    closing numeric(14,2),
    ondate date
);

-- Products: productcode is the lookup key (unique by the page's duplicate check). productname is
-- the "description" of the UI (read as ProductName, and as ProductDescription by the internal
-- sales page). groupid is the product group's Id (0 = none). pcsctn = pieces per unit (per case
-- or carton), the divisor of the loose pieces; price is the sale rate. partpicture holds the
-- uploaded picture's bytes (NULL = none).
CREATE TABLE productmaster (
    productid serial PRIMARY KEY,
    productcode varchar(50) NOT NULL,
    productname varchar(200) NOT NULL,
    groupid int NOT NULL DEFAULT 0,
    uom varchar(20),
    opening numeric(12,2),
    pcsctn int NOT NULL DEFAULT 1,
    cases numeric(12,2),
    price numeric(12,2) NOT NULL DEFAULT 0,
    partpicture bytea
);

-- Stock per branch and product: whole units (quantity) and loose pieces (loose < pcsctn).
-- Adding a product adds its row (0, 0) for every branch, so purchases, transfers and sales
-- UPDATE these rows; the stock page sets them.
CREATE TABLE stockmaster (
    branchid int NOT NULL REFERENCES branchmaster,
    productid int NOT NULL REFERENCES productmaster ON DELETE CASCADE,
    quantity int NOT NULL DEFAULT 0,
    loose int NOT NULL DEFAULT 0,
    PRIMARY KEY (branchid, productid)
);


-- == salaries, miscellaneous expenses ==

-- One row per employee and month; month is the page's "MMM-yyyy" text (e.g. 'Mar-2025').
CREATE TABLE salarydetails (
    salid serial PRIMARY KEY,
    month varchar(8) NOT NULL,
    employeeid int NOT NULL REFERENCES employeemaster,
    salary numeric(12,2),
    presentdays int,
    totsalary int,
    UNIQUE (month, employeeid)
);

-- branchname is the bank's branch; branchid the company branch that spent it.
CREATE TABLE miscexpenses (
    expanceid serial PRIMARY KEY,
    expdate date NOT NULL,
    description varchar(300) NOT NULL,
    amount numeric(12,2) NOT NULL,
    paymentmode varchar(20),
    bankname varchar(100),
    branchname varchar(100),
    chequeno varchar(30),
    chequedate date,
    chequeamount numeric(12,2),
    branchid int REFERENCES branchmaster
);


-- == purchases ==

-- Purchases: a header per purchase (id "P1", "P2", … from IdIncrement) and its product lines.
-- Saving one adds the line quantities to stockmaster of its branch; editing and deleting take them off.
CREATE TABLE inwardsmaster (
    inwardsid varchar(20) PRIMARY KEY,
    inwardsdate date NOT NULL,
    supplierid int NOT NULL REFERENCES suppliermaster,
    uid int REFERENCES usermaster,
    totalquantity numeric,
    totalamount numeric,
    narration varchar(300),
    branchid int NOT NULL REFERENCES branchmaster,
    luser varchar(50)
);

CREATE TABLE inwardstransaction (
    inwardsid varchar(20) NOT NULL REFERENCES inwardsmaster ON DELETE CASCADE,
    lineno int NOT NULL,
    productid int NOT NULL REFERENCES productmaster,
    quantity numeric NOT NULL,
    rate numeric,              -- the page asks for no rate: a line may go without one
    amount numeric,
    openingquantity numeric,
    openingloose numeric,
    closingquantity numeric,
    closingloose numeric,
    PRIMARY KEY (inwardsid, productid)
);


-- == internal transfers ==

-- Internal inward (InternalInwardTransaction): a transfer of stock from one branch to another.
-- Ids are numbers from IdIncrement. branchid is the branch that saved it (its list), uid/luser the
-- user. Each line keeps the stock snapshots the page computed; saving takes the line quantities off
-- the From branch's stockmaster row and adds them to the To branch's; editing and deleting undo it.
CREATE TABLE internalinwardmaster (
    intinwid int PRIMARY KEY,
    intinwdate date NOT NULL,
    frombranchid int NOT NULL REFERENCES branchmaster,
    tobranchid int NOT NULL REFERENCES branchmaster,
    branchid int NOT NULL REFERENCES branchmaster,
    uid int REFERENCES usermaster,
    luser varchar(50)
);

CREATE TABLE internalinwardtransaction (
    intinwid int NOT NULL REFERENCES internalinwardmaster ON DELETE CASCADE,
    lineno int NOT NULL,
    productid int NOT NULL REFERENCES productmaster,
    balstock numeric,
    quantity numeric NOT NULL,
    openingqtyfrm numeric,
    openingloosefrm numeric,
    closingqtyfrm numeric,
    closingloosefrm numeric,
    openingqtyto numeric,
    openinglooseto numeric,
    closingqtyto numeric,
    closinglooseto numeric,
    PRIMARY KEY (intinwid, lineno)
);

-- Internal inwards (InternalInwardsTransaction): stock given out to branches, the branch chosen
-- per line. Lines keep the product code and name as the page sends them. It moves no stock: the
-- balance shown is the stock at hand (all branches) less what these lines have given out.
CREATE TABLE internalinwardsmaster (
    intinwid int PRIMARY KEY,
    intinwdate date NOT NULL,
    branchid int NOT NULL REFERENCES branchmaster,
    uid int REFERENCES usermaster
);

CREATE TABLE internalinwardstransaction (
    intinwid int NOT NULL REFERENCES internalinwardsmaster ON DELETE CASCADE,
    lineno int NOT NULL,
    productcode varchar(50),
    productname varchar(200),
    branchid int,
    balstock numeric,
    quantity numeric,
    PRIMARY KEY (intinwid, lineno)
);

-- Internal sales (InternalSalesTransaction): a challan to another branch. Its lines are stored
-- as they are added, before the header exists (lines without a header are removed on the page's
-- next first load). branchid is the branch sent to, ownbranchid the sender; taxtype and
-- paymentmode hold the list texts ("Amount"/"Percentage", "Cash"/"Cheque").
CREATE TABLE internalsalesmaster (
    inwardsid int PRIMARY KEY,
    branchid int NOT NULL REFERENCES branchmaster,
    ownbranchid int NOT NULL REFERENCES branchmaster,
    inwardsdate date NOT NULL,
    totalamt numeric,
    transport numeric,
    tax numeric,
    taxtype varchar(20),
    netamount numeric,
    paymentmode varchar(20),
    bankname varchar(100),
    bankbranchname varchar(100),
    chequeno varchar(30),
    chequedate date
);

CREATE TABLE internalsalestransaction (
    itid serial PRIMARY KEY,
    inwardsid int NOT NULL,
    productid int NOT NULL REFERENCES productmaster,
    productcode varchar(50),
    quantity numeric NOT NULL,
    rate numeric NOT NULL,
    discount numeric,
    amount numeric,
    UNIQUE (inwardsid, productid)
);


-- == sales ==

-- Payment modes of a sale: the page compares the texts with "Cash" and "Credit".
CREATE TABLE paymentmodemaster (
    pid serial PRIMARY KEY,
    pmode varchar(20) NOT NULL
);
INSERT INTO paymentmodemaster (pmode) VALUES ('Cash'), ('Credit');

-- Tax (VAT) rates: the sales page offers the latest one (highest vatid).
CREATE TABLE vatmaster (
    vatid serial PRIMARY KEY,
    vat numeric NOT NULL
);
INSERT INTO vatmaster (vat) VALUES (5);

-- Sales (outwards): a header per sale (id 1, 2, … from IdIncrement) and its product lines.
-- A credit sale names a customer of the master (type 'P'). A cash sale's generated name
-- (Cash + branch 2 digits + ddMMyyyy + _ + 2-digit number) is saved as a customer of type 'T'
-- of the branch (the cash customers), and the header refers to it; othercustomer keeps the name
-- as typed. referenceid, pid and employeeid store 0 for "Select". deliverystatus holds the
-- page's item values ('Pending', 'Delivered'). Saving a sale lowers the branch's stockmaster rows
-- by its lines (quantity and loose pieces, by the product's pcsctn); deleting it gives them back.
CREATE TABLE outwardmaster (
    outwardid int PRIMARY KEY,
    outwarddate date NOT NULL,
    customerid int REFERENCES customermaster,
    othercustomer varchar(100),
    address varchar(300),
    totalquantity numeric,
    totalamount numeric,
    discamount numeric,
    vat numeric,
    netamount numeric,
    narration varchar(300),
    referenceid int NOT NULL DEFAULT 0,
    pid int NOT NULL DEFAULT 0,
    employeeid int NOT NULL DEFAULT 0,
    deliverydate date,
    deliverystatus varchar(20) NOT NULL DEFAULT 'Pending',
    branchid int NOT NULL REFERENCES branchmaster,
    uid int REFERENCES usermaster,
    luser varchar(50)
);

CREATE TABLE outwardtransaction (
    outwardid int NOT NULL REFERENCES outwardmaster ON DELETE CASCADE,
    lineno int NOT NULL,
    productid int REFERENCES productmaster,
    description varchar(200),
    quantity numeric,
    loose numeric,
    rate numeric,
    discountper numeric,
    amount numeric,
    openingquantity numeric,
    openingloose numeric,
    closingquantity numeric,
    closingloose numeric,
    PRIMARY KEY (outwardid, lineno)
);


-- == sales returns ==

-- Sales returns: a header per return (outwardreturnid generated on insert; an edit saves the return
-- again under its id) and its product lines. outwardid is the sale's outward id as typed (the page
-- proposes the highest returned outward id + 1, so it is no foreign key). A credit return names a
-- customer (customerid; othercustomer '0'); a cash return keeps its generated cash id (Cash + branch
-- 2 digits + ddMMyyyy + _ + 2-digit number, numbered per branch and day among the returns) in
-- othercustomer, with no customerid. referenceid, pid and employeeid store 0 for "Select".
-- Returns do not move stock (no page asks for it).
CREATE TABLE outwardreturnmaster (
    outwardreturnid serial PRIMARY KEY,
    outwardid int NOT NULL,
    branchid int NOT NULL REFERENCES branchmaster,
    outwarddate date,
    returndate date,
    customerid int REFERENCES customermaster,
    othercustomer varchar(100),
    address varchar(300),
    referenceid int NOT NULL DEFAULT 0,
    pid int NOT NULL DEFAULT 0,
    employeeid int NOT NULL DEFAULT 0,
    totalquantity numeric,
    totalamount numeric,
    discamount numeric,
    netamount numeric,
    amtrcvd numeric,
    balanceamt numeric,
    totalamtreceived numeric,
    narration varchar(300),
    luser varchar(50)
);

CREATE TABLE outwardreturntransaction (
    outwardreturnid int NOT NULL REFERENCES outwardreturnmaster ON DELETE CASCADE,
    lineno int NOT NULL,
    outwardid int,
    productid int REFERENCES productmaster,
    description varchar(200),
    quantity numeric,
    loose numeric,
    rate numeric,
    discountper numeric,
    amount numeric,
    PRIMARY KEY (outwardreturnid, lineno)
);


-- == quotations ==

-- Quotations: a header per quotation and its product lines. A quotation changes no stock.
-- quotationid is given by the page before the insert (IdIncrement = highest + 1). The customer is
-- kept as the page sends it: custid = the customer's name for a customer of the master, or
-- othercust = the cash-customer id ("Cash{BB}{ddMMyyyy}_{NN}") with othercust '0' otherwise.
-- refid / salesperson are a referenceid / employeeid, 0 for "Select". Empty numeric texts are NULL.
-- Lines are saved after their header and have no foreign key: DeleteUnmatchIDRecords removes
-- headers left without lines and lines without a header.
CREATE TABLE quotationmaster (
    quotationid int PRIMARY KEY,
    branchid int,
    qdate date,
    inwarddate date,
    duedate date,
    billno varchar(50),
    custid varchar(100),
    othercust varchar(50),
    address varchar(300),
    refid int,
    salesperson int,
    totquantity numeric,
    totamt numeric,
    disc numeric,
    discamount numeric,
    netamount numeric,
    amtreceived numeric,
    balanceamt numeric,
    totalamountreceive numeric,
    narration varchar(300)
);

CREATE TABLE quotationtransaction (
    qtid serial PRIMARY KEY,
    quotationid int NOT NULL,
    productcode varchar(50),
    productname varchar(200),
    description varchar(200),
    quantity numeric,
    loose numeric,
    rate numeric,
    discountper numeric,
    amount numeric
);


-- == payments received ==

-- Receipts from customers: one row per instalment received against a sale (outwardid). amount is
-- the sale's total as the page shows it; totalamtreceived and balanceamount are the running totals
-- after this instalment, so the latest row of a sale holds what is still owed. The customer is the
-- sale's (the page's own customer list is never filled from a sale); branchid is the branch that
-- took the receipt. Deleting a sale deletes its receipts.
CREATE TABLE paymentreceived (
    paymentreceivedid serial PRIMARY KEY,
    outwardid int NOT NULL REFERENCES outwardmaster ON DELETE CASCADE,
    receiptdate date,
    amount numeric,
    amountreceived numeric,
    balanceamount numeric,
    totalamtreceived numeric,
    paymentmode varchar(20),
    bankname varchar(100),
    branchname varchar(100),
    chequeno varchar(30),
    chequedate date,
    chequeamount numeric,
    branchid int REFERENCES branchmaster,
    luser varchar(50)
);


-- == payments to suppliers ==

-- Payments to suppliers: one row per instalment given against a purchase (inwardsid, no foreign
-- key: editing a purchase deletes and re-adds its header). amount is the purchase's total as the
-- page shows it; totalamountreceived and balanceamount are the running totals after this
-- instalment, so the latest row of a purchase holds what is still owed. supplierid is the
-- page's choice (0 = "Select"). Reports take supplier and branch from the purchase.
CREATE TABLE payments (
    paymentid serial PRIMARY KEY,
    inwardsid varchar(20) NOT NULL,
    supplierid int NOT NULL DEFAULT 0,
    paymentdate date,
    amount numeric,
    amountgiven numeric,
    balanceamount numeric,
    totalamountreceived numeric,
    paymentmode varchar(20),
    bankname varchar(100),
    branchname varchar(100),
    chequeno varchar(30),
    chequedate date,
    chequeamount numeric,
    luser varchar(50)
);
