/*
 * Runs sample LINQ queries and edits against the Northwind database behind one data context and
 * shows the results in the form's grid. Each menu handler builds a query over the shared db field,
 * binds the result to dataGridView1 through ToBindingList, and reports any exception in a message
 * box. Insert, delete and update handlers change tracked objects and then call SubmitChanges,
 * which writes all pending changes in one call. They rebind the grid afterwards so the new state
 * shows. The dynamic-query handlers start from baseQuery's expression tree and add a Where clause
 * built from a filter string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Query;
using System.Data.DLinq;
using nwind;

namespace Linq_2
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// The one data context every handler uses. It tracks the objects it loads, adds and
        /// removes until SubmitChanges writes them. It is only assigned in the constructor, so if
        /// that assignment fails, db stays null for the life of the form.
        /// </summary>
        nwind.db db;
        //https://connect.microsoft.com/VisualStudio/feedbackdetail/view/625522/anonymous-types-thwart-ienumerable-inside-query-expressions
        public class EmployeeView
        {
            /// <summary>
            /// A named type rather than an anonymous one, so baseQuery can be typed as
            /// IQueryable&lt;EmployeeView&gt; and the filter parameter can be created with
            /// typeof(EmployeeView).
            /// </summary>
            public string LastName;
            public string FirstName;
            public string City;
            public string Country;
            public string Extension;
            public DateTime? HireDate;
        }

        /// <summary>
        /// Only a projection of Employees, never run on its own. RunDynamicEmployeesQuery reads its
        /// Expression and composes a filter on top, so this tree is the fixed starting point of
        /// every dynamic query.
        /// </summary>
        readonly IQueryable<EmployeeView> baseQuery;

        public Form1()
        {
            // Runs outside the try, so the menus and grid exist even when the database cannot be
            // opened.
            InitializeComponent();

            try
            {
                // The database file path is fixed, so the form opens only where that file exists
                // at this location.
                db = new db(@"c:\program files\LINQ Preview\data\northwnd.mdf");
                // Building the query does not run it; no database call happens until something
                // enumerates or composes it.
                baseQuery = db.Employees.Select(e => new EmployeeView
                {
                    LastName = e.LastName,
                    FirstName = e.FirstName,
                    City = e.City,
                    Country = e.Country,
                    Extension = e.Extension,
                    HireDate = e.HireDate
                });
                // Sends the SQL text the context generates to the console, which helps when
                // checking what each menu item sends.
                db.Log = Console.Out;
            }
            catch (Exception ex)
            {
                // After a failure here, handlers that use db throw inside their own try blocks and
                // report it through the same kind of message box.
                MessageBox.Show("Error " + ex.Message);
            }



            
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Fills the grid with all customers as soon as the form is shown.
            AllCustomers();
        }

        private void AllCustomers()
        {
            try
            {
                // ToBindingList runs the query now and hands the grid a list it can bind to. Other
                // handlers call this to refresh the grid after a change.
                dataGridView1.DataSource = db.Customers.ToBindingList();

            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex.Message);
            }
        }

        /// <summary>
        /// Shows InputBoxDialog with the prompt as both caption and text. Returns the typed text,
        /// or null when the user cancels, leaves the box empty, or an exception occurs. Callers
        /// treat null or empty as nothing to do.
        /// </summary>
        private string GetUserValue(string prompt)
        {
            try
            {
                InputBoxDialog dlg = new InputBoxDialog();
                dlg.FormCaption = prompt;
                dlg.FormPrompt = prompt;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // The message always mentions a CustomerID, whatever the prompt asked for.
                    if (string.IsNullOrEmpty(dlg.InputResponse))
                    {
                        MessageBox.Show("You need to enter an CustomerID");
                        return null;

                    }

                    return dlg.InputResponse ;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex.Message);
                return null;
            }

            // Reached when the dialog closes with any result other than OK.
            return null;

        }

        private void menuCustomer_Click(object sender, EventArgs e)
        {
            AllCustomers();
        }

        private void menuCustomerUSA_Click(object sender, EventArgs e)
        {
            try
            {
                // Filters on Country before ordering, so only USA rows are sorted by CompanyName.
                dataGridView1.DataSource = (from customer in db.Customers
                                            where customer.Country == "USA"
                                            orderby customer.CompanyName
                                            select customer).
                                 ToBindingList();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex.Message);
            }
        }

        private void menuCustomerIdNameUSA_Click(object sender, EventArgs e)
        {
            try
            {
                // Only CustomerID and CompanyName are projected, so the grid shows just those two
                // columns.
                dataGridView1.DataSource = (from customer in db.Customers
                                            where customer.Country == "USA"
                                            orderby customer.CompanyName
                                            select new {CustomerID = customer.CustomerID, CompanyName = customer.CompanyName}).ToBindingList();
                                            
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex.Message);
            }
        }

        private void menuCustomerA_Click(object sender, EventArgs e)
        {
            try
            {
                // Matches on CustomerID, not CompanyName. Lowercasing first means IDs starting
                // with "A" or "a" both match.
                dataGridView1.DataSource = (from customer in db.Customers
                                            where customer.CustomerID.ToLower().StartsWith("a")
                                            orderby customer.CompanyName
                                            select customer).
                                 ToBindingList();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex.Message);
            }
        }

        private void menuSelectOrdersTake50_Click(object sender, EventArgs e)
        {
            try
            {
                // Take comes after orderby, so these are the 50 earliest shipped orders whose
                // OrderDate is strictly later than the DateTime given here. Orders with a null
                // ShippedDate are excluded.
                dataGridView1.DataSource =
                    (from o in db.Orders
                     where o.OrderDate > new DateTime(1997, 12, 31) && (o.ShippedDate != null)
                     orderby o.OrderDate
                     select o).Take(50).ToBindingList();
                   
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex.Message);
            }

        }

        private void menuSelectAcrossTables_Click(object sender, EventArgs e)
        {
            try
            {
                // Joins customers to orders but selects only the order side, so the grid shows
                // Orders columns.
                dataGridView1.DataSource = (from c in db.Customers
                                            join o in db.Orders on c.CustomerID equals o.CustomerID
                                            where o.CustomerID == "ALFKI"
                                            select o).ToBindingList();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex.Message);
            }
        }

        private void menuSelectAllOrders_Click(object sender, EventArgs e)
        {
            try
            {
                // Binds every order without a filter or sort.
                dataGridView1.DataSource = db.Orders.ToBindingList();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex.Message);
            }
        }

        private void menuInsertNewCust_Click(object sender, EventArgs e)
        {
            try
            {
                Customers cust ;
                //  see if we allready added him
                string cusId = "DEMO1";
                // Count followed by Single runs two queries. Single is reached only when a row
                // exists, and it throws if more than one row has the ID.
                if ((from c in db.Customers where c.CustomerID == cusId select c).Count() > 0)
                {
                    //  delete allready existing guy
                    cust = (from c in db.Customers where c.CustomerID == cusId select c).Single();
                    // Submitting the removal before the add keeps the new customer from clashing
                    // with the old row's key.
                    db.Customers.Remove(cust);
                    db.SubmitChanges(); 
                }
                cust = new Customers
                {
                    CustomerID = cusId,
                    CompanyName ="Example Ltd",
                    ContactName = "jane doe",
                    ContactTitle = "student"
                };
                
                // The same table as db.Customers, reached through GetTable instead of the
                // property.
                var t = db.GetTable<Customers>();
                t.Add(cust);
                db.SubmitChanges();

                // Rebinds so the new DEMO1 row shows in the grid.
                AllCustomers();

            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex.Message);
            }
        }

        private void menuDeleteCust_Click(object sender, EventArgs e)
        {
            try
            {
                // Null or empty means the user cancelled or typed nothing, and the handler does
                // nothing further.
                string cusId = GetUserValue("Enter a CustomerID to delete");
                if (!string.IsNullOrEmpty(cusId))
                {
                    if ((from c in this.db.Customers where c.CustomerID == cusId select c).Count() > 0)
                    {
                        // ToList loads the orders before the loop, so removals are queued against
                        // an already-loaded list. The outer check skips the loop when the customer
                        // has no orders.
                        if ((from o in db.Orders where o.CustomerID == cusId select o).Count() > 0)
                        {
                            //  in order to remove customer we need to remove child order first ( can be loads)
                            foreach (Orders ord in (from o in db.Orders
                                                    where o.CustomerID == cusId
                                                    select o).ToList())
                            {
                                db.Orders.Remove(ord);
                            }
                        }

                        var cust = (from c in this.db.Customers where c.CustomerID == cusId select c).Single();
                        db.Customers.Remove(cust);
                        // One SubmitChanges writes the order removals and the customer removal
                        // together.
                        db.SubmitChanges();
                        AllCustomers();
                    }
                    else
                    {
                        // Shown only for an ID that is not there; cancelling the prompt shows
                        // nothing.
                        MessageBox.Show("Couldnt find a customer with that CustomerID");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex.Message);
            }
        }

        private void menuInsertNewCustAndOrder_Click(object sender, EventArgs e)
        {
            try
            {
                Customers cust;
                //  see if we allready added him
                string cusId = "DEMO2";
                // Same clean-up as the plain insert, his orders too, so the fixed ID can be reused on every click.
                if ((from c in this.db.Customers where c.CustomerID == cusId select c).Count() > 0)
                {
                    //  delete allready existing guy
                    cust = (from c in db.Customers where c.CustomerID == cusId select c).Single();
                    // Orders are queued for removal before the customer, just as the delete
                    // handler does it.
                    foreach (Orders order in (from o in db.Orders where o.CustomerID == cusId select o).ToList())
                    {
                        db.Orders.Remove(order);
                    }
                    db.Customers.Remove(cust);
                    db.SubmitChanges();
                }

                //  first add a customer
                cust = new Customers()
                {
                    CustomerID = cusId,
                    CompanyName = "Example Ltd",
                    ContactName = "jane doe",
                    ContactTitle = "student"
                };

                var t = db.GetTable<Customers>();
                t.Add(cust);
                //  now his order
                Orders ord = new Orders()
                {
                    CustomerID = cusId,
                    ShipCity = "Brighton",
                    ShipCountry = "England",
                    ShipName = "=====",
                    OrderDate = DateTime.Now

                };
                // Adding through the association links the order to the new customer. CustomerID
                // is also set above, and one SubmitChanges writes both rows.
                cust.Orders.Add(ord);
                db.SubmitChanges();

                // Reads cust.Orders from memory. Since cust is new, it holds only the order added
                // above. The projection keeps just the fields that were set.
                dataGridView1.DataSource = (from o in cust.Orders
                                            select new
                                            {
                                                OrderID = o.OrderID,
                                                CustomerID = o.CustomerID,
                                                ShipCity = o.ShipCity,
                                                ShipCountry = o.ShipCountry,
                                                ShipName = o.ShipName,
                                                OrderDate = o.OrderDate
                                            }).ToBindingList();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex.Message);
            }
        }

        private void menuUpdateCust_Click(object sender, EventArgs e)
        {
            try
            {
                string cusId = GetUserValue("Update which customer, please specify a CustomerID");
                // Cancelling or leaving the first prompt empty ends the handler with no message.
                if (!string.IsNullOrEmpty(cusId))
                {
                    if ((from c in this.db.Customers where c.CustomerID == cusId select c).Count() > 0)
                    {
                        // An empty answer here leaves the customer unchanged and shows no message.
                        string newVal = GetUserValue("Please enter the new ContactName for CustomerID [" + cusId + "]");
                        if (!string.IsNullOrEmpty(newVal))
                        {
                            var cust = (from c in this.db.Customers where c.CustomerID == cusId select c).Single();
                            cust.ContactName = newVal;
                            // Only ContactName changes. The grid is rebound so the new value shows.
                            this.db.SubmitChanges();
                            AllCustomers();
                        }
                    }
                    else
                    {
                        MessageBox.Show("Couldnt find a customer with that CustomerID");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex.Message);
            }
        }

        /// <summary>
        /// The grid always shows every employee, whatever the filter. The filtered result appears
        /// only in the message box. A non-empty filter is parsed into a lambda over EmployeeView
        /// and wrapped as a Where around baseQuery's expression. An empty filter leaves the query
        /// unfiltered.
        /// </summary>
        private void RunDynamicEmployeesQuery(string filter)
        {
            try
            {
                // action db
                dataGridView1.DataSource = db.Employees.ToBindingList();

                //  do the IQueryable bit
               
                System.Expressions.Expression expr = baseQuery.Expression;
                // The parameter the parsed filter refers to. Its name is null, so the filter text
                // names fields directly, such as city or country.
                System.Expressions.ParameterExpression p = System.Expressions.Expression.Parameter(typeof(EmployeeView), null);

                if (!string.IsNullOrEmpty (filter ))
                {
                    expr = System.Query.QueryExpression.Where(
                    expr,
                    System.Query.QueryExpression.Lambda(filter, p)
                    );
                }

                // CreateQuery turns the composed tree back into a query on the same context.
                // Nothing runs until it is enumerated.
                IQueryable<EmployeeView> query = db.CreateQuery<EmployeeView>(expr);

                

                string allEmp = "";
                // Enumerating runs the query. Each employee adds one line of text.
                foreach (EmployeeView emp in query)
                {
                    allEmp += "Name : " + emp.FirstName + ' ' + emp.LastName  + ", City : " + emp.City +  
                          ", Country : " + emp.Country + ", Extension : " + emp.Extension + ", HireDate : " + emp.HireDate.Value.ToShortDateString() + "\r\n";
                }

                // Count runs the query a second time, separately from the loop above. GetQueryText
                // gives the SQL that was generated, shown above the results.
                MessageBox.Show(db.GetQueryText(query).ToString() + "\r\n\r\nUser Defined Filter : " + filter + "\r\n\r\nYielded " + 
                    query.Count().ToString() + " employee results\r\n\r\n" + allEmp + "\r\n\r\nNOTE : May 2006 CTP (This one) DOES NOT seem to allow IQueryable results to be bound to DataGridView though\r\nperhaps, .NET 3.5 proper release or March 2007 CTP \"Orcas\" release will fix this. As such the forms DataGridView\r\nis currently set to display all Employees, and not the result of the filter. The results shown in this message box are\r\ncorrect, based on the filter. I just cant get the results into the DataGridView.\r\n\r\nSo if anyone knows how to do that, please let me know");

            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex.Message);
            }

        }

        private void menuDynIquerCity_Click(object sender, EventArgs e)
        {
            // The filter is text that is parsed at run time, so a misspelled field shows up only
            // as an exception in the message box.
            RunDynamicEmployeesQuery("city = 'Redmond'");
        }

        private void menuDynIquerCountry_Click(object sender, EventArgs e)
        {
            RunDynamicEmployeesQuery("country = 'UK'");
        }

        /// <summary>
        /// Filters with an ordinary local variable rather than parsed text. The query reads the
        /// variable's value, so changing that value changes which employees are returned.
        /// </summary>
        private void menuDynVars_Click(object sender, EventArgs e)
        {
            try
            {
                string filter = "USA";

                dataGridView1.DataSource = (from emp in db.Employees
                                                                    where emp.Country.Equals(filter)
                                                                    select emp).ToBindingList();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex.Message);
            }
        }
    }
}
