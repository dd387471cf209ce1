using System;
using MySqlConnector;
using Xamarin.Forms;

namespace DravoTec.Data
{
    /// <summary>
    /// Результаты теста вошедшего пользователя (почта и пароль из IsolatedStorageWork)
    /// </summary>
    public class SQLWorkWithDB
    {
        public void SendAnswers(string answers)
        {
            ExecuteForUser("UPDATE `users` SET `ExamList` = @Value WHERE `Email` = @DBEmail AND `Password` = @DBPassword", answers);
            Application.Current.Properties.Remove("ExamList");
            Application.Current.Properties.Add("ExamList", answers);
        }

        public void WriteNumberOfRightAnswers()
        {
            if (Application.Current.Properties.TryGetValue("NumberOfRightAnswer", out object NumberOfRightAnswer))
            {
                ExecuteForUser("UPDATE `users` SET `NumberOfRightAnswers` = @Value WHERE `Email` = @DBEmail AND `Password` = @DBPassword", NumberOfRightAnswer);
            }
            else
            {
                object saved = ExecuteForUser("SELECT `NumberOfRightAnswers` FROM `users` WHERE `Email` = @DBEmail AND `Password` = @DBPassword", null);
                Application.Current.Properties.Add("NumberOfRightAnswer", Convert.ToInt32(saved));
            }
        }

        public void RewriteDBStringWithAnswers()
        {
            ExecuteForUser("UPDATE `users` SET `NumberOfRightAnswers` = @Value WHERE `Email` = @DBEmail AND `Password` = @DBPassword", 0);
            Application.Current.Properties.Remove("NumberOfRightAnswer");
        }

        private object ExecuteForUser(string sql, object value)
        {
            DB db = new DB();
            MySqlCommand command = new MySqlCommand(sql, db.getConnection());
            command.Parameters.AddWithValue("@Value", value);
            command.Parameters.Add("@DBEmail", MySqlDbType.VarChar).Value = IsolatedStorageWork.LoadDataFromStorage("Email");
            command.Parameters.Add("@DBPassword", MySqlDbType.VarChar).Value = IsolatedStorageWork.LoadDataFromStorage("Password");
            db.openConnection();
            object result = command.ExecuteScalar();
            db.closeConnection();
            return result;
        }
    }
}
