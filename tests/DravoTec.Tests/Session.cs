using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using DravoTec.Data;
using DravoTec.Host;
using MySqlConnector;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DravoTec.Tests
{
    /// <summary>One start of the program in the console host, with an e-mail address of its own.</summary>
    public abstract class Session : IDisposable
    {
        protected const string Password = "12345678";
        protected readonly ConsoleHost Host;
        protected readonly string Email = "u" + Guid.NewGuid().ToString("N").Substring(0, 12) + "@mail.ru";
        static readonly string BrowserLog = Environment.GetEnvironmentVariable("BROWSER_LOG");
        readonly int browsedBefore = Browsed().Length;

        protected Session()
        {
            IsolatedStorageWork.ClearStorage();
            Host = new ConsoleHost();
        }

        public void Dispose()
        {
            MessagingCenter.Unsubscribe<App, int>(Host.App, "RegistrationPage");
            MessagingCenter.Unsubscribe<App, int>(Host.App, "OpenPage");
            MessagingCenter.Unsubscribe<Page, AlertArguments>(Host, Page.AlertSignalName);
        }

        protected static object Sql(string sql, params object[] values)
        {
            using (MySqlConnection connection = new DB().getConnection())
            {
                MySqlCommand command = new MySqlCommand(sql, connection);
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        protected object Column(string column) => Sql("SELECT `" + column + "` FROM users WHERE Email = @p0", Email);

        protected void AddUser(string setColumns = "")
        {
            Sql("INSERT INTO users (Surname, Name, MiddleName, Email, Password) VALUES ('Иванов', 'Иван', 'Иванович', @p0, @p1)", Email, Password);
            if (setColumns != "")
                Sql("UPDATE users SET " + setColumns + " WHERE Email = @p0", Email);
        }

        /// <summary>A registered user whose login is saved, started with Начать (auto-login).</summary>
        protected void SignIn(string setColumns = "")
        {
            AddUser(setColumns);
            IsolatedStorageWork.SaveDataInStorage(new[] { Email, Password });
            Host.Tap("StartButton");
            Assert.Equal("PersonalAccounting", PageName);
        }

        protected string PageName => Host.CurrentPage.GetType().Name;

        protected string Text(string name)
        {
            Element element = Host.Find<Element>(name);
            return (element as Label)?.Text ?? (element as Button)?.Text;
        }

        protected string AnswerAlert(bool accept = false) => Host.Answer(accept).Message;

        static string[] Browsed() => File.Exists(BrowserLog) ? File.ReadAllLines(BrowserLog) : new string[0];

        /// <summary>Whether the browser stand-in was handed the URL during this session.</summary>
        protected bool Browsed(string url) => Host.WaitFor(() => Browsed().Skip(browsedBefore).Contains(url));

        protected static string MD5Hex(string text) =>
            string.Concat(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
    }

    /// <summary>A payment service of the test's own on 127.0.0.1, put in DRAVOTEC_PAYMENT while it runs.</summary>
    public sealed class PaymentServer : IDisposable
    {
        public readonly List<string> Requests = new List<string>();
        public readonly string Address;
        readonly HttpListener listener = new HttpListener();
        readonly string saved = Environment.GetEnvironmentVariable("DRAVOTEC_PAYMENT");

        /// <param name="state">the state OpStateExt answers for every invoice</param>
        public PaymentServer(int state)
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            Address = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            listener.Prefixes.Add(Address + "/");
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); } catch (HttpListenerException) { return; }
                    string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                    lock (Requests)
                        Requests.Add(context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery + " " + body);
                    byte[] answer = Encoding.UTF8.GetBytes(context.Request.HttpMethod == "POST"
                        ? "{\"invoiceID\": \"77\"}"
                        : "<OperationStateResponse><Result><Code>0</Code></Result><State><Code>" + state + "</Code></State></OperationStateResponse>");
                    context.Response.OutputStream.Write(answer, 0, answer.Length);
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
            Environment.SetEnvironmentVariable("DRAVOTEC_PAYMENT", Address);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("DRAVOTEC_PAYMENT", saved);
            listener.Close();
        }
    }
}
