using System;
using System.Linq;
using System.Web;
using Newtonsoft.Json.Linq;
using Xamarin.Forms;
using Xunit;

namespace DravoTec.Tests
{
    public class PaymentTests : Session
    {
        [Fact]
        public void Order_IsWrittenSignedAndPosted()
        {
            SignIn();
            Host.Tap("Profile");
            Host.Tap("PayButton1");
            Assert.Equal("Учебное пособие (теоретическая часть)", Text("pHeader"));
            Assert.StartsWith("Теоретическая часть (Дистанционное обучение)", Text("pDescription"));
            Assert.Equal("3000 р.", Text("pCost"));

            using (PaymentServer server = new PaymentServer(5))
            {
                Host.Tap("pPayButton");
                Assert.True(Browsed(server.Address + "/Merchant/Index/77"));

                string invoice = Column("TheoryInvoice").ToString();
                Assert.Equal(Email + " 3000", Sql("SELECT CONCAT(Email, ' ', Cost) FROM orders WHERE InvId = @p0", invoice));
                string request = Assert.Single(server.Requests);
                Assert.StartsWith("POST /Merchant/Indexjson.aspx ", request);
                var form = HttpUtility.ParseQueryString(request.Split(new[] { ' ' }, 3)[2]);
                Assert.Equal(new[] { "3000", invoice }, new[] { form["OutSum"], form["InvId"] });
                Assert.Equal(MD5Hex("YOUR_MERCHANT_LOGIN:3000:" + invoice + ":" + form["Receipt"] + ":YOUR_MERCHANT_PASSWORD"), form["SignatureValue"]);
                JObject receipt = JObject.Parse(HttpUtility.UrlDecode(form["Receipt"]));
                Assert.Equal("usn_income_outcome", receipt["sno"]);
                Assert.Equal(3000, receipt["items"][0]["sum"]);
            }
        }

        void LogIn()
        {
            Host.Tap("StartButton");
            Host.Tap("IHaveAccountButton");
            Host.Type("mEmail", Email);
            Host.Type("mPassword", Password);
            Host.Tap("EnterButton");
            Assert.Equal("PersonalAccounting", PageName);
        }

        [Fact]
        public void Login_WithAnUnpaidInvoice_KeepsThePartLocked()
        {
            AddUser("TheoryInvoice = '" + new Random().Next(100000000) + "'");
            LogIn();

            Assert.Empty(Host.Errors);
            Assert.Equal(false, Column("Pay"));
            Host.Tap("Profile");
            Assert.True(Host.Find<Button>("PayButton1").IsEnabled);
        }

        [Fact]
        public void Login_WithAPaidInvoice_UnlocksItsPart()
        {
            AddUser("PracticeInvoice = '42'");
            using (PaymentServer server = new PaymentServer(100))
            {
                LogIn();

                string request = Assert.Single(server.Requests);
                Assert.Equal("GET /Merchant/WebService/Service.asmx/OpStateExt?MerchantLogin=YOUR_MERCHANT_LOGIN&InvoiceID=42&Signature="
                    + MD5Hex("YOUR_MERCHANT_LOGIN:42:YOUR_MERCHANT_PASSWORD") + " ", request);
            }
            Assert.True(Host.Find<Button>("Test").IsEnabled);
            Assert.Equal(true, Column("SPay"));
            Assert.Equal(false, Column("Pay"));
        }
    }
}
