using System;
using System.Data;
using MySqlConnector;

namespace DravoTec.Data
{
    public class DB
    {
        MySqlConnection connection = new MySqlConnection(Environment.GetEnvironmentVariable("DRAVOTEC_DB")
            ?? "Server=localhost;Database=dravotec;User ID=dravotec;Password=dravotec");

        public void openConnection()
        {
            if (connection.State == ConnectionState.Closed)
                connection.Open();
        }

        public void closeConnection()
        {
            if (connection.State == ConnectionState.Open)
                connection.Close();
        }

        public MySqlConnection getConnection()
        {
            return connection;
        }
    }
}
