using System;
using System.Windows.Forms;
using Library.Infrastructure.Interface;
using Library.Infrastructure.Models;
using Library.Tools;

namespace Library.Services
{
    /// <summary>
    /// Base class for services.
    /// </summary>
    public abstract class ServiceBase
    {
        /// <summary>
        /// Gets or sets a value indicating whether to throw an exception instead of displaying a message.
        /// </summary>
        public bool ThrowException { get; set; }

        /// <summary>
        /// Prepares the result before returning to the caller by checking for an error.
        /// </summary>
        /// <typeparam name="T">Searchable object.</typeparam>
        /// <param name="result">Result returned from database query.</param>
        /// <returns>The same result with any error removed.</returns>
        protected T PrepareResult<T>(T result) where T : class, ISearchDataBase
        {
            // A null or empty ErrorReturn is treated as success and the result goes back
            // unchanged.
            var err = result.ErrorReturn;
            if (string.IsNullOrEmpty(err)) return result;

            // With ThrowException set, the caller gets an exception carrying the error text
            // instead of a dialog, which suits code running without a user.
            if (ThrowException)
            {
                throw new Exception(err);
            }

            MessageBox.Show(err);
            // After the message is shown the caller receives null, so every caller must check for
            // null before using the result.
            return null;
        }

        /// <summary>
        /// Prepares the result before returning to the caller by checking for an error.
        /// </summary>
        /// <typeparam name="T">Searchable object.</typeparam>
        /// <param name="result">Result returned from database query.</param>
        /// <param name="caption">The caption to display when showing message.</param>
        /// <param name="buttons">The buttons to display when showing a message.</param>
        /// <param name="icon">The icon to display when showing a message.</param>
        /// <returns>The same result with any error removed.</returns>
        protected T PrepareResult<T>(T result, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) where T : class, ISearchDataBase
        {
            // Same rule as the shorter overload; only the dialog's caption, buttons and icon
            // differ.
            var err = result.ErrorReturn;
            if (string.IsNullOrEmpty(err)) return result;

            if (ThrowException)
            {
                throw new Exception(err);
            }

            MessageBox.Show(err, caption, buttons, icon);
            return null;
        }

        /// <summary>
        /// Used to execute an inline SQL statement instead of using a Stored Procedure.
        /// </summary>
        /// <param name="sql">SQL statement.</param>
        /// <returns>Data result object.</returns>
        protected DataResult ExecuteSql(string sql)
        {
            // A new data object is created for every call, so no connection state is kept between
            // statements.
            TaltaTia.csData dbData = new TaltaTia.csData();

            dbData.ConnVistaDB = csGlobal.ConnectionString;
            dbData.SQL = sql;
            dbData.FillDataTableVistaDB();

            // ErrorReturn is compared with an empty string, so a null error is handled as a
            // failure here, unlike in PrepareResult.
            if (dbData.ErrorReturn != "")
            {
                // Appending the failing SQL makes the statement visible in the message box or
                // exception text raised by PrepareResult.
                dbData.ErrorReturn += " " + sql + Environment.NewLine;
            }

            return new DataResult { ErrorReturn = dbData.ErrorReturn, DataOut = dbData.DataOut };
        }
    }
}
