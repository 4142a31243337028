/*
 * Carries the outgoing email settings of one document as plain read-write properties behind
 * IEmailSettings. No defaults are set, so strings start as null, and numbers and flags start as
 * zero and false, until a caller fills them.
 */
using Library.Infrastructure.Interface;

namespace Library.Infrastructure.Models
{
    /// <summary>
    /// Outgoing email settings for one document.
    /// </summary>
    public class EmailSettings : IEmailSettings
    {
        public bool Email_Custom_Server { get; set; }
        public string sHost { get; set; }
        public string sUserName { get; set; }
        public string sPassword { get; set; }
        public int iPort { get; set; }
        public string sEmailFrom { get; set; }
        public bool bSSL { get; set; }
        public bool sEmailCCMyself { get; set; }
        public string sEmailFromName { get; set; }
        public string sEmailReplyTo { get; set; }
        public string sEmailTo { get; set; }
        public string sSubject { get; set; }
        public string sBody { get; set; }
    }
}
