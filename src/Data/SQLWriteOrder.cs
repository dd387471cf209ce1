using System;
using MySqlConnector;

namespace DravoTec.Data
{
    public class SQLWriteOrder
    {
        /// <summary>
        /// Запись заказа вошедшего пользователя, возвращает номер счёта (InvId)
        /// </summary>
        public string WriteStringBD(string materials, string cost)
        {
            string Email = IsolatedStorageWork.LoadDataFromStorage("Email");
            DB db = new DB();

            MySqlCommand command = new MySqlCommand("INSERT INTO `orders` (`Email`, `Materials`, `Cost`) VALUES (@DBEmail, @Materials, @Cost); SELECT LAST_INSERT_ID();", db.getConnection());
            command.Parameters.Add("@DBEmail", MySqlDbType.VarChar).Value = Email;
            command.Parameters.Add("@Materials", MySqlDbType.VarChar).Value = materials;
            command.Parameters.Add("@Cost", MySqlDbType.Int32).Value = Convert.ToInt32(cost);

            // Счёт теоретической части хранится в 12-м столбце users, практической в 13-м
            MySqlCommand keepInvoice = new MySqlCommand(cost == "3000"
                ? "UPDATE `users` SET `TheoryInvoice` = @InvId WHERE `Email` = @DBEmail"
                : "UPDATE `users` SET `PracticeInvoice` = @InvId WHERE `Email` = @DBEmail", db.getConnection());
            keepInvoice.Parameters.Add("@DBEmail", MySqlDbType.VarChar).Value = Email;

            db.openConnection();
            string InvId = Convert.ToString(command.ExecuteScalar());
            keepInvoice.Parameters.Add("@InvId", MySqlDbType.VarChar).Value = InvId;
            keepInvoice.ExecuteNonQuery();
            db.closeConnection();
            return InvId;
        }
    }
}
