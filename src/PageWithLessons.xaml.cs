/*
 * Shows eight lesson buttons on a Grid and gates them on a stored payment flag. The constructor
 * runs checkePay once, which disables every button unless Application.Current.Properties holds a
 * true "UserPay" value. Each enabled button opens its video through the device's URI handler, then
 * records that lesson's number under "ProgressOfTeaching". ToTest_Click opens the question list as
 * a modal page.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DravoTec.Pages;

namespace DravoTec
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PageWithLessons : Grid
    {
        public PageWithLessons()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            // checkePay is async void, but it awaits only in its catch block, so the buttons are
            // disabled synchronously before the constructor goes on.
            checkePay();
            Lesson_1.Clicked += new EventHandler(ButtonLesson_Click1);
            Lesson_2.Clicked += new EventHandler(ButtonLesson_Click2);
            Lesson_3.Clicked += new EventHandler(ButtonLesson_Click3);
            Lesson_4.Clicked += new EventHandler(ButtonLesson_Click4);
            Lesson_5.Clicked += new EventHandler(ButtonLesson_Click5);
            Lesson_6.Clicked += new EventHandler(ButtonLesson_Click6);
            Lesson_7.Clicked += new EventHandler(ButtonLesson_Click7);
            Lesson_8.Clicked += new EventHandler(ButtonLesson_Click8);

        }
        private async void checkePay()
        {
            try
            {
                // A missing "UserPay" key or a value Convert.ToBoolean cannot parse throws here
                // and goes to the catch, which leaves the buttons enabled. A null value converts
                // to false and disables them.
                if (Convert.ToBoolean(Application.Current.Properties["UserPay"]) != true)
                {
                    Lesson_1.IsEnabled = false;
                    Lesson_2.IsEnabled = false;
                    Lesson_3.IsEnabled = false;
                    Lesson_4.IsEnabled = false;
                    Lesson_5.IsEnabled = false;
                    Lesson_6.IsEnabled = false;
                    Lesson_7.IsEnabled = false;
                    Lesson_8.IsEnabled = false;
                }
            }
            catch (Exception error)
            {
                // Any exception's message is shown on a modal ErrorPage instead of being rethrown.
                await Navigation.PushModalAsync(new ErrorPage(error.Message));
            }
        }
        private void LessonIsViewed(int NumberOfLesson)
        {
            // Hands the lesson number, 1 to 8, to ReadData.WriteBoolData under the
            // "ProgressOfTeaching" key.
            DravoTec.WorkWithAppData.ReadData.WriteBoolData("ProgressOfTeaching", NumberOfLesson);
        }
        private async void ToTest_Click(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new QustionsList());
        }
        /// <summary>
        /// Marking the handler [Obsolete] suppresses compiler warnings about calling the obsolete
        /// Device.OpenUri inside it.
        /// </summary>
        [Obsolete]
        void ButtonLesson_Click1(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("https://youtu.be/4oLEKybbtQc"));
            // Progress is recorded only after Device.OpenUri returns. If it throws, the lesson is
            // not marked.
            LessonIsViewed(1);
        }
        /// <summary>
        /// Lessons 2 to 8 follow the same open-then-record pattern as lesson 1, each passing its
        /// own button's number.
        /// </summary>
        void ButtonLesson_Click2(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("https://youtu.be/Z6JXGshiLVs"));
            LessonIsViewed(2);
        }
        void ButtonLesson_Click3(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("https://youtu.be/XMmSrrbFFmw"));
            LessonIsViewed(3);
        }
        void ButtonLesson_Click4(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("https://youtu.be/ZWdf4gPStkI"));
            LessonIsViewed(4);
        }
        void ButtonLesson_Click5(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("https://youtu.be/kuArCZ79B1k"));
            LessonIsViewed(5);
        }
        void ButtonLesson_Click6(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("https://youtu.be/X-yuN9dcZps"));
            LessonIsViewed(6);
        }
        void ButtonLesson_Click7(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("https://youtu.be/LYtFBY71Hm4"));
            LessonIsViewed(7);
        }
        void ButtonLesson_Click8(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("https://youtu.be/mmdKGyZGz9c"));
            LessonIsViewed(8);

        }
    }
}
