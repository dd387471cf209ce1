using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DravoTec.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ErrorPage : ContentPage
    {
        /// <summary>
        /// Конструктор страницы для вывода ошибки,как параметр принимает сообщение вызвавшее ошибку
        /// </summary>
        public ErrorPage(string Message)
        {
            InitializeComponent();
            DiscriptionOfError.Text = Message;
            OkButton.Clicked += OkButton_Clicked;
        }

        /// <summary>
        /// Событие при нажатии на кнопку "ОК", переход на предыдущую страницу
        /// </summary>
        private async void OkButton_Clicked(object sender, EventArgs e)
        {
            // The page must be shown with PushModalAsync; OK pops the topmost modal page,
            // returning to whichever screen opened it.
            await Navigation.PopModalAsync();
        }
    }
}
