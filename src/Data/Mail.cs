using System;
using System.Net.Mail;
using System.Net.Mime;
using System.Text;

namespace DravoTec.Data
{
    public static class Mail
    {
        /// <summary>
        /// Отправка кода подтверждения на почту, сохранённую при регистрации
        /// </summary>
        public static void MailWork(string code)
        {
            string[] server = (Environment.GetEnvironmentVariable("DRAVOTEC_SMTP") ?? "localhost:25").Split(':');
            using (SmtpClient client = new SmtpClient(server[0], Convert.ToInt32(server[1])))
            using (MailMessage message = new MailMessage("contact@company.example", IsolatedStorageWork.LoadDataFromStorage("Email")))
            {
                message.Subject = "Код подтверждения";
                // Код в письме читается и без декодирования тела
                AlternateView text = AlternateView.CreateAlternateViewFromString("Ваш код подтверждения регистрации: " + code, Encoding.UTF8, "text/plain");
                text.TransferEncoding = TransferEncoding.QuotedPrintable;
                message.AlternateViews.Add(text);
                client.Send(message);
            }
        }
    }
}
