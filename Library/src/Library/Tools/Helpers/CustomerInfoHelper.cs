/*
 * Decides whether the shipping address counts as the same as the billing address. The
 * Ship_Address_Same flag must be set, and each of the seven shipping fields must be empty or equal
 * to its billing field.
 */
using Library.Infrastructure.Interface;

namespace Library.Tools.Helpers
{
	public static class CustomerInfoHelper
	{
		public static bool IsShipSameAsBill(IBillAndShipInfo info)
		{
			if (info == null)
			{
				return false;
			}

			if (!info.Ship_Address_Same)
			{
				return false;
			}

			if (IsShipHasValueAndNotEqualBill(info.Bill_Name, info.Ship_Name))
			{
				return false;
			}
			if (IsShipHasValueAndNotEqualBill(info.Bill_Street1, info.Ship_Street1))
			{
				return false;
			}
			if (IsShipHasValueAndNotEqualBill(info.Bill_Street2, info.Ship_Street2))
			{
				return false;
			}
			if (IsShipHasValueAndNotEqualBill(info.Bill_City, info.Ship_City))
			{
				return false;
			}
			if (IsShipHasValueAndNotEqualBill(info.Bill_State, info.Ship_State))
			{
				return false;
			}
			if (IsShipHasValueAndNotEqualBill(info.Bill_Zip, info.Ship_Zip))
			{
				return false;
			}
			if (IsShipHasValueAndNotEqualBill(info.Bill_Country, info.Ship_Country))
			{
				return false;
			}

			return true;
		}

		private static bool IsShipHasValueAndNotEqualBill(string bill, string ship)
		{
			// An empty ship value matches any bill value: a Ship_City of "" with a Bill_City of
			// "A" passes, while a Ship_City of "B" fails.
			return !string.IsNullOrEmpty(ship) && bill != ship;
		}
	}
}
