using System.Collections.Generic;

namespace DravoTec.PaymentPage
{
    /// <summary>
    /// Чек для платёжного сервиса
    /// </summary>
    public class JsonInfoAboutPay
    {
        public class Root
        {
            public string sno { get; set; }
            public List<Item> items { get; set; }
        }

        public class Item
        {
            public string name { get; set; }
            public int quantity { get; set; }
            public int sum { get; set; }
            public string tax { get; set; }
        }
    }
}
