/*
 * Runs a registration screen that checks name, surname, middle name, email and a twice-entered
 * password, then requires both agreement checkboxes. When these pass, it stores the email and
 * password, opens the MailAccess page, and waits for an App message named "RegistrationPage". Only
 * when that message carries 1 does it insert the user into the MySQL `users` table through
 * Data.DB. On one inserted row it confirms and swaps the main page to AccountEntrance; a
 * duplicate-key error reports the email as taken, and other exceptions show a generic alert.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MySqlConnector;

namespace DravoTec
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class RegistrationFirstStep : ContentPage
	{
        /// <summary>
        /// Read only after a successful insert, where true makes it store the full name and a
        /// second value in Application.Current.Properties; it is set true only by AccountYesNo.
        /// </summary>
        bool SaveEntryData = false;

		public RegistrationFirstStep ()
		{
			InitializeComponent ();

            NavigationPage.SetHasNavigationBar(this, false);

            CheckBoxShowPassword.CheckedChanged += ShowPassword;
            RegistrationButton.Clicked += RegistrationButton_Click;
            IHaveAccountButton.Clicked += IHaveAccountButton_Click;
            BattonUserAgreement.Clicked += BattonUserAgreement_click;
        }
        /// <summary>
        /// Both password fields are masked or unmasked together, following the single checkbox.
        /// </summary>
        private void ShowPassword(System.Object sender, System.EventArgs e)
        {
            if (CheckBoxShowPassword.IsChecked == true)
            {
                Password.IsPassword = false;
                RepeatPassword.IsPassword = false;
            }
            else
            {
                Password.IsPassword = true;
                RepeatPassword.IsPassword = true;
            }
        }
        private void BattonUserAgreement_click(System.Object sender, System.EventArgs e)
        {
            Device.OpenUri(new Uri(@"https://docs.example/AppDocs/userAgreement.pdf"));
        }
        /// <summary>
        /// The combined test runs first and the specific alerts follow in fixed order, so a form
        /// failing several checks reports only the first. An email of only spaces is not empty,
        /// fails the pattern and skips the email branch, so it falls through to the unknown-error
        /// alert.
        /// </summary>
        private async void RegistrationButton_Click(System.Object sender, System.EventArgs e)
        {
            string enteredMail = Mail.Text;
            string pattern = "^([\\w\\.\\-]+)@([\\w\\-]+)((\\.(\\w){2,3})+)$";
            // Regex.IsMatch throws on null input; the Mail.Text null checks earlier in this &&
            // chain short-circuit before it is reached.
            if (Password.Text == RepeatPassword.Text &&
                Name.Text != "" && Surname.Text != "" && MiddleName.Text != "" && Mail.Text != "" &&
                Name.Text != null && Surname.Text != null && MiddleName.Text != null && Mail.Text != null &&
                Password.Text != null && Password.Text.Length >= 8 &&
                System.Text.RegularExpressions.Regex.IsMatch(enteredMail, pattern))
            {
                if (CheckBoxUserAgreement.IsChecked == true && CheckBoxPrivace.IsChecked == true)
                {
                    CheckAccountInDB();
                }
                else
                {
                    await DisplayAlert("Внимание", "Для регистрации необходимо принять условия пользовательского соглашения и политику обработки персональных данных", "ок");
                }
            }
            else
            if(Name.Text == "" || Surname.Text == "" || MiddleName.Text == "" || Mail.Text == "" ||
                Name.Text == null || Surname.Text == null || MiddleName.Text == null || Mail.Text == null)
            {
                await DisplayAlert("Внимание!", "Заполните все поля!", "Ок");
            }
            else
            if(Password.Text == null || Password.Text.Length < 8)
            {
                await DisplayAlert("Внимание!", "Длинна пароля должна быть минимум 8 символов", "Ок");
            }
            else
            if(!string.IsNullOrWhiteSpace(enteredMail) && !System.Text.RegularExpressions.Regex.IsMatch(enteredMail, pattern))
            {
                await DisplayAlert("Внимание!", "Такой электронной почты не существует!", "Ок");
            }
            else
            if(Password.Text != RepeatPassword.Text)
            {
                await DisplayAlert("Внимание!", "Пароли должны совподать!", "Ок");
            }
            else
            {
                await DisplayAlert("Внимание!", "Неизвестная ошибка", "Ок");
            }
        }
        private async void IHaveAccountButton_Click(System.Object sender, System.EventArgs e)
        {
            await Navigation.PushModalAsync(new DravoTec.Pages.AccountEntrance());
        }

        /// <summary>
        /// The order is: save credentials, open the mail page, then subscribe. The database insert
        /// runs later, inside the message callback.
        /// </summary>
        void CheckAccountInDB()
        {

            // Both calls are async void and not awaited, so the page push starts without waiting
            // for storage to finish.
            SavePropertiesAsync(Mail.Text, Password.Text);
            EntryToMailPage();

            // Unsubscribing first keeps a repeated button press from stacking callbacks that would
            // each insert the row.
            MessagingCenter.Unsubscribe<App, int>(Application.Current, "RegistrationPage");
            MessagingCenter.Subscribe<App, int>(Application.Current, "RegistrationPage", (snd,arg) => {

                // Any value other than 1 leaves the registration untouched.
                if(arg == 1)
                {

            try
            {
                Data.DB db = new Data.DB();

                MySqlCommand command = new MySqlCommand("INSERT INTO `users` (`Name`, `Surname`, `MiddleName`, `Email`, `Password`) " +
                "VALUES (@DBName, @DBSurName, @DBMiddleName, @DBEmail, @DBPassword);",
                db.getConnection());

                command.Parameters.Add("@DBName", MySqlDbType.VarChar).Value = Name.Text;
                command.Parameters.Add("@DBSurname", MySqlDbType.VarChar).Value = Surname.Text;
                command.Parameters.Add("@DBMiddleName", MySqlDbType.VarChar).Value = MiddleName.Text;
                command.Parameters.Add("@DBEmail", MySqlDbType.VarChar).Value = Mail.Text;
                command.Parameters.Add("@DBPassword", MySqlDbType.VarChar).Value = Password.Text;

                // The connection opens only after every parameter is bound.
                db.openConnection();

                    string NameOfUserString = Surname.Text + " " + Name.Text + " " + MiddleName.Text;
                    string ManualsIsReadString = "00000000000";

                    try
                    {
                    // ExecuteNonQuery returns the affected row count; only exactly 1 counts as
                    // success, and any other count shows nothing.
                    if (command.ExecuteNonQuery() == 1)
                {
                            if (SaveEntryData == true)
                            {
                                try
                                {
                                    // Properties.Add throws if a key already exists; the catch
                                    // shows that message instead of aborting the success path.
                                    Application.Current.Properties.Add("NameOfUser", NameOfUserString);
                                    Application.Current.Properties.Add("ManualsIsReadString", ManualsIsReadString);
                                }catch(Exception ex)
                                {
                                    ShowError(ex.Message);
                                }
                            }

                    Success();
                    // Replacing MainPage discards the current navigation and modal stack.
                    Application.Current.MainPage = new DravoTec.Pages.AccountEntrance();
                }
                    }
                    catch (MySqlException ex) when (ex.ErrorCode == MySqlErrorCode.DuplicateKeyEntry)
                    {
                        EmailAlreadyExists();
                    }

                db.closeConnection();
            }
            catch
            {
                // Catches connection failures and any other exception from the insert.
                SomethingWentWrong();
            }

                }
            });

        }
        async void EntryToMailPage()
        {
            await Navigation.PushModalAsync(new DravoTec.Pages.MailAccess(Mail.Text));
        }
        /// <summary>
        /// Writes the email and password to isolated storage, then persists
        /// Application.Current.Properties.
        /// </summary>
        async void SavePropertiesAsync(string UserEmail, string UserPassword)
        {
            Data.IsolatedStorageWork.SaveDataInStorage(new string[] { UserEmail, UserPassword });
            await Application.Current.SavePropertiesAsync();
        }
        /// <summary>
        /// Sets the flag only when "Да" is chosen; "Нет" leaves it unchanged.
        /// </summary>
        async void AccountYesNo()
        {
            if (await DisplayAlert("Действие с аккаунтом", "Вы хотите сохранить данные для дальнейшего автоматического входа?", "Да", "Нет"))
            {
                SaveEntryData = true;
            }
        }
        /// <summary>
        /// These async void helpers let synchronous code and the message callback show an alert
        /// without awaiting it.
        /// </summary>
        async void Success()
        {
            await DisplayAlert("Внимание", "Аккаунт был создан", "ок");
        }
        async void ShowError(string Message)
        {
            await DisplayAlert("Ошибка", Message, "ок");
        }
        async void EmailAlreadyExists()
        {
            await DisplayAlert("Внимание,", "Проверьте правильность введённой электронной почты, такая почта уже существует", "ок");
        }
        async void SomethingWentWrong()
        {
            await DisplayAlert("Внимание!", "Что-то пошло не так...", "ок");
        }
    }
}
