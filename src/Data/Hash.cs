using System.Security.Cryptography;
using System.Text;

namespace DravoTec.Data
{
    public class Hash
    {
        public string GetMD5(string input)
        {
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder result = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(input)))
                {
                    result.Append(b.ToString("x2"));
                }
                return result.ToString();
            }
        }
    }
}
