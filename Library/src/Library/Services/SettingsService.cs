/*
 * Reads and writes application settings through stored procedures and SQL: the general settings
 * record, credit note numbering, custom fields and their values, backup settings and search
 * settings. Most data calls follow one pattern: build a csData command or fill a table, then throw
 * an Exception carrying ErrorReturn when that text is not empty. Custom field values are also
 * reshaped into a single-row, five-slot table for reports. Backup settings drive a Windows
 * scheduled task that runs the backup executable. The email helpers merge the settings record with
 * an IPrintable to give a message body and sender details.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Library.Infrastructure.Enums;
using Library.Infrastructure.Interface;
using Library.Infrastructure.Models;
using Library.Tools;
using TaltaTia;
using Settings;
using Library.Tools.Helpers;
using System.IO;
using Microsoft.Win32.TaskScheduler;

namespace Library.Services
{
    public class SettingsService : ServiceBase
    {
        public SettingsService(bool throwException = false) { this.ThrowException = throwException; }

        /// <summary>
        /// Fills a new csSettings through SelectSettings and passes it through PrepareResult.
        /// Callers below treat that outcome as possibly null.
        /// </summary>
        public csSettings GetSettings()
        {
            csSettings settings = new csSettings();
            settings.SelectSettings();
            return this.PrepareResult(settings);
        }

        /// <summary>
        /// Runs the increment procedure and returns the first row's "Column_1" value as text.
        /// Returns null when PrepareResult gives null or no row comes back.
        /// </summary>
        public string IncrementCreditNoteNumber()
        {
            var result = ExecuteSql("sp_CreditNote_Number_Increment");

            if(this.PrepareResult(result) == null)
            {
                return null;
            }

            if(result.DataOut.Rows.Count > 0)
            {
                var row = result.DataOut.Rows[0];
                return row["Column_1"].ToString();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// The enum's integer value is appended to the procedure call text, so CustomFieldType.All
        /// is sent as its number. Errors are rethrown as a plain Exception with the database
        /// message.
        /// </summary>
        public List<CustomField> GetCustomFields(CustomFieldType type = CustomFieldType.All)
        {
            var sql = "sp_CustomField_Select_By_Type " + (int) type;
            var result = csData.FillDataTable(csGlobal.ConnectionString, sql);

            if (string.IsNullOrEmpty(result.ErrorReturn))
            {
                var fields = result.DataOut.DataTableToList<CustomField>();
                return fields;
            }

            throw new Exception(result.ErrorReturn);
        }

        /// <summary>
        /// Inserts one field definition and returns the new row's id from InsertID; a non-empty
        /// ErrorReturn throws instead.
        /// </summary>
        public int AddCustomField(string displayName, bool selected, CustomFieldType type)
        {
            var data = new csData { ConnVistaDB = csGlobal.ConnectionString };
            data.SetCommandInsert("sp_CustomField_Insert");
            data.SetParameterInt("@CustomFieldTypeId", (int)type);
            data.SetParameterVarChar("@FieldDisplayName", displayName);
            data.SetParameterBit("@IsSelected", selected);
            data.ExecuteInsertSQL();
            
            if (!string.IsNullOrEmpty(data.ErrorReturn))
            {
                throw new Exception(data.ErrorReturn);
            }

            return data.InsertID;
        }

        /// <summary>
        /// Updates the display name and selection by field id; the field's type is not changed
        /// here.
        /// </summary>
        public void UpdateCustomField(int fieldId, string displayName, bool selected)
        {
            var data = new csData { ConnVistaDB = csGlobal.ConnectionString };
            data.SetCommandInsert("sp_CustomField_Update");
            data.SetParameterInt("@CustomFieldId", fieldId);
            data.SetParameterVarChar("@FieldDisplayName", displayName);
            data.SetParameterBit("@IsSelected", selected);
            data.ExecuteUpdateSQL();
            
            if (!string.IsNullOrEmpty(data.ErrorReturn))
            {
                throw new Exception(data.ErrorReturn);
            }
        }

        /// <summary>
        /// Both numbers are formatted into the procedure call, so type value 2 and entity 15 give
        /// "... 2, 15".
        /// </summary>
        public List<CustomFieldAndValue> GetActiveCustomFieldsAndValues(CustomFieldType type, int entityId)
        {
            var sql = string.Format("sp_CustomFieldAndValue_Select_Active_By_Type_And_Id {0}, {1}", (int)type, entityId);
            var result = csData.FillDataTable(csGlobal.ConnectionString, sql);

            if (string.IsNullOrEmpty(result.ErrorReturn))
            {
                var fields = result.DataOut.DataTableToList<CustomFieldAndValue>();
                return fields;
            }

            throw new Exception(result.ErrorReturn);
        }

        /// <summary>
        /// Always builds five name/value column pairs and one row, whatever the number of fields.
        /// The first five fields fill their slots in order, extra fields are dropped, and unused
        /// slots stay DBNull. The table is named after the type, e.g. "InvoiceFields". With
        /// identifyFieldByTypeInColumnName the columns become "Invoice_CustomField1_Name" and so
        /// on, which keeps column names distinct across types.
        /// </summary>
        private DataTable GenerateCustomFieldsTableInline(CustomFieldType type, List<CustomFieldAndValue> fields, bool identifyFieldByTypeInColumnName = false)
        {
            var table = new DataTable(type + "Fields");
            var dr = table.NewRow();

            for (var i = 0; i < 5; i++)
            {
                var index = i + 1;
                var nameColumn = "CustomField" + index + "_Name";
                var valueColumn = "CustomField" + index + "_Value";

                if (identifyFieldByTypeInColumnName)
                {
                    nameColumn = type + "_" + nameColumn;
                    valueColumn = type + "_" + valueColumn;
                }

                table.Columns.Add(nameColumn, typeof(string));
                table.Columns.Add(valueColumn, typeof(string));
                
                // A null list leaves every slot empty, which is how the empty table below is
                // produced.
                if (fields != null && i < fields.Count)
                {
                    dr[nameColumn] = fields[i].DisplayName;
                    dr[valueColumn] = fields[i].Value;
                }
            }

            table.Rows.Add(dr);

            return table;
        }

        /// <summary>
        /// Gives the five-slot layout with type-prefixed columns and no values, matching what
        /// SelectCustomFieldsInline returns when prefixes are on.
        /// </summary>
        public DataTable GenerateEmptyCustomFieldsTableInline(CustomFieldType type)
        {
            return GenerateCustomFieldsTableInline(type, null, true);
        }

        /// <summary>
        /// Runs the same query as GetActiveCustomFieldsAndValues, but on success DataOut is
        /// replaced by the five-slot table. On error the result is returned unchanged, with
        /// ErrorReturn set, rather than throwing.
        /// </summary>
        public DataResult SelectCustomFieldsInline(CustomFieldType type, long entityId, bool identifyFieldByTypeInColumnName = false)
        {
            var sql = string.Format("sp_CustomFieldAndValue_Select_Active_By_Type_And_Id {0}, {1}", (int)type, entityId);
            var result = csData.FillDataTable(csGlobal.ConnectionString, sql);

            if (string.IsNullOrEmpty(result.ErrorReturn))
            {
                var fields = result.DataOut.DataTableToList<CustomFieldAndValue>();
                result.DataOut = GenerateCustomFieldsTableInline(type, fields, identifyFieldByTypeInColumnName);
            }

            return result;
        }

        /// <summary>
        /// Builds raw SQL per type with entityId concatenated in. For Product the id is a PO_ID,
        /// and the rows give product, invoice and customer ids, with 0 where no invoice or customer
        /// joins. For Invoice it is an Invoice_ID, with one row per invoice item. For Customer the
        /// query lists that customer's invoice ids.
        /// </summary>
        public List<CustomFieldIdentificatorsGroup> GetCustomFieldIdentificatorsGroups(CustomFieldType type, long entityId)
        {
            var sql = string.Empty;

            switch (type)
            {
                case CustomFieldType.Product:
                    sql = "SELECT tblPOItemsOrdered.Product_ID " +
                        " , ISNULL(tblPO.Invoice_ID, 0) AS 'Invoice_ID' " +
                        " , ISNULL(tblInvoices.Customer_ID, 0) AS 'Customer_ID'" +
                        " FROM tblPO" +
                        " LEFT JOIN tblPOItemsOrdered ON tblPO.PO_ID = tblPOItemsOrdered.PO_ID " +
                        " LEFT JOIN tblInvoices ON tblInvoices.Invoice_ID = tblPO.Invoice_ID " +
                        " WHERE tblPO.PO_ID = " + entityId;
                    break;
                case CustomFieldType.Invoice:
                    sql = "SELECT tblInvoices.Invoice_ID, ISNULL(Customer_ID, 0) AS 'Customer_ID'" +
                        ", ISNULL(Product_ID, 0) AS 'Product_ID' " +
                        " FROM tblInvoices " +
                        " LEFT JOIN tblInvoiceItems ON tblInvoices.Invoice_ID  = tblInvoiceItems.Invoice_ID " +
                        " WHERE tblInvoices.Invoice_ID = " + entityId;
                    break;

                case CustomFieldType.Customer:
                    sql = "SELECT Customer_ID, Invoice_ID FROM tblInvoices WHERE Customer_ID = " + entityId;
                    break;
            }

            var result = csData.FillDataTable(csGlobal.ConnectionString, sql);

            if (!string.IsNullOrEmpty(result.ErrorReturn))
            {
                throw new Exception(result.ErrorReturn);
            }

            return result.DataOut.DataTableToList<CustomFieldIdentificatorsGroup>();
        }

        /// <summary>
        /// Loads the prefixed five-slot table for one entity and adds it under entityId.
        /// Dictionary.Add throws if that id is already in the store, and a query error throws
        /// before anything is added.
        /// </summary>
        public void LoadAndStoreCustomFields(System.Collections.Generic.Dictionary<long, DataTable> store, CustomFieldType type, long entityId)
        {
            var result = this.SelectCustomFieldsInline(type, entityId, true);

            if (!string.IsNullOrEmpty(result.ErrorReturn))
            {
                throw new Exception(result.ErrorReturn);
            }

            store.Add(entityId, result.DataOut);
        }

        /// <summary>
        /// Sets one field's value for one entity; errors throw with the database message.
        /// </summary>
        public void UpdateCustomFieldValue(int fieldId, int entityId, string value)
        {
            var data = new csData { ConnVistaDB = csGlobal.ConnectionString };
            data.SetCommandInsert("sp_CustomFieldValue_Update");
            data.SetParameterInt("@CustomFieldId", fieldId);
            data.SetParameterInt("@EntityId", entityId);
            data.SetParameterVarChar("@FieldValue", value);
            data.ExecuteUpdateSQL();
            
            if (!string.IsNullOrEmpty(data.ErrorReturn))
            {
                throw new Exception(data.ErrorReturn);
            }
        }

        public List<WhichWeekOption> GetBackupWhichWeekOptions()
        {
            var result = ExecuteSql("sp_WhichWeekOption_Select");

            if (string.IsNullOrEmpty(result.ErrorReturn))
            {
                var output = result.DataOut.DataTableToList<WhichWeekOption>();
                return output;
            }

            throw new Exception(result.ErrorReturn);
        }

        /// <summary>
        /// DataTableToSingle maps the procedure's result to one BackupSettings object.
        /// </summary>
        public BackupSettings GetBackupSettings()
        {
            var result = ExecuteSql("sp_BackupSettings_Select");

            if (string.IsNullOrEmpty(result.ErrorReturn))
            {
                var output = result.DataOut.DataTableToSingle<BackupSettings>();
                return output;
            }

            throw new Exception(result.ErrorReturn);
        }

        /// <summary>
        /// Writes every BackupSettings field back by id. Day, Hour, Minute and TimeFormat are
        /// stored as text, which GetStartBoundary and GetDayOfWeek later parse.
        /// </summary>
        public void UpdateBackupSettings(BackupSettings settings)
        {
            var data = new csData { ConnVistaDB = csGlobal.ConnectionString };
            data.SetCommandInsert("sp_BackupSettings_Update");
            data.SetParameterInt("@BackupSettingsId", settings.BackupSettingsId);
            data.SetParameterVarChar("@Location", settings.Location);
            data.SetParameterInt("@FrequencyId", settings.FrequencyId);
            data.SetParameterInt("@WeekOptionId", settings.WeekOptionId);
            data.SetParameterVarChar("@Day", settings.Day);
            data.SetParameterVarChar("@Hour", settings.Hour);
            data.SetParameterVarChar("@Minute", settings.Minute);
            data.SetParameterVarChar("@TimeFormat", settings.TimeFormat);
            data.ExecuteUpdateSQL();
            
            if (!string.IsNullOrEmpty(data.ErrorReturn))
            {
                throw new Exception(data.ErrorReturn);
            }
        }

        /// <summary>
        /// The task is looked up, replaced or deleted by this fixed name, so at most one backup
        /// task is managed under it.
        /// </summary>
        private const string BackupTaskName = "EvraTixBackupDatabase";
        private const string ExecActionName = "BackupDatabase.exe";

        /// <summary>
        /// Schedule backup task.
        /// </summary>
        public void StartScheduleBackupTask()
        {
            // The TimeTrigger at the current time is kept only when the frequency matches none of
            // the cases below.
            var backupSettings = this.GetBackupSettings();
            Trigger trigger = new TimeTrigger(DateTime.Now);

            using (TaskService ts = new TaskService())
            {
                var existingTask = ts.GetTask(BackupTaskName);

                switch ((FrequencyOptionEnum)backupSettings.FrequencyId)
                {
                    // Disable removes any existing task and returns without scheduling anything.
                    case FrequencyOptionEnum.Disable:
                        if (existingTask != null)
                        {
                            ts.RootFolder.DeleteTask(BackupTaskName, true);    
                        }
                        return;

                    // Runs every day, starting today at the stored time.
                    case FrequencyOptionEnum.Daily:
                        trigger = new DailyTrigger(1)
                                {
                                    StartBoundary = GetStartBoundary(backupSettings)
                                };
                        break;
                    case FrequencyOptionEnum.Weekly:
                        // The Sunday passed to the constructor is overwritten by the stored day.
                        trigger = new WeeklyTrigger(DaysOfTheWeek.Sunday, 1)
                                {
                                    StartBoundary = GetStartBoundary(backupSettings),
                                    DaysOfWeek = GetDayOfWeek(backupSettings)
                                };
                        break;
                    case FrequencyOptionEnum.Monthly:
                        // Runs in every month; the stored day of week and week of month replace
                        // the constructor's Sunday and first week.
                        trigger = new MonthlyDOWTrigger(DaysOfTheWeek.Sunday, MonthsOfTheYear.AllMonths, WhichWeek.FirstWeek)
                        {
                            StartBoundary = GetStartBoundary(backupSettings),
                            DaysOfWeek = GetDayOfWeek(backupSettings),
                            WeeksOfMonth = GetWhichWeek(backupSettings)
                        };
                        break;
                }

                // The location is wrapped in double quotes so a path with spaces reaches the
                // executable as one argument.
                string arguments = "\"" + backupSettings.Location + "\"";
                string currentDirectory;

                // The executable's folder is used as the working directory; if it cannot be read,
                // PathHelper's install folder is used.
                try
                {
                    currentDirectory = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
                }
                catch (Exception)
                {
                    currentDirectory = PathHelper.InstallFolder;
                }

                ExecAction action = new ExecAction(ExecActionName, arguments, currentDirectory);

                // A new task gets the trigger and action directly. An existing task has its first
                // trigger and first action swapped for the new ones, each only if it already has
                // at least one. RegisterChanges then saves it.
                if (existingTask == null)
                {
                    ts.AddTask(BackupTaskName, trigger, action);
                }
                else
                {
                    if (existingTask.Definition.Triggers.Count > 0)
                    {
                        existingTask.Definition.Triggers.RemoveAt(0);
                        existingTask.Definition.Triggers.Add(trigger);
                    }

                    if (existingTask.Definition.Actions.Count > 0)
                    {
                        existingTask.Definition.Actions.RemoveAt(0);
                        existingTask.Definition.Actions.Add(action);
                    }

                    existingTask.RegisterChanges();
                }
            }
        }

        /// <summary>
        /// Converts the stored 12-hour text time into today's date plus that time. 3 PM gives
        /// 15:00, 12 PM stays 12:00, and 12 AM becomes hour 24, i.e. midnight at the start of
        /// tomorrow. Non-numeric Hour or Minute text makes Convert.ToInt32 throw.
        /// </summary>
        private static DateTime GetStartBoundary(BackupSettings settings)
        {
            int hour, minute;

            hour = Convert.ToInt32(settings.Hour);
            minute = Convert.ToInt32(settings.Minute);

            if (settings.TimeFormat == "PM" && hour != 12)
            {
                hour = hour + 12;
            }
            if (settings.TimeFormat == "AM" && hour == 12)
            {
                hour = hour + 12;
            }

            return DateTime.Today + TimeSpan.FromHours(hour) + TimeSpan.FromMinutes(minute);
        }

        /// <summary>
        /// Maps the stored English day name to the scheduler flag; any other text, including
        /// different casing, falls back to Monday.
        /// </summary>
        private static DaysOfTheWeek GetDayOfWeek(BackupSettings settings)
        {
            DaysOfTheWeek tempdays;
            switch (settings.Day)
            {
                case "Monday":
                    tempdays = DaysOfTheWeek.Monday;
                    break;
                case "Tuesday":
                    tempdays = DaysOfTheWeek.Tuesday;
                    break;
                case "Wednesday":
                    tempdays = DaysOfTheWeek.Wednesday;
                    break;
                case "Thursday":
                    tempdays = DaysOfTheWeek.Thursday;
                    break;
                case "Friday":
                    tempdays = DaysOfTheWeek.Friday;
                    break;
                case "Saturday":
                    tempdays = DaysOfTheWeek.Saturday;
                    break;
                case "Sunday":
                    tempdays = DaysOfTheWeek.Sunday;
                    break;
                default:
                    tempdays = DaysOfTheWeek.Monday;
                    break;
            }

            return tempdays;
        }

        /// <summary>
        /// Only the first three week options have a mapping; every other value falls back to the
        /// first week.
        /// </summary>
        private static WhichWeek GetWhichWeek(BackupSettings settings)
        {
            WhichWeek whichWeek;
            switch ((WhichWeekOptionEnum)settings.WeekOptionId)
            {
                case WhichWeekOptionEnum.First:
                    whichWeek = WhichWeek.FirstWeek;
                    break;
                case WhichWeekOptionEnum.Second:
                    whichWeek = WhichWeek.SecondWeek;
                    break;
                case WhichWeekOptionEnum.Third:
                    whichWeek = WhichWeek.ThirdWeek;
                    break;
                default:
                    whichWeek = WhichWeek.FirstWeek;
                    break;
            }
            return whichWeek;
        }
        /// <summary>
        /// Picks the body template by item type, then replaces the placeholders with the item's
        /// values. Any type other than the three handled keeps the invoice body. Every number
        /// placeholder gets the same GetNumber value, so a body using {Invoice_Number} still shows
        /// a quote's number. Returns an empty string for a null item or null settings.
        /// </summary>
        public String GetEmailBody(ProductItemTypeEnum itemType, IPrintable item)
        {
            if (item == null)
            {
                return string.Empty;
            }

            // load email settings
            var settings = GetSettings();
            if (settings == null)
            {
                return string.Empty;
            }

            // load email template and fill in the placeholders
            var result = settings.Invoice_Email_Body;
            switch (itemType)
            {
                case ProductItemTypeEnum.Invoice:
                    result = settings.Invoice_Email_Body;
                    break;
                case ProductItemTypeEnum.Quote:
                    result = settings.Quote_Email_Body;
                    break;
                case ProductItemTypeEnum.CreditNote:
                    // Credit notes use this fixed HTML body instead of a stored setting.
                    result = @"<BODY scroll=auto><P>Dear {Customer_Name},</P>
                            <P>Attached you will find Credit Note&nbsp;{CreditNote_Number}.</P>
                            <P>Balance Due: {Balance_Due}</P>
                            <P>Thank You,<BR>EvraTix</P></BODY>";
                    break;
            }
            result = result.Replace("{Customer_Name}", item.Customer_Name);
            result = result.Replace("{Date_Due}", item.GetDueDate());
            result = result.Replace("{Balance_Due}", item.BalanceDue.ToString());
            result = result.Replace("{Invoice_Number}", item.GetNumber());
            result = result.Replace("{CreditNote_Number}", item.GetNumber());
            result = result.Replace("{Quote_Number}", item.GetNumber());
            return result;
        }

        /// <summary>
        /// Copies the server, login, port, sender address and SSL values from settings and uses the
        /// company name as the sender name. Reply-to is the invoice sender address for all three
        /// handled types. The subject comes from settings for invoices and quotes, is fixed text
        /// for credit notes, and stays unset for any other type. Returns null when settings cannot
        /// be loaded.
        /// </summary>
        public IEmailSettings GetEmailSettings(ProductItemTypeEnum itemType)
        {
            // load email settings
            var settings = GetSettings();
            if (settings == null)
            {
                return null;
            }

            // get email addresses and display names
            var result = new EmailSettings
            {
                Email_Custom_Server = settings.Email_Custom_Server,
                sHost = settings.Invoice_Email_Server,
                sUserName = settings.Email_Username,
                sPassword = settings.Email_Password,
                iPort = settings.Invoice_Email_Port,
                sEmailFrom = settings.Invoice_Email_From,
                bSSL = settings.SMTP_SSL,
                sEmailCCMyself = settings.Email_CC_Myself,
                sEmailFromName = settings.Company_Name
            };
            switch (itemType)
            {
                case ProductItemTypeEnum.Invoice:
                    result.sEmailReplyTo = settings.Invoice_Email_From;
                    result.sSubject = settings.Invoice_Email_Subject;
                    break;
                case ProductItemTypeEnum.Quote:
                    result.sEmailReplyTo = settings.Invoice_Email_From;
                    result.sSubject = settings.Quote_Email_Subject;
                    break;
                case ProductItemTypeEnum.CreditNote:
                    result.sEmailReplyTo = settings.Invoice_Email_From;
                    result.sSubject = "Attached you will find a copy of your credit note";
                    break;
            }
            return result;
        }

        public List<SearchSettings> GetSearchFields(string tableName)
        {
            // The table name is embedded as a quoted literal with single quotes doubled, so Cust'X
            // is sent as 'Cust''X'; a null name is sent as ''.
            var table = this.PrepareResult(ExecuteSql("sp_SearchSettings_Select_All '" + (tableName ?? string.Empty).Replace("'", "''") + "'"));
            return (table != null ? table.DataOut : null).DataTableToList<SearchSettings>();
        }


    }
}
