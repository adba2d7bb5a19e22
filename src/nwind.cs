/*
 * Maps the three tables the form queries onto classes and opens a context over them. db passes a
 * file path to DataContext, which takes only its file name as the database name. Each read of a
 * table property builds a new Table, but every Table shares the one context's identity map and
 * pending inserts and deletes, so an Add or Remove through any of them goes into the same
 * SubmitChanges. Orders added to a new customer's Orders set are inserted after the customer, in
 * the same transaction.
 */
using System;
using System.ComponentModel;
using System.Data.DLinq;

namespace nwind
{
    /// <summary>
    /// The Northwind database: the tables that the form queries and changes.
    /// </summary>
    public class db : DataContext
    {
        /// <summary>
        /// For example, @"c:\x\northwnd.mdf" selects the database "northwnd" on the configured
        /// server.
        /// </summary>
        public db(string fileName) : base(fileName) { }

        public Table<Customers> Customers => GetTable<Customers>();
        public Table<Orders> Orders => GetTable<Orders>();
        public Table<Employees> Employees => GetTable<Employees>();
    }

    [Table]
    public class Customers
    {
        /// <summary>
        /// Rows are keyed by this value in the identity map, so within one context two reads of one
        /// CustomerID give the same object.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string CustomerID { get; set; }
        [Column] public string CompanyName { get; set; }
        [Column] public string ContactName { get; set; }
        [Column] public string ContactTitle { get; set; }
        [Column] public string City { get; set; }
        [Column] public string Country { get; set; }

        /// <summary>The customer's orders; those added here are saved with a new customer.</summary>
        [Association(ThisKey = nameof(CustomerID), OtherKey = nameof(nwind.Orders.CustomerID))]
        [Browsable(false)]
        public EntitySet<Orders> Orders { get; } = new EntitySet<Orders>();
    }

    [Table]
    public class Orders
    {
        /// <summary>
        /// The database generates this key: SubmitChanges inserts with InsertWithIdentity and
        /// writes the returned value back here, converted to int.
        /// </summary>
        [Column(IsPrimaryKey = true, IsIdentity = true)] public int OrderID { get; set; }
        [Column] public string CustomerID { get; set; }
        [Column] public DateTime? OrderDate { get; set; }
        [Column] public DateTime? ShippedDate { get; set; }
        [Column] public string ShipName { get; set; }
        [Column] public string ShipCity { get; set; }
        [Column] public string ShipCountry { get; set; }
    }

    [Table]
    public class Employees
    {
        [Column(IsPrimaryKey = true)] public int EmployeeID { get; set; }
        [Column] public string LastName { get; set; }
        [Column] public string FirstName { get; set; }
        [Column] public string City { get; set; }
        [Column] public string Country { get; set; }
        [Column] public string Extension { get; set; }
        [Column] public DateTime? HireDate { get; set; }
    }
}
