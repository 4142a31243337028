/*
 * Works out the application's data, install and backup folders once, in the static constructor,
 * from the current machine's special folders. It also joins file names onto them. The readonly
 * fields never change for the life of the process.
 */
using System;
using System.IO;

namespace Library.Tools.Helpers
{
    public static class PathHelper
    {
        public static readonly string EvraTix;
        public static readonly string EvraTixData;
        public static readonly string InstallFolder;
        public static readonly string DefaultBackupFolder;

        static PathHelper()
        {
            string myDocs = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string progFiles = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            string data = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            EvraTix = Path.Combine(data, "EvraTix");
            // Data files live in a Data subfolder of the shared application-data root, and
            // GetXmlFromData joins names onto it.
            EvraTixData = Path.Combine(EvraTix, "Data");
            InstallFolder = Path.Combine(progFiles, "EvraTix");
            DefaultBackupFolder = Path.Combine(myDocs, "EvraTix Backups");
        }

        public static string GetXmlFromData(string fileName)
        {
            return Path.Combine(EvraTixData, fileName);
        }

        public static string GetInvoiceReportTemplatePath(string templateName)
        {
            string reportTemplateFolder = EvraTix;
            // Everything from the first "\bin" onward is cut off, and any segment that starts with
            // "bin" matches. For example, "C:\x\bin\EvraTix" becomes "C:\x", so the template path
            // becomes "C:\x\Invoice Reports\<name>".
            int ind = reportTemplateFolder.IndexOf("\\bin");
            if( ind > -1)
            {
                reportTemplateFolder = reportTemplateFolder.Substring(0, ind);
            }
            return Combine(reportTemplateFolder, "Invoice Reports", templateName);
        }

        /// <summary>
        /// Returns "" for null or no arguments and the single element unchanged for one argument.
        /// Otherwise it folds left with Path.Combine, so a rooted later element discards everything
        /// before it.
        /// </summary>
        public static string Combine(params string[] arr)
        {
            if (arr == null || arr.Length == 0)
                return "";
            if (arr.Length == 1)
                return arr[0];
            string path = arr[0];
            for(int i = 1; i < arr.Length; i++)
            {
                path = Path.Combine(path, arr[i]);
            }
            return path;
        }

    }

    
}
