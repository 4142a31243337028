using System;

namespace Library.Tools.Helpers
{
	/// <summary>
	/// Provides useful utilities for manipulating <see cref="DateTime"/>
	/// </summary>
	public static class DateTimeHelper
	{
		/// <summary>
		/// Returns the given object as <see cref="DateTime"/>, or a default date if it is not one
		/// </summary>
		/// <param name="o">Object to be returned as <see cref="DateTime"/> instance</param>
		/// <param name="defaultDate">Default <see cref="DateTime"/> if the object is not a <see cref="DateTime"/> (today when omitted)</param>
		/// <returns><see cref="DateTime"/> instance</returns>
		public static DateTime ParseDateOrDefault(object o, DateTime? defaultDate = null)
		{
			if (o is DateTime)
			{
				return ((DateTime) o);
			}
			else
			{
				return defaultDate ?? DateTime.Today;
			}
		}
	}
}
