namespace Library.Infrastructure.Models
{
    /// <summary>
    /// One custom field definition, as read by sp_CustomField_Select_By_Type.
    /// </summary>
    public class CustomField
    {
        public int CustomFieldId { get; set; }
        public int CustomFieldTypeId { get; set; }
        public string FieldDisplayName { get; set; }
        public bool IsSelected { get; set; }
    }
}
