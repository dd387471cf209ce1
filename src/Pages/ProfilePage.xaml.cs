/*
 * Profile panel whose buttons lead to other screens: two pay buttons open a modal payment page
 * with a fixed amount, two question buttons open an external chat link, and the others show
 * results or replace the main page. When it is built, stored purchase flags disable and relabel
 * any pay button already bought.
 */
using DravoTec.PaymentPage;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DravoTec.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProfilePage : StackLayout
    {
        public ProfilePage()
        {
            InitializeComponent();
            PayButton1.Clicked += PayButton_Click;
            PayButton2.Clicked += PayButton2_Click;
            IHaveQustion.Clicked += IHaveQustion_Clicked;
            IHaveQustion2.Clicked += IHaveQustion_Clicked;
            RebootInfoAboutPay.Clicked += RebootInfoAboutPay_CLicked;
            CheckResult.Clicked += CheckResult_Clicked;


            // Both keys must already exist in Application.Current.Properties, because the
            // dictionary indexer throws on a missing key.
            if (Convert.ToBoolean(Application.Current.Properties["UserPay"]))
            {
                PayButton1.IsEnabled = false;
                PayButton1.Text = "Приобретено";

            }
            if (Convert.ToBoolean(Application.Current.Properties["UserSPay"]))
            {
                PayButton2.IsEnabled = false;
                PayButton2.Text = "Приобретено";

            }
        }

        private async void CheckResult_Clicked(object sender, EventArgs e) => 
            await Navigation.PushModalAsync(new YoureResult());

        [Obsolete]
        private void RebootInfoAboutPay_CLicked(object sender, EventArgs e) => 
            Application.Current.MainPage = new PersonalAccounting();

        /// <summary>
        /// Both question buttons share this handler, and an error opening the link is shown on a
        /// modal error page.
        /// </summary>
        private async void IHaveQustion_Clicked(object sender, EventArgs e)
        {
            try
            {
                Device.OpenUri(new Uri("https://web.whatsapp.com/send?phone=+70000000000"));
            }
            catch (Exception ex)
            {
                await Navigation.PushModalAsync(new ErrorPage(ex.Message));
            }
        }

        /// <summary>
        /// Each pay button passes its own fixed amount to the payment page: 3000 here and 20000
        /// below.
        /// </summary>
        private async void PayButton_Click(object sender, EventArgs e) => 
            await Navigation.PushModalAsync(new PayPage(3000));
        private async void PayButton2_Click(object sender, EventArgs e) => 
            await Navigation.PushModalAsync(new PayPage(20000));

    }
}
