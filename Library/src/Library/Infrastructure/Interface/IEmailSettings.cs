/*
 * Outgoing email settings: server connection details (host, user name, password, port and SSL),
 * sender and reply-to addresses, and the recipient, subject and body. Email_Custom_Server is a
 * separate boolean flag.
 */
namespace Library.Infrastructure.Interface
{
    public interface IEmailSettings
    {
        bool Email_Custom_Server { get; set; }

        string sHost { get; set; }

        string sUserName { get; set; }

        string sPassword { get; set; }

        int iPort { get; set; }

        string sEmailFrom { get; set; }

        bool bSSL { get; set; }

        /// <summary>
        /// Typed as bool even though its s prefix matches the string members.
        /// </summary>
        bool sEmailCCMyself { get; set; }

        string sEmailFromName { get; set; }

        string sEmailReplyTo { get; set; }

        string sEmailTo { get; set; }

        string sSubject { get; set; }

        string sBody { get; set; }
    }
}
