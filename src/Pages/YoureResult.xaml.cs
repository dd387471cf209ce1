/*
 * Builds the test-result page: the constructor calls SQLWorkWithDB, reads the stored right-answer
 * count from application properties, and shows it with a pass verdict and a percentage out of 30.
 * The OK button then makes PersonalAccounting the main page.
 */
using DravoTec.Data;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DravoTec.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class YoureResult : ContentPage
    {
        [Obsolete]
        public YoureResult()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            SQLWorkWithDB workWithDB = new SQLWorkWithDB();
            // This call comes before the NumberOfRightAnswer lookup, and the properties indexer
            // throws if that key is absent.
            workWithDB.WriteNumberOfRightAnswers();
            var NumberOfRightAnswers = Application.Current.Properties["NumberOfRightAnswer"];
            YoureRightAnswers.Text = Convert.ToString(NumberOfRightAnswers);
            var answers = Convert.ToInt16(NumberOfRightAnswers);
            // A score of 20 or less fails and 21 or more passes.
            if(answers < 21)
            {
                Verdict.Text = "Вы не сдали!";
            }
            else
            {
                Verdict.Text = "Вы сдали!";
            }
            // The division is done on integers, so the percentage is cut down to a whole number:
            // 22 right gives 2200/30 = 73, not 73.33.
            var percentOfRightAnswers = answers * 100 / 30;
            PrecentsOfProgress.Text = "Процент правильных ответов: " + Convert.ToString(percentOfRightAnswers) + "%";
            okButton.Clicked += okButton_Click;
        }
        [Obsolete]
        private void okButton_Click(object sender, EventArgs e)
        {
            Application.Current.MainPage = new PersonalAccounting();
            Navigation.PopModalAsync();
        }
    }
}
