/*
 * Drives a chapter list for a manual. Eleven chapter buttons each map to an index from 0 to 10 in
 * a progress array, and a click opens that chapter's document in the browser and marks it read. On
 * construction, the stored read-string from the application properties is replayed to gray out
 * chapters already read. After that, every button is disabled when UserPay converts to false. A
 * click sets the flag, grays the button and rewrites the read-string, both in the application
 * properties and in the users row matched by the saved email and password; the test page opens
 * only once all eleven flags are set.
 */
using System;
using System.Collections.Generic;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using MySqlConnector;
using Xamarin.Essentials;
using DravoTec.WorkWithAppData;
using DravoTec.Data;

using DravoTec.Pages;

namespace DravoTec
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Methodichka : Grid
    {
        #region Переменные
        /// <summary>
        /// One flag per chapter button, with index 0 for Chapter_1_7 through 10 for Chapter_17. Its
        /// length drives every loop here, so it must match the button count and the read-string's
        /// minimum length.
        /// </summary>
        bool[] ReadingProgress = new bool[11];
        /// <summary>
        /// Read-string of '0' and '1' characters, where position i belongs to chapter index i. It
        /// is read once, before the constructor body, so a missing ManualsIsReadString key throws
        /// during construction outside any catch.
        /// </summary>
        string ManualsIsReading = Convert.ToString(Application.Current.Properties["ManualsIsReadString"]);
        #endregion
        public Methodichka()
        {
            #region Конструкторы
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);

            // Stores this instance's fresh array only when no entry exists. The Remove does
            // nothing because the key is absent, and an existing entry is left untouched.
            if (!Application.Current.Properties.ContainsKey("ReadingProgress"))
            {
                Application.Current.Properties.Remove("ReadingProgress");
                Application.Current.Properties.Add("ReadingProgress", ReadingProgress);
            }
            // The stored read-string is replayed before the payment check, so chapters already
            // read are grayed even if their buttons are then disabled.
            CheckStringManualsFromDB();

            // проверка оплаты
            checkePay();


            // Each handler passes a fixed index to ChangeButtonCollorDB, in button order from 0 to
            // 10.
            Chapter_1_7.Clicked += Chapter_1_7_Clicked;
            Chapter_8.Clicked += Chapter_8_Clicked;
            Chapter_9.Clicked += Chapter_9_Clicked;
            Chapter_10.Clicked += Chapter_10_Clicked;
            Chapter_11.Clicked += Chapter_11_Clicked;
            Chapter_12.Clicked += Chapter_12_Clicked;
            Chapter_13.Clicked += Chapter_13_Clicked;
            Chapter_14.Clicked += Chapter_14_Clicked;
            Chapter_15.Clicked += Chapter_15_Clicked;
            Chapter_16.Clicked += Chapter_16_Clicked;
            Chapter_17.Clicked += Chapter_17_Clicked;
            #endregion
        }



        /// <summary>
        /// Disables every chapter button when UserPay converts to false. A missing key throws, and
        /// its message is shown on a modal ErrorPage instead.
        /// </summary>
        private async void checkePay() //проверка платы
        {
            try
            {
                if (!Convert.ToBoolean(Application.Current.Properties["UserPay"]))
                {
                    Chapter_1_7.IsEnabled = false;
                    Chapter_8.IsEnabled = false;
                    Chapter_9.IsEnabled = false;
                    Chapter_10.IsEnabled = false;
                    Chapter_11.IsEnabled = false;
                    Chapter_12.IsEnabled = false;
                    Chapter_13.IsEnabled = false;
                    Chapter_14.IsEnabled = false;
                    Chapter_15.IsEnabled = false;
                    Chapter_16.IsEnabled = false;
                    Chapter_17.IsEnabled = false;
                }
                Convert.ToBoolean(Application.Current.Properties["UserSPay"]);
            }
            catch (Exception err)
            {
                await Navigation.PushModalAsync(new ErrorPage(err.Message));
            }
        }
        /// <summary>
        /// Marks each index from 0 to 10 whose character is '1' with Update false, so replaying
        /// stored progress writes nothing back. A string shorter than eleven characters throws at
        /// the first missing index after the earlier chapters are already marked, and the error
        /// page is shown. Example: "10100000000" grays Chapter_1_7 and Chapter_9.
        /// </summary>
        private async void CheckStringManualsFromDB() //Заполняем массив план обучения по данным с БД
        {
            try
            {
                for (int i = 0; i < ReadingProgress.Length; i++)
                {
                    if (ManualsIsReading[i] == '1')
                    {
                        ChangeButtonCollorDB(i, false);
                    }
                }
            }
            catch (Exception err)
            {
                await Navigation.PushModalAsync(new ErrorPage(err.Message));
            }

        }
        /// <summary>
        /// Receives a 1-based lesson number, so button index 0 is recorded as lesson 1 under the
        /// ReadingProgress key.
        /// </summary>
        private void ChapterIsRead(int NumberOfLesson)//Указание что глава или лабораторная пройдены
        {
            ReadData.WriteBoolData("ReadingProgress", NumberOfLesson);
        }



        #region Event
        /// <summary>
        /// Each chapter handler opens its document through the platform browser, then marks its
        /// fixed index read with Update true, which also persists the read-string.
        /// </summary>
        private void Chapter_1_7_Clicked(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("https://manuals.example/docs/chapter-1-7.pdf"));
            ChangeButtonCollorDB(0, true);
        }
        private void Chapter_8_Clicked(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("https://manuals.example/docs/chapter-8.pdf"));
            ChangeButtonCollorDB(1, true);
        }
        private void Chapter_9_Clicked(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("https://manuals.example/docs/chapter-9.pdf"));
            ChangeButtonCollorDB(2, true);
        }
        private void Chapter_10_Clicked(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("https://manuals.example/docs/chapter-10.pdf"));
            ChangeButtonCollorDB(3, true);
        }
        private void Chapter_11_Clicked(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("https://manuals.example/docs/chapter-11.pdf"));
            ChangeButtonCollorDB(4, true);
        }
        private void Chapter_12_Clicked(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("https://manuals.example/docs/chapter-12.pdf"));
            ChangeButtonCollorDB(5, true);
        }
        private void Chapter_13_Clicked(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("https://manuals.example/docs/chapter-13.pdf"));
            ChangeButtonCollorDB(6, true);
        }
        private void Chapter_14_Clicked(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("https://manuals.example/docs/chapter-14.pdf"));
            ChangeButtonCollorDB(7, true);
        }
        private void Chapter_15_Clicked(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("https://manuals.example/docs/chapter-15.pdf"));
            ChangeButtonCollorDB(8, true);
        }
        private void Chapter_16_Clicked(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("https://manuals.example/docs/chapter-16.pdf"));
            ChangeButtonCollorDB(9, true);
        }
        private void Chapter_17_Clicked(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("https://manuals.example/docs/chapter-17.pdf"));
            ChangeButtonCollorDB(10, true);
        }
        /// <summary>
        /// Does nothing when any chapter is unread; the questions list is pushed modally only with
        /// all eleven flags set.
        /// </summary>
        private async void ToTest_CLicked(object sender, EventArgs e)
        {
            if (CheckAllMaterialsIsRead())
            {
                await Navigation.PushModalAsync(new QustionsList());
            }
        }

        /// <summary>
        /// Scans every flag without stopping early and returns true only if none is false. For
        /// example, ten chapters read and one unread gives false.
        /// </summary>
        private bool CheckAllMaterialsIsRead()
        {
            bool IsRead = true;
            for (int i = 0; i < ReadingProgress.Length; i++)
            {
                if (!ReadingProgress[i])
                {
                    IsRead = false;
                }
            }
            return IsRead;
        }

        /// <summary>
        /// Saves progress in two independent stages, each with its own error page: first the
        /// read-string in the application properties, then the database row.
        /// </summary>
        private async void UpdateToDBInfoAboutReadingMaterials()
        {
            // Only the first eleven positions are overwritten, and any characters past index 10
            // keep their value. If the string is shorter, the loop throws and ManualsIsReading
            // keeps its old value, which the database stage then still sends.
            char[] SendString = ManualsIsReading.ToCharArray();
            try
            {
                // Example: flags set at 0 and 2 over "00000000000" yield "10100000000".
                for (int i = 0; i < ReadingProgress.Length; i++)
                {
                    if (ReadingProgress[i])
                    {
                        SendString[i] = '1';
                    }
                    else
                    {
                        SendString[i] = '0';
                    }
                }
                ManualsIsReading = new string(SendString);
                // Remove comes before Add because Add throws when the key already exists.
                Application.Current.Properties.Remove("ManualsIsReadString");
                Application.Current.Properties.Add("ManualsIsReadString", ManualsIsReading);

            }
            catch (Exception err)
            {
                await Navigation.PushModalAsync(new ErrorPage(err.Message));
            }
            try
            {
                // The row must match both saved credentials; if none matches, the update changes
                // zero rows and raises no error.
                string Email = IsolatedStorageWork.LoadDataFromStorage("Email");
                string Password = IsolatedStorageWork.LoadDataFromStorage("Password");

                DB DBObject = new DB();

                // Email, password and read-string go in as parameters rather than being spliced
                // into the SQL text.
                MySqlCommand command = new MySqlCommand("UPDATE `users` SET `ReadTheManuals` = @ManualString WHERE `Email` = @DBEmail AND `Password` = @DBPassword", DBObject.getConnection());

                command.Parameters.Add("@DBEmail", MySqlDbType.VarChar).Value = Email;
                command.Parameters.Add("@DBPassword", MySqlDbType.VarChar).Value = Password;
                command.Parameters.Add("@ManualString", MySqlDbType.VarChar).Value = ManualsIsReading;

                DBObject.openConnection();
                command.ExecuteNonQuery();
                DBObject.closeConnection();
            }
            catch (Exception err)
            {
                await Navigation.PushModalAsync(new ErrorPage(err.Message));
            }
        }
        #endregion

        /// <summary>
        /// Handles one chapter. It sets the flag first so that a following database update already
        /// includes it, then records the 1-based lesson, optionally persists, and finally grays the
        /// matching button. An index outside 0 to 10 throws at the array write before anything else
        /// happens, and the switch has no default.
        /// </summary>
        private void ChangeButtonCollorDB(int NumberOfButton, bool Update)
        {
            ReadingProgress[NumberOfButton] = true;

            ChapterIsRead(NumberOfButton + 1);
            if (Update)
            {
                UpdateToDBInfoAboutReadingMaterials();
            }

            switch (NumberOfButton)
            {
                case (0):
                    {
                        Chapter_1_7.BackgroundColor = Color.LightGray;
                        break;
                    }
                case (1):
                    {
                        Chapter_8.BackgroundColor = Color.LightGray;
                        break;
                    }
                case (2):
                    {
                        Chapter_9.BackgroundColor = Color.LightGray;
                        break;
                    }
                case (3):
                    {
                        Chapter_10.BackgroundColor = Color.LightGray;
                        break;
                    }
                case (4):
                    {
                        Chapter_11.BackgroundColor = Color.LightGray;
                        break;
                    }
                case (5):
                    {
                        Chapter_12.BackgroundColor = Color.LightGray;
                        break;
                    }
                case (6):
                    {
                        Chapter_13.BackgroundColor = Color.LightGray;
                        break;
                    }
                case (7):
                    {
                        Chapter_14.BackgroundColor = Color.LightGray;
                        break;
                    }
                case (8):
                    {
                        Chapter_15.BackgroundColor = Color.LightGray;
                        break;
                    }
                case (9):
                    {
                        Chapter_16.BackgroundColor = Color.LightGray;
                        break;
                    }
                case (10):
                    {
                        Chapter_17.BackgroundColor = Color.LightGray;
                        break;
                    }
            }
        }
    }
}
