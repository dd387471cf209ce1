using System;
using System.Net.Http;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Newtonsoft.Json;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using System.Web;
using DravoTec.Data;

namespace DravoTec.PaymentPage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PayPageStart : ContentPage
    {
        string InvoceID;
        public PayPageStart(string Cost, string Discription)
        {
            InitializeComponent();

            string[] Array = new string[2];

            SQLWriteOrder sQLWriteOrder = new SQLWriteOrder();

            if (Cost == "3000")
            {
                string Materials = "Теоретическая часть (Дистанционное обучение) и методические пособия по Программе профессионального обучения (Монтаж, ремонт, техническое обслуживание систем кондиционирования воздуха)";
                InvoceID = sQLWriteOrder.WriteStringBD(Materials, Cost);
                Array = GetJsonInfo(Discription, Cost);

            }
            else if (Cost == "20000")
            {
                string Materials = "Практическая часть (Очное обучение) по Программе профессионального обучения (Монтаж, ремонт, техническое обслуживание систем кондиционирования воздуха)";
                InvoceID = sQLWriteOrder.WriteStringBD(Materials, Cost);
                Array = GetJsonInfo(Discription, Cost);
            }

            string signatureValue = "YOUR_MERCHANT_LOGIN:" + Cost + ":" + InvoceID + ":" + Array[0] + ":" + "YOUR_MERCHANT_PASSWORD";
            Hash hash = new Hash();
            signatureValue = hash.GetMD5(signatureValue);

            var request = new HttpRequestMessage(HttpMethod.Post, (Environment.GetEnvironmentVariable("DRAVOTEC_PAYMENT") ?? "https://auth.robokassa.ru") + "/Merchant/Indexjson.aspx");
            request.Content = new StringContent("MerchantLogin=YOUR_MERCHANT_LOGIN" +
                "&OutSum=" + Cost +
                "&SignatureValue=" + signatureValue +
                "&Description=" + Discription +
                "&InvId=" + InvoceID +
                "&Receipt=" + Array[1] +
                "&Culture=ru");
            request.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/x-www-form-urlencoded");

            CreateresponseBodyPay(request, Cost);
        }

        private string[] GetJsonInfo(string Discription, string Sum)
        {
            JsonInfoAboutPay.Root root = new JsonInfoAboutPay.Root();
            JsonInfoAboutPay.Item item = new JsonInfoAboutPay.Item();
            string[] Array = new string[2];

            root.sno = "usn_income_outcome";
            item.name = Discription;
            item.quantity = 1;
            item.sum = Convert.ToInt32(Sum);
            item.tax = "none";

            root.items = new List<JsonInfoAboutPay.Item>();

            root.items.Add(item);

            string jsonResult = JsonConvert.SerializeObject(root);

            Array[0] = HttpUtility.UrlEncode(jsonResult);
            Array[1] = HttpUtility.UrlEncode(Array[0]);
            return Array;
        }

        private async void CreateresponseBodyPay(HttpRequestMessage request, string Cost)
        {

            HttpClient httpClient = new HttpClient();

            var response = await httpClient.SendAsync(request);

            response.EnsureSuccessStatusCode();

            string jresponseBody = await response.Content.ReadAsStringAsync();

            JObject jObject = JObject.Parse(jresponseBody);

            JToken result = jObject["invoiceID"];

            Device.OpenUri(new Uri((Environment.GetEnvironmentVariable("DRAVOTEC_PAYMENT") ?? "https://auth.robokassa.ru") + "/Merchant/Index/" + result.ToString()));
        }

        [Obsolete]
        private void webOnNavigating(object sender, WebNavigatingEventArgs e)
        {

            if (e.Url == "https://training-site.example/")
            {
                e.Cancel = true;
                CheckXML.Check(InvoceID, 0);
                Application.Current.MainPage = new PersonalAccounting();
            }
        }
    }
}
