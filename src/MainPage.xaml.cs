/*
 * Tapping the start button reads the stored email and password and looks them up in the users
 * table. On a match, the user's name, reading and exam data and two payment flags are copied into
 * Application.Current.Properties, and the root page becomes PersonalAccounting. If no row matches,
 * the registration page is pushed modally. If anything throws, an alert is shown and the
 * properties are cleared before the registration page is pushed. The query runs twice: through the
 * adapter into a DataTable, whose row count picks the branch, and through a reader that supplies
 * the field values.
 */
using DravoTec.Data;
using System;
using System.Data;
using MySqlConnector;
using Xamarin.Forms;

namespace DravoTec
{
    public partial class MainPage : ContentPage
    {
        public MainPage()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            StartButton.Clicked += OpenRegistrationFormFirst;
        }
        [Obsolete]
        private void OpenRegistrationFormFirst(object sender, EventArgs e)
        {
            TryToEnter();
        }
        [Obsolete]
        private async void TryToEnter()
        {
            try
            {
                string UserEmail = IsolatedStorageWork.LoadDataFromStorage("Email");
                string UserPassword = IsolatedStorageWork.LoadDataFromStorage("Password");

                DB db = new DB();
                DataTable table = new DataTable();
                MySqlDataAdapter adapter = new MySqlDataAdapter();
                // The stored credentials go in as parameters rather than being concatenated into
                // the SQL text.
                MySqlCommand command = new MySqlCommand("SELECT * FROM `users` WHERE `Email` = @UserEmail AND `Password` = @UserPassword", db.getConnection());
                command.Parameters.Add("@UserEmail", MySqlDbType.VarChar).Value = UserEmail;
                command.Parameters.Add("@UserPassword", MySqlDbType.VarChar).Value = UserPassword;

                adapter.SelectCommand = command;
                // The filled table is used only for its row count.
                adapter.Fill(table);

                db.openConnection();
                MySqlDataReader reader = command.ExecuteReader();
                // These defaults survive only if the reader returns no rows.
                String NameLocal = "FullName";
                Boolean SuccessLabel = false, SuccessLabelSPay = false;
                String ManualsIsReadLocal = "ManualsIsRead";
                String ExamListLocal = "ExamList";
                String ExamListWithEventsLocal = "";
                String StatisticStudentNamesLocal = "";

                if (reader.HasRows)
                {
                    // If several rows match, the last row read overwrites the values of the
                    // earlier ones.
                    while (reader.Read())
                    {
                        // Values are read by column position, so these indexes depend on the
                        // column order of the users table.
                        object Name = reader.GetValue(1);
                        object Famile = reader.GetValue(2);
                        object MiddleName = reader.GetValue(3);
                        object SuccessLabelLocal = reader.GetValue(7);
                        object SuccessLabelSPayLocal = reader.GetValue(11);
                        object ManualsIsReadLocalReader = reader.GetValue(8);
                        object ExamListReader = reader.GetValue(10);
                        object ExamListWithEventsReader = reader.GetValue(12);
                        object StatisticStudentNames = reader.GetValue(13);
                        // Parts are joined surname first, so columns 2, 1 and 3 holding "B", "A"
                        // and "C" give "B A C". A DBNull part turns into an empty string, leaving
                        // extra spaces.
                        NameLocal =
                            Famile?.ToString() + " " + Name?.ToString() + " " + MiddleName?.ToString();
                        ManualsIsReadLocal = Convert.ToString(ManualsIsReadLocalReader);

                        ExamListLocal = Convert.ToString(ExamListReader);

                        // Convert.ToBoolean on a DBNull value throws, which sends control to the
                        // catch block.
                        SuccessLabel = Convert.ToBoolean(SuccessLabelLocal);
                        SuccessLabelSPay = Convert.ToBoolean(SuccessLabelSPayLocal);

                        ExamListWithEventsLocal = Convert.ToString(ExamListWithEventsReader);
                        StatisticStudentNamesLocal = Convert.ToString(StatisticStudentNames);
                    }
                }
                db.closeConnection();

                if (table.Rows.Count > 0)
                {
                    // Each key is removed before Add because Add throws if the key already exists.
                    Application.Current.Properties.Remove("NameOfUser");
                    Application.Current.Properties.Add("NameOfUser", NameLocal);
                    Application.Current.Properties.Remove("ManualsIsReadString");
                    Application.Current.Properties.Add("ManualsIsReadString", ManualsIsReadLocal);
                    Application.Current.Properties.Remove("ExamList");
                    Application.Current.Properties.Add("ExamList", ExamListLocal);
                    Application.Current.Properties.Remove("UserPay");
                    Application.Current.Properties.Add("UserPay", SuccessLabel);
                    Application.Current.Properties.Remove("UserSPay");
                    Application.Current.Properties.Add("UserSPay", SuccessLabelSPay);
                    // NumberOfRightAnswer is cleared here and not set again.
                    Application.Current.Properties.Remove("NumberOfRightAnswer");
                    CheckXML.Check(ExamListWithEventsLocal, 3000);
                    CheckXML.Check(StatisticStudentNamesLocal, 20000);
                    // Setting the root page, rather than pushing one, leaves no back navigation to
                    // this page.
                    Application.Current.MainPage = new PersonalAccounting();
                }
                else
                {
                    await this.Navigation.PushModalAsync(new RegistrationFirstStep());
                }
            }
            catch (Exception ex)
            {
                await DisplayAlert("Внимание!", ex.Message, "ок");
                // Clearing all properties keeps a half-written session from surviving the failure.
                Application.Current.Properties.Clear();
                await this.Navigation.PushModalAsync(new RegistrationFirstStep());
            }
        }
    }
}
