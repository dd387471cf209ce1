using System;
using System.IO;
using System.Text.RegularExpressions;
using DravoTec.Data;
using Xamarin.Forms;
using Xunit;

namespace DravoTec.Tests
{
    public class AccountTests : Session
    {
        [Fact]
        public void Start_ShowsTheWelcomePage()
        {
            Assert.IsType<MainPage>(((NavigationPage)Host.App.MainPage).CurrentPage);
            Assert.Contains("\"Добро пожаловать!\"", Host.Render());
            Assert.Equal("Начать", Text("StartButton"));
        }

        [Fact]
        public void AutoLogin_WithASavedLogin_OpensTheAccount()
        {
            // What a platform keeps in Properties from an earlier user's session
            Host.App.Properties.Add("NameOfUser", "Петров Пётр Петрович");
            SignIn();
            Assert.Equal("Иванов Иван Иванович", Text("NameOfStudent"));
            Host.Tap("AboutUs");
            Assert.True(Browsed("https://training-center.example/"));
        }

        void OpenRegistration()
        {
            Host.Tap("StartButton");
            Assert.Equal("RegistrationFirstStep", PageName);
        }

        void FillForm(string surname, string mail, string password, string repeat)
        {
            Host.Type("Surname", surname);
            Host.Type("Name", "Иван");
            Host.Type("MiddleName", "Иванович");
            Host.Type("Mail", mail);
            Host.Type("Password", password);
            Host.Type("RepeatPassword", repeat);
        }

        /// <summary>Registers, going back from the mail page and registering again `taps` - 1 times first.</summary>
        void RegisterWithTheMailedCode(int taps = 1)
        {
            FillForm("Иванов", Email, Password, Password);
            Host.Check("CheckBoxPrivace");
            Host.Check("CheckBoxUserAgreement");
            for (int tap = 1; tap <= taps; tap++)
            {
                if (tap > 1)
                    Host.Back();
                Host.Tap("RegistrationButton");
                Assert.Equal("MailAccess", PageName);
            }
            MatchCollection codes = null;
            Assert.True(Host.WaitFor(() => (codes = Regex.Matches(File.ReadAllText(Environment.GetEnvironmentVariable("DRAVOTEC_MAIL_LOG")),
                "To: " + Regex.Escape(Email) + "[^$]*?: (\\d{5})\\s")).Count == taps));
            Host.Type("FieldToMailCode", "00000");
            Assert.Equal("MailAccess", PageName);
            Host.Type("FieldToMailCode", codes[taps - 1].Groups[1].Value);
        }

        [Fact]
        public void Registration_TheMailedCodeCreatesTheUser()
        {
            OpenRegistration();
            RegisterWithTheMailedCode(2);

            Assert.Equal("Аккаунт был создан", AnswerAlert());
            Assert.Empty(Host.Alerts);
            Assert.Equal("AccountEntrance", PageName);
            Assert.Empty(Host.Errors);
            Assert.Equal("Иван Иванов Иванович " + Password, Column("Name") + " " + Column("Surname") + " " + Column("MiddleName") + " " + Column("Password"));
            Assert.Equal("False 00000000000 0 000000000000000000000000000000 False ", string.Join(" ", Column("Pay"), Column("ReadTheManuals"),
                Column("NumberOfRightAnswers"), Column("ExamList"), Column("SPay"), Column("TheoryInvoice")));
        }

        [Fact]
        public void Registration_ARegisteredAddressIsRefused()
        {
            AddUser();
            OpenRegistration();
            RegisterWithTheMailedCode();

            Assert.Equal("Проверьте правильность введённой электронной почты, такая почта уже существует", AnswerAlert());
            Assert.Equal(1L, Sql("SELECT COUNT(*) FROM users WHERE Email = @p0", Email));
        }

        [Fact]
        public void RegistrationForm_EachMistakeGivesItsAlert()
        {
            OpenRegistration();
            Host.Tap("RegistrationButton");
            Assert.Equal("Заполните все поля!", AnswerAlert());
            FillForm("Иванов", "ivanov@mail.ru", "1234567", "1234567");
            Host.Tap("RegistrationButton");
            Assert.Equal("Длинна пароля должна быть минимум 8 символов", AnswerAlert());
            FillForm("Иванов", "ivanov@mail", Password, Password);
            Host.Tap("RegistrationButton");
            Assert.Equal("Такой электронной почты не существует!", AnswerAlert());
            FillForm("Иванов", "ivanov@mail.ru", Password, "87654321");
            Host.Tap("RegistrationButton");
            Assert.Equal("Пароли должны совподать!", AnswerAlert());
            FillForm("Иванов", "ivanov@mail.ru", Password, Password);
            Host.Check("CheckBoxPrivace");
            Host.Tap("RegistrationButton");
            Assert.StartsWith("Для регистрации необходимо принять условия", AnswerAlert());
            Assert.Equal("RegistrationFirstStep", PageName);
            Host.Tap("BattonUserAgreement");
            Assert.True(Browsed("https://docs.example/AppDocs/userAgreement.pdf"));
        }

        [Fact]
        public void Login_OpensTheAccountAndSavesTheLogin()
        {
            AddUser();
            OpenRegistration();
            Host.Tap("IHaveAccountButton");
            Host.Tap("RegistrationButton");
            Assert.Equal("RegistrationFirstStep", PageName);
            Host.Tap("IHaveAccountButton");
            Host.Type("mEmail", Email);
            Host.Tap("EnterButton");
            Assert.Equal("Заполните все поля!", AnswerAlert());

            Host.Type("mPassword", Password);
            Host.Tap("EnterButton");
            Assert.Equal("PersonalAccounting", PageName);
            Assert.Equal("Иванов Иван Иванович", Text("NameOfStudent"));
            Assert.Equal(Email, IsolatedStorageWork.LoadDataFromStorage("Email"));
        }

        [Fact]
        public void Login_AfterAnotherAccount_ShowsThisAccountsData()
        {
            string other = "p" + Email;
            Sql("INSERT INTO users (Surname, Name, MiddleName, Email, Password, NumberOfRightAnswers) VALUES ('Петров', 'Пётр', 'Петрович', @p0, @p1, 5)", other, Password);
            AddUser("Pay = 1, NumberOfRightAnswers = 22");
            OpenRegistration();
            Host.Tap("IHaveAccountButton");
            Host.Type("mEmail", other);
            Host.Type("mPassword", Password);
            Host.Tap("EnterButton");
            Host.Tap("Profile");
            Host.Tap("CheckResult");
            Assert.Equal("5", Text("YoureRightAnswers"));
            Host.Back();
            Host.Back();

            Host.Type("mEmail", Email);
            Host.Tap("EnterButton");
            Assert.Equal("Иванов Иван Иванович", Text("NameOfStudent"));
            Host.Tap("Methodichka");
            Assert.True(Host.Find<Button>("Chapter_8").IsEnabled);
            Host.Tap("Profile");
            Host.Tap("CheckResult");
            Assert.Equal("22", Text("YoureRightAnswers"));
            Assert.Equal(22, Column("NumberOfRightAnswers"));
        }
    }
}
