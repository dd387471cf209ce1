/*
 * Colours thirty question buttons by the user's stored answers. The constructor parses a stored
 * digit string of answers, paints each button green or red against a fixed answer key, and
 * publishes the parsed array and the key in Application.Current.Properties under "Answers" and
 * "RightAnswers". While nothing has been answered, it listens for "OpenPage" messages and greys
 * the button whose zero-based index arrives. Question buttons open modal question pages. The main
 * button either grades a complete test and saves it through SQLWorkWithDB or, once confirmed,
 * resets the saved answers to zeros.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using DravoTec.Data;
using DravoTec.Pages_with_qustions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;

namespace DravoTec
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QustionsList : ContentPage
    {
        /// <summary>
        /// Fill colour for buttons whose stored answer matches the key; changeColorRight applies
        /// it.
        /// </summary>
        Color GreenApp = ColorConverters.FromHex("#98E424");
        /// <summary>
        /// Parsed answers, one slot per question button, with index 0 for question 1. Its length of
        /// 30 sets how many characters the constructor reads from "ExamList", and a value of 0
        /// means the question has no answer.
        /// </summary>
        int[] Answers = new int[30];
        /// <summary>
        /// Builds the page state in a fixed order: the answer key, then the parsed answers and
        /// colours, then the "OpenPage" subscription, then the array published under "Answers",
        /// then the click wiring. Throws if "ExamList" is missing, is shorter than 30 characters,
        /// or holds a non-digit, because each character is indexed and converted on its own.
        /// </summary>
        public QustionsList()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);

            Boolean HaveAnswers = false; //Отвечал ли пользователь на вопрос? = нет

            object ToStore = ""; //Сохранение данных о ответах на вопросы

            // The key is seeded only when Properties lacks it; later page instances reuse the
            // stored array rather than this literal.
            if (!Application.Current.Properties.TryGetValue("RightAnswers", out ToStore))
            {
                // Expected answer per question, zero-based: entry 0 is 2 for question 1, and entry
                // 29 is 4 for question 30. All entries are 1 to 4, so an unanswered 0 never counts
                // as right.
                ToStore = new int[] {    2, 3, 3, 1, 1, 1, 2, 1, 2, 3,
                                         2, 1, 3, 3, 1, 1, 2, 3, 4, 1,
                                         2, 4, 4, 3, 3, 2, 3, 4, 4, 4 };
                Application.Current.Properties.Add("RightAnswers", ToStore);
            }
            // Read back from Properties so the same array is used whether it was just added or was
            // already stored.
            int[] RightAnswers = (int[])Application.Current.Properties["RightAnswers"]; 
            var Answers_dok = (string)Application.Current.Properties["ExamList"]; //Получение строки ответов из Properties
            for (int i = 0; i < Answers.Length; i++)
            {
                // Each character becomes one answer: for "2301..." slot 0 gets 2, slot 1 gets 3,
                // slot 2 gets 0 and slot 3 gets 1. Converting through a string yields the digit's
                // value rather than its character code.
                Answers[i] = Convert.ToInt32(Convert.ToString(Answers_dok[i])); //Создание массива ответов из строки

                // A non-zero answer recolours all thirty buttons from the slots parsed so far.
                // Slots not yet parsed are still 0 and turn red, and the call made for the last
                // non-zero slot leaves the final colours. If every character is 0, no colours or
                // label change are applied here.
                if(Answers[i] != 0) //Были ли ответы вообще
                {
                    ChengeColorRightOrNot(Answers, RightAnswers);
                    // The label doubles as the mode flag read by TakeTheTest_Click: "Пересдать!"
                    // selects the retake path instead of grading.
                    if (TakeTheTest.Text == "Сдать!")
                    {
                        TakeTheTest.Text = "Пересдать!";
                    }
                    if (!HaveAnswers)
                    {
                        HaveAnswers = true; //Отвечал = да
                    }
                }
            }
            // Clears any array left by an earlier page instance so the Add further down does not
            // meet an existing key.
            Application.Current.Properties.Remove("Answers");
            // The subscriber is Application.Current rather than this page, so this removes a
            // handler registered by any earlier instance. At most one live handler then points at
            // the current buttons.
            MessagingCenter.Unsubscribe<App, int>(Application.Current, "OpenPage");
            // When saved answers exist, no handler is registered, so "OpenPage" messages leave the
            // green and red colours alone.
            if (!HaveAnswers)
            {
                MessagingCenter.Subscribe<App, int>(Application.Current, "OpenPage", (snd, arg) =>
                {
                    // arg is a zero-based index, so message value 4 greys Qustion5. Values outside
                    // 0 to 29 change nothing.
                    switch (arg)
                    {
                        case 0:
                            Qustion1.BackgroundColor = Color.Gray;
                            break;
                        case 1:
                            Qustion2.BackgroundColor = Color.Gray;
                            break;
                        case 2:
                            Qustion3.BackgroundColor = Color.Gray;
                            break;
                        case 3:
                            Qustion4.BackgroundColor = Color.Gray;
                            break;
                        case 4:
                            Qustion5.BackgroundColor = Color.Gray;
                            break;
                        case 5:
                            Qustion6.BackgroundColor = Color.Gray;
                            break;
                        case 6:
                            Qustion7.BackgroundColor = Color.Gray;
                            break;
                        case 7:
                            Qustion8.BackgroundColor = Color.Gray;
                            break;
                        case 8:
                            Qustion9.BackgroundColor = Color.Gray;
                            break;
                        case 9:
                            Qustion10.BackgroundColor = Color.Gray;
                            break;
                        case 10:
                            Qustion11.BackgroundColor = Color.Gray;
                            break;
                        case 11:
                            Qustion12.BackgroundColor = Color.Gray;
                            break;
                        case 12:
                            Qustion13.BackgroundColor = Color.Gray;
                            break;
                        case 13:
                            Qustion14.BackgroundColor = Color.Gray;
                            break;
                        case 14:
                            Qustion15.BackgroundColor = Color.Gray;
                            break;
                        case 15:
                            Qustion16.BackgroundColor = Color.Gray;
                            break;
                        case 16:
                            Qustion17.BackgroundColor = Color.Gray;
                            break;
                        case 17:
                            Qustion18.BackgroundColor = Color.Gray;
                            break;
                        case 18:
                            Qustion19.BackgroundColor = Color.Gray;
                            break;
                        case 19:
                            Qustion20.BackgroundColor = Color.Gray;
                            break;
                        case 20:
                            Qustion21.BackgroundColor = Color.Gray;
                            break;
                        case 21:
                            Qustion22.BackgroundColor = Color.Gray;
                            break;
                        case 22:
                            Qustion23.BackgroundColor = Color.Gray;
                            break;
                        case 23:
                            Qustion24.BackgroundColor = Color.Gray;
                            break;
                        case 24:
                            Qustion25.BackgroundColor = Color.Gray;
                            break;
                        case 25:
                            Qustion26.BackgroundColor = Color.Gray;
                            break;
                        case 26:
                            Qustion27.BackgroundColor = Color.Gray;
                            break;
                        case 27:
                            Qustion28.BackgroundColor = Color.Gray;
                            break;
                        case 28:
                            Qustion29.BackgroundColor = Color.Gray;
                            break;
                        case 29:
                            Qustion30.BackgroundColor = Color.Gray;
                            break;
                    }
                });
            }
            // Published after parsing so that TakeTheTest_Click reads this same array back under
            // "Answers".
            Application.Current.Properties.Add("Answers", Answers);

            #region Обработка нажатийй на кнопки
            // Each button has its own handler. The handlers differ only in the question number and
            // the page type they open.
            Qustion1.Clicked += Qustion1_Click;
            Qustion2.Clicked += Qustion2_Click;
            Qustion3.Clicked += Qustion3_Click;
            Qustion4.Clicked += Qustion4_Click;
            Qustion5.Clicked += Qustion5_Click;
            Qustion6.Clicked += Qustion6_Click;
            Qustion7.Clicked += Qustion7_Click;
            Qustion8.Clicked += Qustion8_Click;
            Qustion9.Clicked += Qustion9_Click;
            Qustion10.Clicked += Qustion10_Click;
            Qustion11.Clicked += Qustion11_Click;
            Qustion12.Clicked += Qustion12_Click;
            Qustion13.Clicked += Qustion13_Click;
            Qustion14.Clicked += Qustion14_Click;
            Qustion15.Clicked += Qustion15_Click;
            Qustion16.Clicked += Qustion16_Click;
            Qustion17.Clicked += Qustion17_Click;
            Qustion18.Clicked += Qustion18_Click;
            Qustion19.Clicked += Qustion19_Click;
            Qustion20.Clicked += Qustion20_Click;
            Qustion21.Clicked += Qustion21_Click;
            Qustion22.Clicked += Qustion22_Click;
            Qustion23.Clicked += Qustion23_Click;
            Qustion24.Clicked += Qustion24_Click;
            Qustion25.Clicked += Qustion25_Click;
            Qustion26.Clicked += Qustion26_Click;
            Qustion27.Clicked += Qustion27_Click;
            Qustion28.Clicked += Qustion28_Click;
            Qustion29.Clicked += Qustion29_Click;
            Qustion30.Clicked += Qustion30_Click;
            TakeTheTest.Clicked += TakeTheTest_Click;
            #endregion
        }
        /// <summary>
        /// Compares the two arrays slot by slot and paints each button. The loop runs over
        /// RightAnswers, so Answers must hold at least as many entries; here both hold 30. For
        /// example, Answers[0] = 2 equals RightAnswers[0] = 2, so Qustion1 turns green, while
        /// Answers[1] = 0 against 3 turns Qustion2 IndianRed.
        /// </summary>
        private void ChengeColorRightOrNot(int[] Answers, int[] RightAnswers)
        {
            for (int i = 0; i < RightAnswers.Length; i++)
            {
                if (Answers[i] == RightAnswers[i])
                {
                    changeColorRight(i);
                }
                else
                {
                    changeColorNotRight(i);
                }
            }
        }
        /// <summary>
        /// Maps a zero-based index to its button (0 to Qustion1, 29 to Qustion30) and paints it
        /// GreenApp; any other index is ignored.
        /// </summary>
        private void changeColorRight(int NumberOfButton)
        {
            switch (NumberOfButton)
            {
                case 0:
                    Qustion1.BackgroundColor = GreenApp;
                    break;
                case 1:
                    Qustion2.BackgroundColor = GreenApp;
                    break;
                case 2:
                    Qustion3.BackgroundColor = GreenApp;
                    break;
                case 3:
                    Qustion4.BackgroundColor = GreenApp;
                    break;
                case 4:
                    Qustion5.BackgroundColor = GreenApp;
                    break;
                case 5:
                    Qustion6.BackgroundColor = GreenApp;
                    break;
                case 6:
                    Qustion7.BackgroundColor = GreenApp;
                    break;
                case 7:
                    Qustion8.BackgroundColor = GreenApp;
                    break;
                case 8:
                    Qustion9.BackgroundColor = GreenApp;
                    break;
                case 9:
                    Qustion10.BackgroundColor = GreenApp;
                    break;
                case 10:
                    Qustion11.BackgroundColor = GreenApp;
                    break;
                case 11:
                    Qustion12.BackgroundColor = GreenApp;
                    break;
                case 12:
                    Qustion13.BackgroundColor = GreenApp;
                    break;
                case 13:
                    Qustion14.BackgroundColor = GreenApp;
                    break;
                case 14:
                    Qustion15.BackgroundColor = GreenApp;
                    break;
                case 15:
                    Qustion16.BackgroundColor = GreenApp;
                    break;
                case 16:
                    Qustion17.BackgroundColor = GreenApp;
                    break;
                case 17:
                    Qustion18.BackgroundColor = GreenApp;
                    break;
                case 18:
                    Qustion19.BackgroundColor = GreenApp;
                    break;
                case 19:
                    Qustion20.BackgroundColor = GreenApp;
                    break;
                case 20:
                    Qustion21.BackgroundColor = GreenApp;
                    break;
                case 21:
                    Qustion22.BackgroundColor = GreenApp;
                    break;
                case 22:
                    Qustion23.BackgroundColor = GreenApp;
                    break;
                case 23:
                    Qustion24.BackgroundColor = GreenApp;
                    break;
                case 24:
                    Qustion25.BackgroundColor = GreenApp;
                    break;
                case 25:
                    Qustion26.BackgroundColor = GreenApp;
                    break;
                case 26:
                    Qustion27.BackgroundColor = GreenApp;
                    break;
                case 27:
                    Qustion28.BackgroundColor = GreenApp;
                    break;
                case 28:
                    Qustion29.BackgroundColor = GreenApp;
                    break;
                case 29:
                    Qustion30.BackgroundColor = GreenApp;
                    break;
            }
        }
        /// <summary>
        /// Uses the same index-to-button mapping as changeColorRight but paints IndianRed.
        /// </summary>
        void changeColorNotRight(int NumberOfButton)
        {
            switch (NumberOfButton)
            {
                case 0:
                    Qustion1.BackgroundColor = Color.IndianRed;
                    break;
                case 1:
                    Qustion2.BackgroundColor = Color.IndianRed;
                    break;
                case 2:
                    Qustion3.BackgroundColor = Color.IndianRed;
                    break;
                case 3:
                    Qustion4.BackgroundColor = Color.IndianRed;
                    break;
                case 4:
                    Qustion5.BackgroundColor = Color.IndianRed;
                    break;
                case 5:
                    Qustion6.BackgroundColor = Color.IndianRed;
                    break;
                case 6:
                    Qustion7.BackgroundColor = Color.IndianRed;
                    break;
                case 7:
                    Qustion8.BackgroundColor = Color.IndianRed;
                    break;
                case 8:
                    Qustion9.BackgroundColor = Color.IndianRed;
                    break;
                case 9:
                    Qustion10.BackgroundColor = Color.IndianRed;
                    break;
                case 10:
                    Qustion11.BackgroundColor = Color.IndianRed;
                    break;
                case 11:
                    Qustion12.BackgroundColor = Color.IndianRed;
                    break;
                case 12:
                    Qustion13.BackgroundColor = Color.IndianRed;
                    break;
                case 13:
                    Qustion14.BackgroundColor = Color.IndianRed;
                    break;
                case 14:
                    Qustion15.BackgroundColor = Color.IndianRed;
                    break;
                case 15:
                    Qustion16.BackgroundColor = Color.IndianRed;
                    break;
                case 16:
                    Qustion17.BackgroundColor = Color.IndianRed;
                    break;
                case 17:
                    Qustion18.BackgroundColor = Color.IndianRed;
                    break;
                case 18:
                    Qustion19.BackgroundColor = Color.IndianRed;
                    break;
                case 19:
                    Qustion20.BackgroundColor = Color.IndianRed;
                    break;
                case 20:
                    Qustion21.BackgroundColor = Color.IndianRed;
                    break;
                case 21:
                    Qustion22.BackgroundColor = Color.IndianRed;
                    break;
                case 22:
                    Qustion23.BackgroundColor = Color.IndianRed;
                    break;
                case 23:
                    Qustion24.BackgroundColor = Color.IndianRed;
                    break;
                case 24:
                    Qustion25.BackgroundColor = Color.IndianRed;
                    break;
                case 25:
                    Qustion26.BackgroundColor = Color.IndianRed;
                    break;
                case 26:
                    Qustion27.BackgroundColor = Color.IndianRed;
                    break;
                case 27:
                    Qustion28.BackgroundColor = Color.IndianRed;
                    break;
                case 28:
                    Qustion29.BackgroundColor = Color.IndianRed;
                    break;
                case 29:
                    Qustion30.BackgroundColor = Color.IndianRed;
                    break;
            }
        }

        /// <summary>
        /// Branches on the button label set by the constructor. On "Пересдать!" it asks for
        /// confirmation, overwrites the stored answers with thirty zeros and replaces the main page
        /// with PersonalAccounting. Otherwise it grades the answers from Properties, and it saves
        /// them and opens the result page only when all thirty are non-zero.
        /// </summary>
        [Obsolete]
        async void TakeTheTest_Click(object sender, EventArgs e)
        {
            if (TakeTheTest.Text == "Пересдать!")
            {
                if(await DisplayAlert("Предупреждение!", "Вы точно хотите пересдать тест? После начала пересдачи все данные о текущем тесте удалятся", "Да", "Нет"))
                {
                  
                    SQLWorkWithDB MyDatabase = new SQLWorkWithDB();
                    // Thirty zeros match the one-digit-per-question format the constructor parses,
                    // so every question reads as unanswered.
                    MyDatabase.SendAnswers("000000000000000000000000000000");
                    MyDatabase.RewriteDBStringWithAnswers();
                    // Replacing MainPage discards the current navigation stack instead of pushing
                    // on top of it.
                    Application.Current.MainPage = new PersonalAccounting();
                }
            }
            else 
            {
                // This is the array published by the constructor. Both casts fail if another type
                // was stored under either key.
                int[] Answers = (int[])Application.Current.Properties["Answers"]; //Получение ответов пользователя из Properties
                int[] RightAnswers = (int[])Application.Current.Properties["RightAnswers"]; //Получение правильных ответов из Properties
                // Starts true and is cleared by any 0, so one unanswered question blocks grading.
                bool HaveAnswers = true; // На все ли вопросы были даны ответы
                int ScoreOfRightAnswers = 0; //Количество правильных ответов
                // Counts matches only among non-zero answers. For example, 30 non-zero answers
                // with 27 equal to the key give ScoreOfRightAnswers 27 and HaveAnswers true, while
                // a single 0 anywhere leaves HaveAnswers false whatever the score.
                for (int i = 0; i < Answers.Length; i++) //Проверка массива ответов
                {
                    if (Answers[i] != 0) //Ответ был дан
                    {
                        if (Answers[i] == RightAnswers[i])
                        {
                            ScoreOfRightAnswers++;
                        }
                    }
                    else //Ответ не был дан
                    {
                        HaveAnswers = false; 
                    }
                }
                if (HaveAnswers) //Были ли даны все ответы
                {
                    // Removed first so that Add does not clash with a score stored by an earlier
                    // grading.
                    Application.Current.Properties.Remove("NumberOfRightAnswer");
                    Application.Current.Properties.Add("NumberOfRightAnswer", ScoreOfRightAnswers);
                    // SendQustionToDB is async void and cannot be awaited. Its try block has no
                    // await, so SendAnswers is called before control returns here, and an error
                    // alert is awaited only after the push of the result page has begun.
                    SendQustionToDB(Answers);
                    // Pushed modally on top of this page, unlike the retake path, which replaces
                    // MainPage.
                    await Navigation.PushModalAsync(new Pages.YoureResult());
                }
                else
                {
                    // Nothing is saved or stored when an answer is missing, and the user stays on
                    // this page.
                    await DisplayAlert("Внимание!", "Сначала дайте ответы на все вопросы", "ок");
                }
            }
        }

        /// <summary>
        /// Joins the decimal text of each value, so {2, 3, 0} gives "230". Values 0 to 9 keep one
        /// character per question, the layout the constructor reads back one character at a time. A
        /// value of 10 or more would take two characters and shift every later question.
        /// </summary>
        string CreateStringToSendIntoDB(int[] myAnswers)
        {
            string result = "";
            for (int i = 0; i < myAnswers.Length; i++)
            {
                result += Convert.ToString(myAnswers[i]);
            }
            return result;
        }
        /// <summary>
        /// Serialises the answers and passes the string to SQLWorkWithDB.SendAnswers. Any exception
        /// from creating the worker or sending is caught and shown as an alert with its message
        /// rather than escaping the async void method.
        /// </summary>
        async void SendQustionToDB(int[] myAnswers)
        {
            var SavingAnswer = CreateStringToSendIntoDB(myAnswers);
            try
            {
                var worker = new SQLWorkWithDB();
                worker.SendAnswers(SavingAnswer);
            }
            catch (Exception ex)
            {
                await DisplayAlert("Внимание!", ex.Message, "ок");
            }
        }


        /// <summary>
        /// Opens question 1 as a modal page. The number passed is one-based, one more than the
        /// index used for colouring and by "OpenPage".
        /// </summary>
        async void Qustion1_Click(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new QustionPage_1(1));
        }
        async void Qustion2_Click(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new QustionPage_1(2));
        }
        async void Qustion3_Click(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new QustionPage_1(3));
        }
        async void Qustion4_Click(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new QustionPage_1(4));
        }
        async void Qustion5_Click(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new QustionPage_1(5));
        }
        async void Qustion6_Click(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new QustionPage_1(6));
        }
        async void Qustion7_Click(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new QustionPage_1(7));
        }
        async void Qustion8_Click(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new QustionPage_1(8));
        }
        async void Qustion9_Click(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new QustionPage_1(9));
        }
        async void Qustion10_Click(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new QustionPage_1(10));
        }
        async void Qustion11_Click(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new QustionPage_1(11));
        }
        async void Qustion12_Click(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new QustionPage_1(12));
        }
        /// <summary>
        /// Question 13 opens QustionPage_3 instead of QustionPage_1, as question 25 does.
        /// </summary>
        async void Qustion13_Click(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new QustionPage_3(13));
        }                                                       
        async void Qustion14_Click(object sender, EventArgs e)  
        {                                                       
            await Navigation.PushModalAsync(new QustionPage_1(14));
        }
        async void Qustion15_Click(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new QustionPage_1(15));
        }
        async void Qustion16_Click(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new QustionPage_1(16));
        }
        async void Qustion17_Click(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new QustionPage_1(17));
        }
        async void Qustion18_Click(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new QustionPage_1(18));
        }
        async void Qustion19_Click(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new QustionPage_1(19));
        }
        async void Qustion20_Click(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new QustionPage_1(20));
        }
        async void Qustion21_Click(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new QustionPage_1(21));
        }
        async void Qustion22_Click(object sender, EventArgs e)
        {
            // Questions 22 and 23 open QustionPage_2; every handler passes its number in the same
            // way.
            await Navigation.PushModalAsync(new QustionPage_2(22));
        }                                                       
        async void Qustion23_Click(object sender, EventArgs e)  
        {                                                       
            await Navigation.PushModalAsync(new QustionPage_2(23));
        }                                                       
        async void Qustion24_Click(object sender, EventArgs e)  
        {                                                       
            await Navigation.PushModalAsync(new QustionPage_1(24));
        }
        async void Qustion25_Click(object sender, EventArgs e)
        {
            // Second of the two questions routed to QustionPage_3, with number 25 matching slot
            // 24.
            await Navigation.PushModalAsync(new QustionPage_3(25));
        }                                                       
        async void Qustion26_Click(object sender, EventArgs e)  
        {                                                       
            await Navigation.PushModalAsync(new QustionPage_1(26));
        }
        async void Qustion27_Click(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new QustionPage_1(27));
        }
        async void Qustion28_Click(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new QustionPage_1(28));
        }
        async void Qustion29_Click(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new QustionPage_1(29));
        }
        async void Qustion30_Click(object sender, EventArgs e)
        {
            // Question 30 is the last; its number corresponds to the final slot, index 29, of
            // Answers and of the key.
            await Navigation.PushModalAsync(new QustionPage_1(30));
        }
    }
}
