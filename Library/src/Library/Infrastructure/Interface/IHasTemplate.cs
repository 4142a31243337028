/*
 * A template string plus nullable Emailed_On and Printed_On timestamps, which can be left unset.
 */
using System;

namespace Library.Infrastructure.Interface
{
    public interface IHasTemplate
    {
        string Template { get; set; }

        DateTime? Emailed_On { get; set; }

        DateTime? Printed_On { get; set; }
    }
}
