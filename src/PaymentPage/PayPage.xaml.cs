/*
 * Shows a payment page for a course item picked by its price, then hands the price and heading to
 * order creation when the pay button is pressed. The constructor fixes the texts once; the click
 * handler reads the stored fields and calls CreatOrder.StartCreatingOrder with them.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MySqlConnector;
using Xamarin.Essentials;
using System.Timers;
using System.Net.Http;
using Newtonsoft.Json;
using System.Net.Http.Headers;
using DravoTec.Data;

namespace DravoTec.PaymentPage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class PayPage : ContentPage
    {
        /// <summary>
        /// Price as text and page heading, set in the constructor and read again on each click.
        /// </summary>
        string sPay; string sHeader;
        private static System.Random random = new System.Random();

        public PayPage(int Pay)
        {
            // Only 3000 and 20000 have texts; any other amount keeps "Error" here and leaves
            // sHeader null.
            string description = "Error";
            sPay = Convert.ToString(Pay);

            // Must run before the named controls below are used, since it creates them from the
            // XAML.
            InitializeComponent();
            if (Pay == 3000)
            {
                sHeader = "Учебное пособие (теоретическая часть)";
                description = "Теоретическая часть (Дистанционное обучение) и методические пособия по Программе профессионального обучения Монтаж, ремонт, техническое обслуживание систем кондиционирования воздуха";
            }
            else if (Pay == 20000)
            {
                sHeader = "Практическая часть";
                description = "Практическая часть (Очное обучение) по Программе профессионального обучения Монтаж, ремонт, техническое обслуживание систем кондиционирования воздуха";
            }
            pHeader.Text = sHeader;
            pDescription.Text = description;
            // A price of 3000 shows "3000 р.".
            pCost.Text = sPay + " р.";
            pPayButton.Clicked += PayButtonClicked;
        }

        void PayButtonClicked(object Sender, EventArgs e)
        {
            // A new order object is made on every click, and it receives the price in its text
            // form.
            CreatOrder co = new CreatOrder();
            co.StartCreatingOrder(sPay, sHeader);
        }
    }
}
