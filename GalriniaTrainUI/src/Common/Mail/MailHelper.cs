using System.Net.Mail;

namespace Galrinia.Train.Common.Mail
{
    public static class MailHelper
    {
        /// <summary>
        /// Sends through the SMTP server of the application's system.net/mailSettings.
        /// </summary>
        public static void Send(string from, string to, string subject, string body)
        {
            using (SmtpClient client = new SmtpClient())
            using (MailMessage message = new MailMessage(from, to, subject, body))
            {
                client.Send(message);
            }
        }
    }
}
