/*
 * Keeps monthly salary rows, one per employee per month, keyed by month text in the Mon-YYYY form.
 * A new month starts from GetEmpDetails and an existing month loads from GetRecordOnEdit. The page
 * then calls AddEditDeleteRecord for each employee row with FAED set. GetDupRecord tells whether a
 * month already has rows.
 */
using System.Data;

namespace LorvaFenLib
{
    public class SalaryDetailsClass
    {
        private DBConnection db = new DBConnection();

        public string LblSalId { get; set; }
        public string TxtMonthDate { get; set; }
        public string FAED { get; set; }
        public string LblEmployeeId { get; set; }
        public string LblSalary { get; set; }
        public string TxtPresentDays { get; set; }
        public string TxtTotSalary { get; set; }

        // One row per month that has salaries ("MMM-yyyy"), in calendar order.
        public DataTable InitialDetails()
        {
            // Sorting through to_date rather than by text keeps calendar order; as plain text,
            // "Feb" would sort before "Jan".
            return db.GetTable("SELECT month AS \"Month\" FROM salarydetails GROUP BY month ORDER BY to_date(month, 'Mon-YYYY')");
        }

        public DataTable GetDupRecord()
        {
            // Returns zero or one row, and a non-empty result means the month already exists.
            return db.GetTable("SELECT DISTINCT month AS \"Month\" FROM salarydetails WHERE month = @p0", TxtMonthDate);
        }

        // The salary grid's rows: every employee with the monthly salary; present days and total
        // are still empty.
        public DataTable GetEmpDetails()
        {
            return db.GetTable("SELECT employeeid AS \"EmployeeID\", employeename AS \"EmployeeName\", salary AS \"Salary\", "
                + "'' AS \"PresentDays\", '' AS \"TotSalary\" FROM employeemaster ORDER BY employeeid");
        }

        public DataTable GetRecordOnEdit()
        {
            // The inner JOIN drops salary rows whose employee is no longer in employeemaster.
            return db.GetTable("SELECT s.employeeid AS \"EmployeeID\", e.employeename AS \"EmployeeName\", s.salary AS \"Salary\", "
                + "s.presentdays AS \"PresentDays\", s.totsalary AS \"TotSalary\" FROM salarydetails s "
                + "JOIN employeemaster e ON e.employeeid = s.employeeid WHERE s.month = @p0 ORDER BY s.employeeid", TxtMonthDate);
        }

        // Called once per employee row on save; "D" removes the whole month.
        public int AddEditDeleteRecord()
        {
            // Present days and total are cast to int, so an empty box stores NULL and the text
            // must be a whole number.
            if (FAED == "A")
                return db.Execute("INSERT INTO salarydetails (month, employeeid, salary, presentdays, totsalary) "
                    + "VALUES (@p0, @p1, @p2, NULLIF(@p3, '')::int, NULLIF(@p4, '')::int)",
                    TxtMonthDate, LblEmployeeId, LblSalary, TxtPresentDays, TxtTotSalary);
            if (FAED == "E")
                return db.Execute("UPDATE salarydetails SET salary = @p2, presentdays = NULLIF(@p3, '')::int, totsalary = NULLIF(@p4, '')::int "
                    + "WHERE month = @p0 AND employeeid = @p1",
                    TxtMonthDate, LblEmployeeId, LblSalary, TxtPresentDays, TxtTotSalary);
            // The month alone decides which rows go, so one call clears every employee of that
            // month and LblEmployeeId is not used.
            if (FAED == "D")
                return db.Execute("DELETE FROM salarydetails WHERE month = @p0", TxtMonthDate);
            return 0;
        }
    }
}
