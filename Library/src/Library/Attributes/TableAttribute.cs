namespace Library.Attributes
{
    using System;

    /// <summary>Specifies the name of a database table a class is associated with.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, Inherited = false, AllowMultiple = false)]
    public sealed class TableAttribute : System.Attribute
    {
        /// <summary>Gets or sets the name of this table.</summary>
        public string Name { get; set; }
    }
}
