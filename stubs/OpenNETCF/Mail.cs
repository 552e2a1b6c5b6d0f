// Stands in for OpenNETCF Smart Device Framework, OpenNETCF.Net.Mail: hands the message on to
// System.Net.Mail.
using System.Collections.Generic;
using System.Net;

namespace OpenNETCF.Net.Mail
{
    public class MailAddress
    {
        internal readonly System.Net.Mail.MailAddress Address;
        public MailAddress(string address) { Address = new System.Net.Mail.MailAddress(address); }
    }

    public class MailMessage
    {
        public MailAddress From { get; set; }
        public List<MailAddress> To { get; private set; }
        public List<MailAddress> CC { get; private set; }
        public List<MailAddress> Bcc { get; private set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public bool IsBodyHtml { get; set; }

        public MailMessage()
        {
            To = new List<MailAddress>();
            CC = new List<MailAddress>();
            Bcc = new List<MailAddress>();
        }
    }

    public class SmtpCredential : NetworkCredential
    {
        public SmtpCredential(string userName, string password, string domain) : base(userName, password, domain) { }
    }

    public class SmtpClient
    {
        public string Host { get; set; }
        public SmtpCredential Credentials { get; set; }

        public void Send(MailMessage message)
        {
            using (System.Net.Mail.MailMessage mail = new System.Net.Mail.MailMessage())
            using (System.Net.Mail.SmtpClient smtp = new System.Net.Mail.SmtpClient(Host))
            {
                mail.From = message.From.Address;
                foreach (MailAddress a in message.To) mail.To.Add(a.Address);
                foreach (MailAddress a in message.CC) mail.CC.Add(a.Address);
                foreach (MailAddress a in message.Bcc) mail.Bcc.Add(a.Address);
                mail.Subject = message.Subject;
                mail.Body = message.Body;
                mail.IsBodyHtml = message.IsBodyHtml;
                smtp.Credentials = Credentials;
                smtp.Send(mail);
            }
        }
    }
}
