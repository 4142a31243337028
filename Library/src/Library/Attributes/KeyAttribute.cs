namespace Library.Attributes
{
    using System;

    /// <summary>Indicates that the decorated field or property holds the primary identifier.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, Inherited = true)]
    public sealed class KeyAttribute : System.Attribute
    {
    }

}
