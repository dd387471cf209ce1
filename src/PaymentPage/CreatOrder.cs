using Xamarin.Forms;

namespace DravoTec.PaymentPage
{
    public class CreatOrder
    {
        /// <summary>
        /// Открывает страницу оформления заказа поверх текущей
        /// </summary>
        public void StartCreatingOrder(string cost, string header)
        {
            Application.Current.MainPage.Navigation.PushModalAsync(new PayPageStart(cost, header));
        }
    }
}
