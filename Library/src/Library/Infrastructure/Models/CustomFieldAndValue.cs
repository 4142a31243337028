namespace Library.Infrastructure.Models
{
    /// <summary>
    /// An active custom field with its value for one entity; Id is the custom field's id.
    /// </summary>
    public class CustomFieldAndValue
    {
        public int Id { get; set; }
        public string DisplayName { get; set; }
        public string Value { get; set; }
    }
}
