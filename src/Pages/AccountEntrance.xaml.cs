/*
 * Signs a user in from the entry page. Once both fields are filled, it looks up the users table by
 * email and password. It copies the matched row's columns into Application.Current.Properties,
 * hands the row's two paths to CheckXML.Check and stores the email and password through
 * IsolatedStorageWork before opening PersonalAccounting modally. A checkbox toggles password
 * masking, the registration button pops this modal page, and failures appear as alerts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DravoTec.Data;
using MySqlConnector;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DravoTec.Pages
{ 
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountEntrance : ContentPage
    {
        public AccountEntrance()
        {
            this.InitializeComponent();
            this.SetValue(NavigationPage.HasNavigationBarProperty, false);
            RegistrationButton.Clicked += RegistrationButton_click;
            CheckBoxShowPassword.CheckedChanged += ShowPassword;
            EnterButton.Clicked += EnterButton_Click;
        }

        /// <summary>
        /// The password is shown in plain text only while the checkbox is checked.
        /// </summary>
        private void ShowPassword(object sender, EventArgs e)
        {
            if(CheckBoxShowPassword.IsChecked)
            {
                mPassword.IsPassword = false;
            }
            else
            {
                mPassword.IsPassword = true;
            }
        }

        private async void RegistrationButton_click(object sender, EventArgs e)
        {
            await Navigation.PopModalAsync();
        }

        private async void EnterButton_Click(object sender, EventArgs e)
        {
            // Whitespace-only text passes this check. The else-if is the exact complement, so
            // every other input reaches the alert.
            if (mEmail.Text != "" && mPassword.Text != "" && mEmail.Text != null && mPassword.Text != null)
            {
                // EnterToApp is async void and is not awaited, so it reports its own errors
                // through alerts.
                EnterToApp(mEmail.Text, mPassword.Text);
            } 
            else if(mEmail.Text == "" || mPassword.Text == "" || mEmail.Text == null || mPassword.Text == null)
            {
                await DisplayAlert("Внимание!", "Заполните все поля!", "Ок");
            }
        }

        /// <summary>
        /// Success is decided by the DataTable row count, while the reader supplies the column
        /// values, so the same query runs twice.
        /// </summary>
        private async void EnterToApp(string mEmail, string mPassword)
        {
            try
            {
                
                DB dB = new DB();

                DataTable dataTable = new DataTable();

                
                MySqlDataAdapter mySqlDataAdapter = new MySqlDataAdapter();

            
                // The email and password are bound as VarChar parameters rather than spliced into
                // the SQL text.
                MySqlCommand mySqlCommand = new MySqlCommand("SELECT * FROM `users` WHERE `Email` = @UserEmail AND `Password` = @UserPassword", dB.getConnection());
                mySqlCommand.Parameters.Add("@UserEmail", MySqlDbType.VarChar).Value = mEmail;
                mySqlCommand.Parameters.Add("@UserPassword", MySqlDbType.VarChar).Value = mPassword;

            
                mySqlDataAdapter.SelectCommand = mySqlCommand;

            
                // The adapter opens and closes the connection itself when it is closed, which is
                // why Fill runs before openConnection.
                mySqlDataAdapter.Fill(dataTable);
                dB.openConnection();

            

                // ExecuteReader needs the connection that was opened just above.
                MySqlDataReader mySqlData = mySqlCommand.ExecuteReader();

                // These defaults remain only when no row matches, and in that case the branch at
                // the row-count check is skipped.
                string ManualsIsReadString = "00000000000";
                string mfullName = "FullName";
                string memail = "Email";
                string mpassword = "Password";
                bool buy = false;
                bool buyS = false;
                string ExamList = "ExamList";
                string pathPlayerInfo = "";
                string pathCompanyInfo = "";

                if (mySqlData.HasRows)
                {
                    // When several rows match, the values from the last row read overwrite the
                    // earlier ones.
                    while (mySqlData.Read())
                    {
                        mySqlData.GetValue(0);
                        var firstName = mySqlData.GetValue(1);
                        var lastName = mySqlData.GetValue(2);
                        var fatherName = mySqlData.GetValue(3);
                        var passwordUser = mySqlData.GetValue(4);
                        var emailUser = mySqlData.GetValue(5);
                        mySqlData.GetValue(6);
                        var buyC = mySqlData.GetValue(7); 
                        var IsReadManualString = mySqlData.GetValue(8);
                        mySqlData.GetValue(9);
                        var ExamListC = mySqlData.GetValue(10);
                        var buyCS = mySqlData.GetValue(11);
                        var path = mySqlData.GetValue(12);
                        var path2 = mySqlData.GetValue(13);

                        ManualsIsReadString = Convert.ToString(IsReadManualString);
                        // Columns 2, 1 and 3 are joined with spaces in that order, so values "B",
                        // "A" and "C" give "A B C".
                        mfullName = lastName + " " + firstName + " " + fatherName;
                        memail = Convert.ToString(emailUser);
                        mpassword = Convert.ToString(passwordUser);
                        // Convert.ToBoolean throws on a DBNull column, which sends control to the
                        // outer catch.
                        buy = Convert.ToBoolean(buyC);
                        buyS = Convert.ToBoolean(buyCS);
                        ExamList = Convert.ToString(ExamListC);
                        pathPlayerInfo = Convert.ToString(path);
                        pathCompanyInfo = Convert.ToString(path2);

                    }
                }

                mySqlData.Close();

                
                dB.closeConnection();

                if (dataTable.Rows.Count > 0)
                {
                    try
                    {

                        // Each key is removed before it is added because Add throws when the key
                        // already exists. NumberOfRightAnswer is removed and not re-added, which
                        // clears any earlier value.
                        Application.Current.Properties.Remove("NameOfUser");
                        Application.Current.Properties.Add("NameOfUser", mfullName);
                        Application.Current.Properties.Remove("ManualsIsReadString");
                        Application.Current.Properties.Add("ManualsIsReadString", ManualsIsReadString);
                        Application.Current.Properties.Remove("ExamList");
                        Application.Current.Properties.Add("ExamList", ExamList);
                        Application.Current.Properties.Remove("UserPay");
                        Application.Current.Properties.Add("UserPay", buy);
                        Application.Current.Properties.Remove("UserSPay");
                        Application.Current.Properties.Add("UserSPay", buyS);
                        Application.Current.Properties.Remove("NumberOfRightAnswer");

                        // The email and password read back from the row, not the typed text, are
                        // what get saved to storage.
                        string[] buff = {memail, mpassword};

                        CheckXML.Check(pathPlayerInfo, 3000);
                        CheckXML.Check(pathCompanyInfo, 20000);
                        IsolatedStorageWork.SaveDataInStorage(buff);
                    }
                    catch (Exception ex)
                    {
                        // A failure while storing or checking is shown, but navigation below still
                        // proceeds.
                        await DisplayAlert("Ошибка", ex.Message, "ок");
                    }

                    // This is reached only when at least one row matched.
                    await Navigation.PushModalAsync(new PersonalAccounting());
                }
            }
            catch (Exception e)
            {
                // Catches connection, query and conversion failures, so nothing is stored and no
                // navigation happens.
                await DisplayAlert("Ошибка", e.Message, "ок");
            }
        }
    }
}
