using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Library.Attributes;

namespace Library.Tools.Helpers
{
	/// <summary>
	/// Provides help for manipulating <see cref="DataRow"/>
	/// </summary>
	public static class DataRowHelper
	{
		/// <summary>
		/// Returns the value of the specific column from the given <see cref="DataRow"/>
		/// in the specific type
		/// </summary>
		/// <typeparam name="T">Type of the column value</typeparam>
		/// <param name="dRow"><see cref="DataRow"/> from which the value is to be extracted</param>
		/// <param name="columnName">Name of the column, whose value is to be extracted</param>
		/// <returns>Value of the column in a specific type</returns>
		public static T TryGetValue<T>(DataRow dRow, string columnName)
		{
			try
			{
				var value = dRow[columnName];
				// Values already of type T are returned as they are; anything else goes through
				// Convert.ChangeType, which fails on DBNull for value types.
				return value is T ? (T) value : (T) Convert.ChangeType(value, typeof (T));
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		private static object ChangeType(object value, Type conversion)
		{
			var t = conversion;
			// Nullable targets are converted to their underlying type; a null value stays null.
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof (Nullable<>))
			{
				if (value == null)
				{
					return null;
				}
				t = Nullable.GetUnderlyingType(t);
			}
			return Convert.ChangeType(value, t);
		}

		/// <summary>
		/// Convert <see cref="DataTable"/> into <see cref="List{T}"/>
		/// </summary>
		/// <typeparam name="T">The class that mapped the <see cref="DataTable"/></typeparam>
		/// <param name="table">The <see cref="DataTable"/> that contains the data</param>
		/// <returns>Strongly-type <see cref="List{T}"/></returns>
		public static List<T> DataTableToList<T>(this DataTable table) where T : class, new()
		{
			try
			{
				var list = new List<T>();

				foreach (DataRow row in table.Rows)
				{
					T obj = new T();
					foreach (var prop in obj.GetType().GetProperties())
					{
						try
						{
							var propertyInfo = obj.GetType().GetProperty(prop.Name);
							// Looking the property up again by name returns the same property as
							// prop.
							propertyInfo.SetValue(obj, ChangeType(row[prop.Name], propertyInfo.PropertyType), null);
						}
						catch (Exception)
						{
						}
					}

					list.Add(obj);
				}

				return list;
			}
			catch
			{
				// Any failure outside a single property returns an empty list rather than a
				// partial one.
				return new List<T>();
			}
		}

		/// <summary>
		/// Returns the first row mapped to T, or null when the table has no rows.
		/// </summary>
		public static T DataTableToSingle<T>(this DataTable table) where T : class, new()
		{
			var lst = DataTableToList<T>(table);
			return (lst != null && lst.Count > 0) ? lst[0] : null;
		}


		/// <summary>
		/// Wraps one object in a one-row table.
		/// </summary>
		public static System.Data.DataTable ConvertToDataTable<T>(T data)
		{
			return ConvertCollectionToDataTable(new List<T> { data });
		}

		/// <summary>
		/// The table is named after T unless a TableAttribute gives a name; with several
		/// attributes, the last one wins.
		/// </summary>
		public static System.Data.DataTable ConvertCollectionToDataTable<T>(IList<T> data)
		{
			string tableName = typeof(T).Name;
			object[] attributes = typeof(T).GetCustomAttributes(typeof(TableAttribute), false);

			foreach (TableAttribute tableAttribute in attributes)
			{
				tableName = tableAttribute.Name;
			}

			var table = new System.Data.DataTable(tableName);

			var props = new List<System.ComponentModel.PropertyDescriptor>();
			foreach (System.ComponentModel.PropertyDescriptor p in System.ComponentModel.TypeDescriptor.GetProperties(typeof(T)))
			{
				props.Add(p);
			}

			// For interface types, properties declared on base interfaces are added as well,
			// except for interfaces marked DbIgnore.
			if (typeof(T).IsInterface)
			{
				var interfaces = typeof(T).GetInterfaces();
				foreach (var interf in interfaces)
				{
					if (interf.GetCustomAttributes(typeof(DbIgnoreAttribute), false).Length <= 0)
					{
						foreach (System.ComponentModel.PropertyDescriptor p in System.ComponentModel.TypeDescriptor.GetProperties(interf))
						{
							if (!props.Contains(p))
							{
								props.Add(p);
							}
						}
					}
				}
			}

			var attrDbIgnore = new DbIgnoreAttribute();

			var keyAttribute = new KeyAttribute();

			foreach (var prop in props)
			{
				if (!prop.Attributes.Contains(attrDbIgnore))
				{
					// Nullable property types become columns of their underlying type, because
					// DataColumn does not accept Nullable.
					var col = new DataColumn(prop.Name, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType);
					if (prop.Attributes.Contains(keyAttribute))
					{
						// Key properties get auto-increment columns.
						col.AutoIncrement = true;
					}

					table.Columns.Add(col);	
				}
			}

			foreach (T item in data)
			{
				var row = table.NewRow();

				foreach (var prop in props)
				{
					if (!prop.Attributes.Contains(attrDbIgnore))
					{
						// Null property values are stored as DBNull, since DataRow does not accept
						// null.
						row[prop.Name] = prop.GetValue(item) ?? DBNull.Value;
					}					
				}

				table.Rows.Add(row);
			}

			return table;
		}

		/// <summary>
		/// Joins the columns and values to be displayed in a single <see cref="DataTable"/>
		/// </summary>
		/// <param name="dtJoined">Columns and values on which rows are to be joined</param>
		/// <param name="dtToJoin">Columns and values which are to be joined</param>
		public static void JoinRow(DataTable dtJoined, DataTable dtToJoin)
		{
			foreach (DataColumn dc in dtToJoin.Columns)
			{
				if (!dtJoined.Columns.Contains(dc.ColumnName))
				{
					dtJoined.Columns.Add(dc.ColumnName);
				}
			}

			// Only the first row of dtToJoin is used; it throws when the table is empty.
			DataRow dRow1 = dtToJoin.Rows[0];

			// Append two tables
			foreach (DataRow dr in dtJoined.Rows)
			{
				foreach (DataColumn dc in dtToJoin.Columns)
				{
					dr[dc.ColumnName] = dRow1[dc.ColumnName];
				}
			}
		}

		/// <summary>
		/// Joins the columns and values to be displayed in a single <see cref="DataTable"/>
		/// </summary>
		/// <param name="dtJoined">Columns and values on which rows are to be joined</param>
		/// <param name="dtToJoins">Collections of <see cref="DataTable"/> which are to be joined</param>
		/// <param name="joinByfieldName">Name of the field to join</param>
		public static void JoinRows(DataTable dtJoined, Dictionary<long, DataTable> dtToJoins, string joinByfieldName)
		{
			foreach (DataRow drJoined in dtJoined.Rows)
			{
				if (!Convert.IsDBNull(drJoined[joinByfieldName]))
				{
					long joinId = Convert.ToInt64(drJoined[joinByfieldName]);

					if (dtToJoins.ContainsKey(joinId))
					{
						DataTable dtToJoin = dtToJoins[joinId];
						foreach (DataColumn dc in dtToJoin.Columns)
						{
							if (!dtJoined.Columns.Contains(dc.ColumnName))
							{
								dtJoined.Columns.Add(dc.ColumnName);
							}
						}

						// Each joined table provides only its first row, which must exist.
						DataRow dRow1 = dtToJoin.Rows[0];

						foreach (DataColumn dc in dtToJoin.Columns)
						{
							drJoined[dc.ColumnName] = dRow1[dc.ColumnName];
						}
					}
				}
			}
		}
	}
}
