/*
 * Clicks each menu item through FormDriver and compares the grid and message boxes with what
 * direct SQL on the same database returns. Count and Rows run their queries through Scalar. Rows
 * wraps any one-column query so that its values come back as a single comma-joined string. Joined
 * formats a grid column the same way, so the two can be compared as strings. Where the form's
 * order is not part of the rule, both sides are sorted; otherwise the grid's own order must match
 * an ORDER BY. The insert and delete tests change the database, and they repeat clicks to check
 * that a second run adds no duplicate rows.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Linq_2;
using Xunit;

namespace Tests
{
    /// <summary>Each menu job, run from the program's start against the database stand-in.</summary>
    public class MenuTests
    {
        /// <summary>
        /// Menu captions exactly as the menu strip holds them; Click matches on exact text.
        /// </summary>
        const string Select = "SELECT Queries", Commands = "Commands", Dynamic = "Dynamic Queries";

        /// <summary>
        /// Converts through Int64 because PostgreSQL's count(*) returns bigint and Scalar returns
        /// it as an object.
        /// </summary>
        static long Count(string sql, params object[] values) => Convert.ToInt64(FormDriver.Scalar(sql, values));

        /// <summary>The values of a query's first column, joined by commas.</summary>
        static string Rows(string sql, params object[] values) =>
            (string)FormDriver.Scalar("SELECT string_agg(v::text, ',') FROM (" + sql + ") q(v)", values);

        /// <summary>
        /// Dates become yyyy-MM-dd to match to_char(…, 'YYYY-MM-DD'): an OrderDate of 1998-01-02
        /// 00:00 becomes "1998-01-02". Any other value uses ToString.
        /// </summary>
        static string Joined(FormDriver driver, string column) =>
            string.Join(",", driver.Column(column).Select(v => v is DateTime d ? d.ToString("yyyy-MM-dd") : v.ToString()));

        [Fact]
        public void StartAndSelectAllCustomersListAllCustomers()
        {
            using (var driver = new FormDriver())
            {
                Assert.Equal("DLINQ Playground", driver.Form.Text);
                // The grid already lists every customer when the form opens, before any click.
                Assert.Equal(Count("SELECT count(*) FROM \"Customers\""), driver.Grid.Rows.Count);
                driver.Click(Select, "SELECT All Orders");
                driver.Click(Select, "SELECT All Customers");
                Assert.Equal(Rows("SELECT \"CustomerID\" FROM \"Customers\" ORDER BY 1"), string.Join(",", driver.Column("CustomerID").OrderBy(v => v)));
                Assert.Empty(driver.Messages);
            }
        }

        [Fact]
        public void CustomerQueriesFilterAndOrder()
        {
            using (var driver = new FormDriver())
            {
                // Ordered by CompanyName, because both USA items must show the grid in that order.
                var usa = Rows("SELECT \"CustomerID\" FROM \"Customers\" WHERE \"Country\" = $1 ORDER BY \"CompanyName\"", "USA");
                driver.Click(Select, "SELECT All Customers in USA");
                Assert.Equal(usa, Joined(driver, "CustomerID"));
                Assert.Contains("GREAL", usa);

                // The caption is matched exactly as it stands, spelling included.
                driver.Click(Select, "SELECT All Customes Starting with Letter \"A\"");
                // lower(...) LIKE 'a%' makes the first-letter test case-insensitive.
                Assert.Equal(Rows("SELECT \"CustomerID\" FROM \"Customers\" WHERE lower(\"CustomerID\") LIKE $1 ORDER BY \"CompanyName\"", "a%"), Joined(driver, "CustomerID"));
                Assert.Contains("AROUT", Joined(driver, "CustomerID"));

                driver.Click(Select, "SELECT Customer ID / Name in USA");
                // The projection must leave exactly these two columns, in this order.
                Assert.Equal(new[] { "CustomerID", "CompanyName" }, driver.Grid.Columns.Cast<DataGridViewColumn>().Select(c => c.Name));
                Assert.Equal(usa, Joined(driver, "CustomerID"));
                Assert.Equal(Rows("SELECT \"CompanyName\" FROM \"Customers\" WHERE \"Country\" = $1 ORDER BY \"CompanyName\"", "USA"), Joined(driver, "CompanyName"));
                Assert.Empty(driver.Messages);
            }
        }

        [Fact]
        public void OrderQueries()
        {
            using (var driver = new FormDriver())
            {
                driver.Click(Select, "SELECT All Customer \"ALFKI\" Orders");
                Assert.Equal(Rows("SELECT \"OrderID\" FROM \"Orders\" WHERE \"CustomerID\" = $1 ORDER BY 1", "ALFKI"), string.Join(",", driver.Column("OrderID").OrderBy(v => v)));
                Assert.True(driver.Grid.Rows.Count >= 2);

                driver.Click(Select, "SELECT All Orders");
                Assert.Equal(Count("SELECT count(*) FROM \"Orders\""), driver.Grid.Rows.Count);

                // Only shipped orders dated after 1997-12-31, the first 50 by date: the grid holds
                // exactly 50 rows and no empty ShippedDate.
                driver.Click(Select, "SELECT Orders Since 1998 Take top 50");
                Assert.Equal(50, driver.Grid.Rows.Count);
                Assert.Equal(Rows("SELECT to_char(\"OrderDate\", 'YYYY-MM-DD') FROM \"Orders\" WHERE \"OrderDate\" > $1 AND \"ShippedDate\" IS NOT NULL ORDER BY \"OrderDate\" LIMIT 50", new DateTime(1997, 12, 31)), Joined(driver, "OrderDate"));
                Assert.DoesNotContain(null, driver.Column("ShippedDate"));
                Assert.Empty(driver.Messages);
            }
        }

        [Fact]
        public void InsertNewCustomerTwiceKeepsOne()
        {
            using (var driver = new FormDriver())
            {
                // The second click must not add another DEMO1 row: the database count stays 1, and
                // the grid shows the whole table with DEMO1 once.
                for (int click = 0; click < 2; click++)
                {
                    driver.Click(Commands, "INSERT New Customer");
                    Assert.Equal(1, Count("SELECT count(*) FROM \"Customers\" WHERE \"CustomerID\" = $1 AND \"ContactName\" = $2", "DEMO1", "jane doe"));
                    Assert.Single(driver.Column("CustomerID"), "DEMO1");
                    Assert.Equal(Count("SELECT count(*) FROM \"Customers\""), driver.Grid.Rows.Count);
                }
                Assert.Empty(driver.Messages);
            }
        }

        [Fact]
        public void InsertNewCustomerAndOrderShowsGeneratedOrderID()
        {
            using (var driver = new FormDriver())
            {
                for (int click = 0; click < 2; click++)
                {
                    // Text holds the doubled ampersand, which a menu shows as a single "&".
                    driver.Click(Commands, "INSERT New Customer && Order");
                    Assert.Equal(1, Count("SELECT count(*) FROM \"Customers\" WHERE \"CustomerID\" = $1", "DEMO2"));
                    // The grid must show one row whose OrderID is the key read back after the
                    // insert. The database must hold that order for DEMO2 with ShipCity Brighton,
                    // and still only one DEMO2 order after the second click.
                    var orderID = (int)Assert.Single(driver.Column("OrderID"));
                    Assert.Equal(1, Count("SELECT count(*) FROM \"Orders\" WHERE \"OrderID\" = $1 AND \"CustomerID\" = $2 AND \"ShipCity\" = $3", orderID, "DEMO2", "Brighton"));
                    Assert.Equal(1, Count("SELECT count(*) FROM \"Orders\" WHERE \"CustomerID\" = $1", "DEMO2"));
                }
                Assert.Empty(driver.Messages);
            }
        }

        [Fact]
        public void DeleteCustomerRemovesItsOrdersAndReportsBadEntries()
        {
            using (var driver = new FormDriver())
            {
                driver.Click(Commands, "INSERT New Customer && Order");
                // One answer, for the single ID prompt. The customer and its orders must then be
                // gone from both the database and the grid.
                driver.Click(Commands, "DELETE Existing Customer", "DEMO2");
                Assert.Equal(0, Count("SELECT count(*) FROM \"Customers\" WHERE \"CustomerID\" = $1", "DEMO2"));
                Assert.Equal(0, Count("SELECT count(*) FROM \"Orders\" WHERE \"CustomerID\" = $1", "DEMO2"));
                Assert.DoesNotContain("DEMO2", driver.Column("CustomerID"));
                Assert.Equal(Count("SELECT count(*) FROM \"Customers\""), driver.Grid.Rows.Count);
                Assert.Empty(driver.Messages);

                var customers = Count("SELECT count(*) FROM \"Customers\"");
                // Three bad entries: an unknown ID, empty text and a cancel. Only the first two
                // give messages, and the customer count stays the same.
                driver.Click(Commands, "DELETE Existing Customer", "NOONE");
                driver.Click(Commands, "DELETE Existing Customer", "");
                driver.Click(Commands, "DELETE Existing Customer", (string)null);
                Assert.Equal(new[] { "Couldnt find a customer with that CustomerID", "You need to enter an CustomerID" }, driver.Messages);
                Assert.Equal(customers, Count("SELECT count(*) FROM \"Customers\""));
            }
        }

        [Fact]
        public void UpdateCustomerShowsNewContactNameAndReportsBadEntries()
        {
            using (var driver = new FormDriver())
            {
                // The random suffix makes the new name differ from any earlier run's, so the
                // update is always a real change.
                var name = "Maria " + Guid.NewGuid().ToString("N").Substring(0, 8);
                // Orders are shown first. The ContactName cell check below therefore also requires
                // the update to put customer rows back in the grid.
                driver.Click(Select, "SELECT All Orders");
                driver.Click(Commands, "UPDATE Existing Customer", "ALFKI", name);
                Assert.Equal(name, FormDriver.Scalar("SELECT \"ContactName\" FROM \"Customers\" WHERE \"CustomerID\" = $1", "ALFKI"));
                var row = driver.Column("CustomerID").IndexOf("ALFKI");
                Assert.Equal(name, driver.Grid.Rows[row].Cells["ContactName"].Value);
                Assert.Empty(driver.Messages);

                // An unknown ID needs only one answer. With "ALFKI" and an empty name, the second
                // prompt is answered with nothing; that gives the second message, and the stored
                // name stays unchanged.
                driver.Click(Commands, "UPDATE Existing Customer", "NOONE");
                driver.Click(Commands, "UPDATE Existing Customer", "ALFKI", "");
                Assert.Equal(new[] { "Couldnt find a customer with that CustomerID", "You need to enter an CustomerID" }, driver.Messages);
                Assert.Equal(name, FormDriver.Scalar("SELECT \"ContactName\" FROM \"Customers\" WHERE \"CustomerID\" = $1", "ALFKI"));
            }
        }

        [Fact]
        public void SimpleVariableRestrictsEmployees()
        {
            using (var driver = new FormDriver())
            {
                // Only USA employees, compared as sorted last names.
                driver.Click(Dynamic, "Using simple variables to restrict results");
                Assert.Equal(Rows("SELECT \"LastName\" FROM \"Employees\" WHERE \"Country\" = $1 ORDER BY 1", "USA"), string.Join(",", driver.Column("LastName").OrderBy(v => v)));
                Assert.Empty(driver.Messages);
            }
        }

        [Theory]
        [InlineData("City=\"Redmond\"", "City", "Redmond")]
        [InlineData("Country=\"UK\"", "Country", "UK")]
        public void IQueryableFilterShowsSqlCountAndEmployees(string item, string column, string value)
        {
            using (var driver = new FormDriver())
            {
                // The grid still lists all employees. The single message must hold the SQL with
                // the quoted filter, the matching count and a "Name : First Last," entry for each
                // match.
                driver.Click(Dynamic, "Using IQueryable>" + item);
                Assert.Equal(Count("SELECT count(*) FROM \"Employees\""), driver.Grid.Rows.Count);
                var message = Assert.Single(driver.Messages);
                Assert.Contains("\"" + column + "\" = '" + value + "'", message);
                Assert.Contains("Yielded " + Count("SELECT count(*) FROM \"Employees\" WHERE \"" + column + "\" = $1", value) + " employee results", message);
                var names = Rows("SELECT \"FirstName\" || ' ' || \"LastName\" FROM \"Employees\" WHERE \"" + column + "\" = $1", value).Split(',');
                Assert.All(names, n => Assert.Contains("Name : " + n + ",", message));
                // Splitting on "Name : " gives one piece more than the number of occurrences, so
                // this rules out extra names.
                Assert.Equal(names.Length, message.Split(new[] { "Name : " }, StringSplitOptions.None).Length - 1);
            }
        }

        [Fact]
        public void IQueryableWithoutFilterYieldsAllAndUnreadableFilterReportsError()
        {
            using (var driver = new FormDriver())
            {
                // Calls the private method by reflection to pass filters that no menu item offers:
                // an empty filter must report every employee, and the unreadable "city = " must
                // give a message starting with "Error ".
                var run = typeof(Form1).GetMethod("RunDynamicEmployeesQuery", BindingFlags.NonPublic | BindingFlags.Instance);
                run.Invoke(driver.Form, new object[] { "" });
                run.Invoke(driver.Form, new object[] { "city = " });
                Assert.Equal(2, driver.Messages.Count);
                Assert.Contains("Yielded " + Count("SELECT count(*) FROM \"Employees\"") + " employee results", driver.Messages[0]);
                Assert.StartsWith("Error ", driver.Messages[1]);
            }
        }
    }
}
