using DravoTec.Data;
using System;
using System.Security.Cryptography;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DravoTec.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MailAccess : ContentPage
    {
        private string MailCode;
        /// <summary>
        /// Конструктор страницы подтверждения почты
        /// </summary>
        /// <param name="MailName">Адрес почты, на которую отправлен код</param>
        public MailAccess(string MailName)
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            MailLabel.Text = MailLabel.Text + MailName + " введите его ниже";
            byte[] randomBytes = new byte[4];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                random.GetBytes(randomBytes);
            }
            // The remainder is 0 to 89998, so the code is 10000 to 99998 and always five digits,
            // matching the entry's MaxLength of 5. For example, a remainder of 0 gives "10000".
            MailCode = Convert.ToString(10000 + (int)(BitConverter.ToUInt32(randomBytes, 0) % 89999));
            Mail.MailWork(MailCode);
            FieldToMailCode.TextChanged += OnTextChangedFieldToMailCode;
        }

        /// <summary>
        /// Событие при изменении поля для ввода кода, если длина строки равна 5 и строка равна нужному коду, переключить страницу
        /// </summary>
        private void OnTextChangedFieldToMailCode(object sender, EventArgs e)
        {
            string text = (sender as Entry).Text;
            // Only a full five-character entry is compared, so partial typing never triggers the
            // check.
            if (text.Length == 5)
            {
                if (text == MailCode)
                {
                    EntryToApp();
                }
            }
        }

        /// <summary>
        /// Замена страницы
        /// </summary>
        private async void EntryToApp()
        {
            // Notify the registration page before this modal page is closed.
            MessagingCenter.Send<App, int>(Application.Current as App, "RegistrationPage", 1);
            await Navigation.PopModalAsync();
        }
    }
}
