using System;
using System.Xml;
using MySqlConnector;
using Xamarin.Forms;

namespace DravoTec.Data
{
    public static class CheckXML
    {
        /// <summary>
        /// Проверка оплаты счёта: состояние 100 открывает часть курса (3000 теоретическая, 20000 практическая)
        /// </summary>
        public static void Check(string invoice, int cost)
        {
            if (string.IsNullOrEmpty(invoice))
                return;

            string signature = new Hash().GetMD5("YOUR_MERCHANT_LOGIN:" + invoice + ":YOUR_MERCHANT_PASSWORD");
            XmlDocument answer = new XmlDocument();
            answer.Load((Environment.GetEnvironmentVariable("DRAVOTEC_PAYMENT") ?? "https://auth.robokassa.ru") +
                "/Merchant/WebService/Service.asmx/OpStateExt?MerchantLogin=YOUR_MERCHANT_LOGIN&InvoiceID=" + invoice + "&Signature=" + signature);
            if (answer.SelectSingleNode("//*[local-name()='State']/*[local-name()='Code']")?.InnerText != "100")
                return;

            DB db = new DB();
            MySqlCommand command = new MySqlCommand(cost == 3000
                ? "UPDATE `users` SET `Pay` = 1 WHERE `TheoryInvoice` = @Invoice"
                : "UPDATE `users` SET `SPay` = 1 WHERE `PracticeInvoice` = @Invoice", db.getConnection());
            command.Parameters.Add("@Invoice", MySqlDbType.VarChar).Value = invoice;
            db.openConnection();
            command.ExecuteNonQuery();
            db.closeConnection();

            string key = cost == 3000 ? "UserPay" : "UserSPay";
            Application.Current.Properties.Remove(key);
            Application.Current.Properties.Add(key, true);
        }
    }
}
