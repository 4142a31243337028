/*
 * Adds a date range to a report: FromDate and ToDate store formatted strings, which subclasses
 * splice into SQL as procedure arguments or a BETWEEN clause.
 */
using System;
using System.Globalization;

namespace Reporting
{
	public abstract class RangeReportBase : ReportBase
	{
		private const string ReportDateFormat = "MM/dd/yyyy HH:mm:ss";

		/// <summary>
		/// Stays empty until the setters run, so a report run without them queries with '' for both
		/// bounds.
		/// </summary>
		private string sFromDate = "";
		private string sToDate = "";


		/// <summary>
		/// A fixed en-US culture keeps the '/' and ':' separators the same whatever the machine's
		/// culture.
		/// </summary>
		private readonly CultureInfo ReportDateCulture = CultureInfo.CreateSpecificCulture("en-US");


		protected RangeReportBase(string xmlFileName) : base(xmlFileName)
		{
		}

		/// <summary>
		/// Yields a leading space and two quoted dates, e.g. " '01/31/2024 00:00:00', '02/29/2024
		/// 23:59:59'", appended to a procedure name as its arguments.
		/// </summary>
		protected string RangeDate
		{
			get { return " '" + sFromDate + "', '" + sToDate + "'"; }
		}

		protected string RangeDateBetween
		{
			get { return " BETWEEN '" + sFromDate + "' AND '" + sToDate + "'"; }
		}

		public DateTime FromDate
		{
			set { sFromDate = FormatDateStr(value); }
		}

		public DateTime ToDate
		{
			set { sToDate = FormatDateStr(value); }
		}


		private string FormatDateStr(DateTime value)
		{
			return value.ToString(ReportDateFormat, ReportDateCulture);
		}
	}
}
