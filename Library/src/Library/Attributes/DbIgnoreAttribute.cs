/*
 * Marker attribute for properties, fields or interfaces; it carries no data.
 */
namespace Library.Attributes
{
    using System;

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Interface, Inherited = true)]
    public sealed class DbIgnoreAttribute : System.Attribute
    {
    }
}
