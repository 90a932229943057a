-- LorvaFen schema: one table per entity, with the plainest seed needed to log in.
-- Loaded into a new database by start.sh and test.sh. Names are unquoted (lower case);
-- the data layer aliases the columns to the names the pages read.

-- == issue 2: branches, employees, users, login times ==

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


-- == issue 4: account groups, professions, product groups, companies ==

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


-- == issue 5: customers, references, suppliers, products, stock ==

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


-- == issue 6: salaries, miscellaneous expenses ==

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


-- == issue 7: purchases ==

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
    rate numeric NOT NULL,
    amount numeric,
    openingquantity numeric,
    openingloose numeric,
    closingquantity numeric,
    closingloose numeric,
    PRIMARY KEY (inwardsid, productid)
);


-- == issue 8: internal transfers ==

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


-- == issue 9: sales ==


-- == issue 10: sales reports ==


-- == issue 11: sales returns ==


-- == issue 12: quotations ==


-- == issue 13: payments received ==


-- == issue 14: payments to suppliers ==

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


-- == end of schema ==
