/*
 * Loads report templates by building "sp_Name 'arg'" text with quoted arguments and running it
 * through the inherited ExecuteSql. Both selects go through FillTemplates, which stores the table
 * in Templates or the error in ErrorReturn. SelectTemplates then copies the first row into the
 * properties, while SelectTemplatesAll leaves the rows in Templates for the caller.
 */
using System;
using System.Data;
using Library.Search;
using Library.Infrastructure.Models;
using Library.Infrastructure.Interface;

namespace Templates
{
    /// <summary>
    /// Report templates (tblTemplates): one template by name and category, or all templates of a category.
    /// </summary>
    public class csTemplates : SearchDataBase, ITemplate
    {
        #region Variables
        private DataTable dtTemplates;
        private long lngTemplate_ID;
        private string strTemplate_Name = "";
        private string strTemplate_File_Name = "";
        private string strTemplate_File_Type = "";
        private string strTemplate_Category = "";
        private string strTemplate_Contents = "";
        #endregion

        public DataTable Templates { get { return dtTemplates; } set { dtTemplates = value; } }
        public long Template_ID { get { return lngTemplate_ID; } set { lngTemplate_ID = value; } }
        public string Template_Name { get { return strTemplate_Name; } set { strTemplate_Name = value; } }
        public string Template_File_Name { get { return strTemplate_File_Name; } set { strTemplate_File_Name = value; } }
        public string Template_File_Type { get { return strTemplate_File_Type; } set { strTemplate_File_Type = value; } }
        public string Template_Category { get { return strTemplate_Category; } set { strTemplate_Category = value; } }
        public string Template_Contents { get { return strTemplate_Contents; } set { strTemplate_Contents = value; } }

        //******Loads the template named Template_Name in Template_Category; Template_ID stays 0 when there is none******
        public void SelectTemplates()
        {
            // The && stops before Rows is read when FillTemplates fails. With no match every field
            // keeps its earlier value, so Template_ID is 0 only if it was 0 before the call.
            if (FillTemplates("sp_Templates_Select " + Quoted(strTemplate_Name) + ", " + Quoted(strTemplate_Category)) && dtTemplates.Rows.Count > 0)
            {
                DataRow dr = dtTemplates.Rows[0];
                lngTemplate_ID = Convert.ToInt64(dr["Template_ID"]);
                strTemplate_Name = dr["Template_Name"].ToString();
                strTemplate_File_Name = dr["Template_File_Name"].ToString();
                strTemplate_File_Type = dr["Template_File_Type"].ToString();
                strTemplate_Category = dr["Template_Category"].ToString();
                strTemplate_Contents = dr["Template_Contents"].ToString();
            }
        }

        //******Lists the templates of Template_Category in Templates******
        public void SelectTemplatesAll()
        {
            // Callers learn of a failure only through ErrorReturn, since the bool from
            // FillTemplates is dropped here.
            FillTemplates("sp_Templates_Select_All " + Quoted(strTemplate_Category));
        }

        private bool FillTemplates(string sSql)
        {
            DataResult dr = ExecuteSql(sSql);
            if (dr.ErrorReturn != "")
            {
                sErrorReturn = dr.ErrorReturn;
                return false;
            }
            // On failure Templates keeps the table from the previous successful call.
            dtTemplates = dr.DataOut;
            return true;
        }

        private static string Quoted(string sValue)
        {
            // Doubles each quote so the value stays one SQL string literal: it's becomes 'it''s',
            // and null becomes ''.
            return "'" + (sValue ?? "").Replace("'", "''") + "'";
        }
    }
}
