using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DravoTec.Pages_with_qustions
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QustionPage_1 : ContentPage
    {
        int NumberOfQustion;

        /// <summary>
        /// Страница вопроса, NumberOfQustion от 1 до 30
        /// </summary>
        public QustionPage_1(int NumberOfQustion)
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            this.NumberOfQustion = NumberOfQustion;
            QustionNumber.Text = "Вопрос " + NumberOfQustion;
            Answer1.Clicked += Answer_Click;
            Answer2.Clicked += Answer_Click;
            Answer3.Clicked += Answer_Click;
            Answer4.Clicked += Answer_Click;
        }

        /// <summary>
        /// Выбранный вариант записывается в массив ответов QustionsList, кнопка вопроса становится серой
        /// </summary>
        async void Answer_Click(object sender, EventArgs e)
        {
            ((int[])Application.Current.Properties["Answers"])[NumberOfQustion - 1] = Convert.ToInt32(((Button)sender).Text);
            MessagingCenter.Send<App, int>(Application.Current as App, "OpenPage", NumberOfQustion - 1);
            await Navigation.PopModalAsync();
        }
    }
}
