using System;
using System.Data;
using System.Linq;
using Employees;
using Xunit;

namespace Library.Tests
{
    public class ScreensTests
    {
        [Fact]
        public void J40_EmployeeIsAddedLoadedUpdatedListedAndDeleted()
        {
            TestDb.Create();
            var emp = new csEmployees { Firstname = "Ann", Lastname = "Lee", country = "NZ", Pay = 12.5m, Active = true,
                                        HireDate = new DateTime(2020, 3, 1), CommissionRate = 0.05m, SexMale = false };
            emp.InsertEmployees();
            Assert.Equal("", emp.ErrorReturn);
            new csEmployees { Firstname = "Bob", Lastname = "Able" }.InsertEmployees();

            var loaded = new csEmployees { EmployeeId = emp.EmployeeId };
            loaded.SelectEmployees();
            Assert.Equal(new object[] { "Ann", "Lee", "NZ", 12.5m, true, new DateTime(2020, 3, 1), 0.05m },
                         new object[] { loaded.Firstname, loaded.Lastname, loaded.country, loaded.Pay, loaded.Active, loaded.HireDate, loaded.CommissionRate });

            loaded.Title = "Manager";
            loaded.UpdateEmployees();
            var all = new csEmployees();
            all.SelectEmployeesAll();
            // The list is sorted by last name; its first column is the id the list control reads.
            Assert.Equal(new[] { "Able", "Lee" }, all.DataOut.Rows.Cast<DataRow>().Select(r => r["Last Name"].ToString()));
            Assert.Equal(emp.EmployeeId, Convert.ToInt64(all.DataOut.Rows[1][0]));
            Assert.Equal("Manager", all.DataOut.Rows[1]["Title"]);
            // The drop-down holds only active employees.
            all.SelectEmployeesDrop();
            Assert.Equal(new[] { "Ann Lee" }, all.DataOut.Rows.Cast<DataRow>().Select(r => r["Employee"].ToString()));

            loaded.DeleteEmployee();
            all.SelectEmployeesAll();
            Assert.Equal(new[] { "Able" }, all.DataOut.Rows.Cast<DataRow>().Select(r => r["Last Name"].ToString()));
        }
    }
}
