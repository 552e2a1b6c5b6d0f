/*
 * Builds and sends one email over SMTP with the OpenNETCF mail classes. Either constructor fills
 * the sender, recipient lists, subject, body, host and credential fields; each public property
 * reads or replaces one of them. SendEmail then copies these fields into a new MailMessage and
 * SmtpClient and sends the message. It returns true on success; on any exception it logs the error
 * and returns false instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using OpenNETCF.Net.Mail;

namespace SICRET_PDA
{
    public class EmailSender
    {
        private string m_from = string.Empty;
        /// <summary>
        /// The To, CC and BC lists start out null and stay null until a constructor or setter
        /// assigns them. SendEmail loops over all three, so a null list throws inside its try block
        /// and the send reports false.
        /// </summary>
        private List<string> m_to = null;
        private List<string> m_cc = null;
        private List<string> m_bc = null;
        private string m_subject = string.Empty;
        private string m_body = string.Empty;
        /// <summary>
        /// Passed unchanged to SmtpClient.Host when sending.
        /// </summary>
        private string m_host = string.Empty;
        private bool m_isHtmlBody = false;
        /// <summary>
        /// This and the next two fields are only combined into one SmtpCredential at send time.
        /// </summary>
        private string m_credentialsUserName = string.Empty;
        private string m_credentialsPassword = string.Empty;
        private string m_credentialsDomain = string.Empty;

        public string From
        {
            get
            {
                return this.m_from;
            }
            set
            {
                this.m_from = value;
            }
        }
        
        public List<string> To
        {
            get
            {
                return this.m_to;
            }
            set
            {
                this.m_to = value;
            }
        }

        public List<string> CC
        {
            get
            {
                return this.m_cc;
            }
            set
            {
                this.m_cc = value;
            }
        }

        public List<string> BC
        {
            get
            {
                return this.m_bc;
            }
            set
            {
                this.m_bc = value;
            }
        }

        public string Subject
        {
            get
            {
                return this.m_subject;
            }
            set
            {
                this.m_subject = value;
            }
        }

        public string Body
        {
            get
            {
                return this.m_body;
            }
            set
            {
                this.m_body = value;
            }
        }

        public string Host
        {
            get
            {
                return this.m_host;
            }
            set
            {
                this.m_host = value;
            }
        }

        public string CredentialsUserName
        {
            get
            {
                return this.m_credentialsUserName;
            }
            set
            {
                this.m_credentialsUserName = value;
            }
        }

        public string CredentialsPassword
        {
            get
            {
                return this.m_credentialsPassword;
            }
            set
            {
                this.m_credentialsPassword = value;
            }
        }

        public string CredentialsDomain
        {
            get
            {
                return this.m_credentialsDomain;
            }
            set
            {
                this.m_credentialsDomain = value;
            }
        }

        public bool IsHtmlBody
        {
            get
            {
                return this.m_isHtmlBody;
            }
            set
            {
                this.m_isHtmlBody = value;
            }
        }

        // Constructor 
        public EmailSender(string from, List<string> to, List<string> cc, List<string> bc, string subject, string body, string host, bool isHtmlBody, string credentialsUserName, string credentialsPassword, string credentialsDomain)
        {
            this.m_from = from;
            // The lists are stored by reference, so any changes the caller makes to them before
            // SendEmail is called show up in the sent message.
            this.m_to = to;
            this.m_cc = cc;
            this.m_bc = bc;
            this.m_subject = subject;
            this.m_body = body;
            this.m_host = host;
            this.m_isHtmlBody = isHtmlBody;
            this.m_credentialsUserName = credentialsUserName;
            this.m_credentialsPassword = credentialsPassword;
            this.m_credentialsDomain = credentialsDomain;
        }

        // Constructor (only one element to each)
        public EmailSender(string from, string to, string cc, string bc, string subject, string body, string host, bool isHtmlBody, string credentialsUserName, string credentialsPassword, string credentialsDomain)
        {
            this.m_from = from;

            // Each single address is wrapped in a one-element list, and an empty string gives an
            // empty list. For example, to "a@x" with cc "" yields To = ["a@x"] and CC = [], so
            // SendEmail adds no CC recipient. A null argument is not equal to string.Empty, so it
            // becomes a list holding null.
            if (to != string.Empty)
            {
                List<string> listTo = new List<string>();
                listTo.Add(to);
                this.m_to = listTo;
            }
            else
                this.m_to = new List<string>();

            if (cc != string.Empty)
            {
                List<string> listCC = new List<string>();
                listCC.Add(cc);
                this.m_cc = listCC;
            }
            else
                this.m_cc = new List<string>();

            if (bc != string.Empty)
            {
                List<string> listBC = new List<string>();
                listBC.Add(bc);
                this.m_bc = listBC;
            }
            else
                this.m_bc = new List<string>();

            this.m_subject = subject;
            this.m_body = body;
            this.m_host = host;
            this.m_isHtmlBody = isHtmlBody;
            this.m_credentialsUserName = credentialsUserName;
            this.m_credentialsPassword = credentialsPassword;
            this.m_credentialsDomain = credentialsDomain;

        }

        /// <summary>
        /// Post the email.
        /// </summary>
        public bool SendEmail()
        {
            // The try block covers building the addresses as well as sending, so errors from
            // either step end in the same logged false result.
            try
            {
                // Create the mail Message
                OpenNETCF.Net.Mail.MailMessage msg = new OpenNETCF.Net.Mail.MailMessage();

                // Add addresses
                msg.From = new OpenNETCF.Net.Mail.MailAddress(this.From);
                // Each string becomes a MailAddress before Send is reached. If any string is
                // rejected, the exception skips the send entirely, so no recipient receives the
                // message.
                foreach (string s in this.To)
                {
                    msg.To.Add(new OpenNETCF.Net.Mail.MailAddress(s));
                }
                foreach (string s in this.CC)
                {
                    msg.CC.Add(new OpenNETCF.Net.Mail.MailAddress(s));
                }
                foreach (string s in this.BC)
                {
                    msg.Bcc.Add(new OpenNETCF.Net.Mail.MailAddress(s));
                }

                // Create the message Subject and Body
                msg.Subject = this.Subject;
                // Sets whether the body text is treated as HTML or plain text.
                msg.IsBodyHtml = this.IsHtmlBody;
                msg.Body = this.Body;


                // Create SMTP client with specified host URI
                OpenNETCF.Net.Mail.SmtpClient smtp = new OpenNETCF.Net.Mail.SmtpClient();
                smtp.Host = this.Host;
                // Credentials are built every time from the three credential properties, whatever
                // their values.
                smtp.Credentials = new OpenNETCF.Net.Mail.SmtpCredential(CredentialsUserName, CredentialsPassword, CredentialsDomain);

                // Send message
                smtp.Send(msg);

                // Reached only after Send returns without throwing.
                return true;

            }
            catch (Exception ex)
            {
                // The exception goes to the shared Logger instance. The caller gets only false,
                // with no exception detail.
                Logger.GetInstance().WriteErrorLog(ex);

                return false;
            }

        }
    }
}
