/*
 * A printable document with a template, exposing customer name, email, balance due, number and
 * due-date text, and an Update call.
 */
using System;

namespace Library.Infrastructure.Interface
{
    public interface IPrintable : IHasTemplate
    {
        String Customer_Name { get; set; }
        String Customer_Email { get; set; }
        Decimal BalanceDue { get; set; }

        String GetNumber();
        String GetDueDate();
        void Update();
    }
}
