/*
 * Document template record: id, name, file name and type, category and contents, plus a DataTable
 * holding a set of templates.
 */
using System;
using System.Data;

namespace Library.Infrastructure.Interface
{
    public interface ITemplate
    {
        Int64 Template_ID { get; set; }
        string Template_Name { get; set; }
        string Template_File_Name { get; set; }
        string Template_File_Type { get; set; }
        string Template_Category { get; set; }
        string Template_Contents { get; set; }
        DataTable Templates { get; set; }
    }
}
