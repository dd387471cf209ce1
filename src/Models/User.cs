/*
 * A user row stored through SQLite, holding account details and a payment flag.
 */
using SQLite;

namespace DravoTec.Models
{
    public class User
    {
        /// <summary>
        /// SQLite assigns Id on insert, so new users should leave it at zero.
        /// </summary>
        [PrimaryKey]
        [AutoIncrement]
        [Column("Id")]
        public int Id { get; set; }
        
        public string Email { get; set; }
        public string FullName { get; set; }
        public string Password { get; set; }
        public string TelephoneNumber { get; set; }
        public bool Pay { get; set; }
    }
}
