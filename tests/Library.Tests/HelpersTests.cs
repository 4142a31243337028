/*
 * Tests the static helpers for currency rounding and discounts, ship-to comparison, date parsing,
 * paths, error codes inside nested exceptions, and the background worker wrapper. DbError lets a
 * DbException carry a chosen error code, so it can be nested inside another exception and searched
 * for.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Threading;
using Customers;
using Library.Tools.Helpers;
using Xunit;

namespace Library.Tests
{
    public class HelpersTests
    {
        private class DbError : DbException
        {
            /// <summary>
            /// The base constructor takes the message and the error code that
            /// ExceptionContainsErrorCode searches for.
            /// </summary>
            public DbError(int code) : base("db", code) { }
        }

        [Fact]
        public void J43_MoneyRoundsHalfToEvenAndDiscountsCheckTheirRangeOnlyWhenAsked()
        {
            // Rounding is half-to-even: 2.345 goes down to 2.34 and the string "2.355" goes up to
            // 2.36, each to the even digit.
            Assert.Equal(2.34m, DecimalHelper.ToCurrency(2.345m));
            Assert.Equal(2.36m, DecimalHelper.ToCurrency((object)"2.355"));
            // 15% of 19.99 is 2.9985, which rounds to 3.00; the discounted price is 16.99 whether
            // it comes from 19.99 - 3.00 or from 16.9915.
            Assert.Equal(3.00m, DecimalHelper.ComputeDiscount(19.99m, "15"));
            Assert.Equal(16.99m, DecimalHelper.ComputeDiscountedPrice(19.99m, 15m));
            Assert.Equal(-2m, DecimalHelper.ComputeDiscount(-10m, 20m));
            // With a third argument of false, a negative price or a percent over 100 throws, while
            // the two-argument call on -10 returns -2.
            Assert.Throws<ArgumentOutOfRangeException>(() => DecimalHelper.ComputeDiscount(-10m, 20m, false));
            Assert.Throws<ArgumentOutOfRangeException>(() => DecimalHelper.ComputeDiscount(10m, 101m, false));
        }

        [Fact]
        public void J43_ShipToIsTheBillToOnlyWhenFlaggedAndNoFilledShipFieldDiffers()
        {
            var customer = new csCustomers { Bill_Name = "Ann", Bill_City = "Oslo", Ship_Address_Same = true, Ship_City = "" };
            // The flag is set and the only ship field, the city, is empty, so the addresses count
            // as the same.
            Assert.True(CustomerInfoHelper.IsShipSameAsBill(customer));
            customer.Ship_City = "Bergen";
            Assert.False(CustomerInfoHelper.IsShipSameAsBill(customer));
            customer.Ship_City = "Oslo";
            customer.Ship_Address_Same = false;
            // With the flag off the result is false, even though the cities now match; null gives
            // false too.
            Assert.False(CustomerInfoHelper.IsShipSameAsBill(customer));
            Assert.False(CustomerInfoHelper.IsShipSameAsBill(null));
        }

        [Fact]
        public void J43_DatesPathsAndErrorCodes()
        {
            var day = new DateTime(2026, 3, 1);
            Assert.Equal(day, DateTimeHelper.ParseDateOrDefault(day));
            // DBNull falls back to the default passed in.
            Assert.Equal(day, DateTimeHelper.ParseDateOrDefault(DBNull.Value, day));
            // The string is not parsed here: the result is today's date.
            Assert.Equal(DateTime.Today, DateTimeHelper.ParseDateOrDefault("2026-03-01"));

            // Data XML paths are built as the application data folder, then "Data", then the file
            // name.
            Assert.Equal(System.IO.Path.Combine(TestDb.AppDataDir, "Data", "x.xml"), PathHelper.GetXmlFromData("x.xml"));
            Assert.Equal(System.IO.Path.Combine("a", "b", "c"), PathHelper.Combine("a", "b", "c"));

            var wrapped = new InvalidOperationException("outer", new DbError(19));
            // Code 19 is found on the DbException nested inside; code 5 is not found anywhere in
            // the chain.
            Assert.True(ExceptionHelper.ExceptionContainsErrorCode(wrapped, 19));
            Assert.False(ExceptionHelper.ExceptionContainsErrorCode(wrapped, 5));
        }

        [Fact]
        public void J43_BackgroundWorkersStartTogetherAndCancel()
        {
            // The countdown only reaches zero once both workers are running, which shows StartWork
            // started them together.
            var started = new CountdownEvent(2);
            var workers = new List<BackgroundWorker> { new BackgroundWorker(), new BackgroundWorker() };
            foreach (var worker in workers)
            {
                worker.DoWork += (s, e) =>
                {
                    started.Signal();
                    while (!((BackgroundWorker)s).CancellationPending) Thread.Sleep(5);
                    BackgroundWorkerHelper.CheckCancellation(s, e);
                };
            }
            var wrapper = new BackgroundWorkersWrapper(workers);
            wrapper.StartWork();
            Assert.True(started.Wait(5000));
            // StartWork turns on WorkerSupportsCancellation, which CancelAsync needs to avoid
            // throwing InvalidOperationException.
            Assert.All(workers, w => Assert.True(w.WorkerSupportsCancellation));
            wrapper.CancelWork();
            Assert.All(workers, w => Assert.True(w.CancellationPending));

            // Workers started without cancellation are not asked to cancel.
            var plain = new BackgroundWorkersWrapper(new List<BackgroundWorker> { new BackgroundWorker() });
            plain.StartWork(false);
            // When started with false the wrapper does not ask the worker to cancel, so CancelWork
            // throws nothing.
            Assert.Null(Record.Exception(() => plain.CancelWork()));
        }
    }
}
