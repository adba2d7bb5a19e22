/*
 * Tests two DataContext rules directly on the nwind context, without the form: one object per row
 * for each context, and updates sent only for entities whose columns changed.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>The rules of the program's DataContext that the Commands menu rests on.</summary>
    public class DataContextTests
    {
        /// <summary>
        /// The file name without extension, "northwnd", becomes the database name, the same
        /// database FormDriver.Scalar queries.
        /// </summary>
        static nwind.db Open() => new nwind.db(@"c:\program files\LINQ Preview\data\northwnd.mdf");

        [Fact]
        public void EachRowIsOneObjectForTheLifeOfTheContext()
        {
            var db = Open();
            var alfki = db.Customers.Single(c => c.CustomerID == "ALFKI");
            Assert.Same(alfki, db.Customers.ToList().Single(c => c.CustomerID == "ALFKI"));
            Assert.Same(alfki, (from c in db.Customers join o in db.Orders on c.CustomerID equals o.CustomerID select c).First(c => c.CustomerID == "ALFKI"));
            // A second context keeps its own identity map, so the same row gives a different
            // object there.
            Assert.NotSame(alfki, Open().Customers.Single(c => c.CustomerID == "ALFKI"));
        }

        [Fact]
        public void SubmitChangesUpdatesOnlyChangedEntities()
        {
            var db = Open();
            var log = new StringWriter();
            db.Log = log;
            var customers = db.Customers.ToList();
            db.SubmitChanges();
            Assert.DoesNotContain("UPDATE", log.ToString());

            // Flipping between two titles makes the new value always differ from the stored one;
            // the second SubmitChanges then finds the saved values equal and logs no further
            // UPDATE.
            var title = customers[1].ContactTitle == "Owner" ? "Manager" : "Owner";
            customers[1].ContactTitle = title;
            db.SubmitChanges();
            db.SubmitChanges();
            Assert.Single(Regex.Matches(log.ToString(), "UPDATE"));
            Assert.Equal(title, FormDriver.Scalar("SELECT \"ContactTitle\" FROM \"Customers\" WHERE \"CustomerID\" = $1", customers[1].CustomerID));
        }
    }
}
