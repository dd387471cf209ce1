/*
 * Runs the student's personal cabinet page. The constructor enables the test button from the
 * stored "UserSPay" flag, shows the stored user name and wires the button handlers. Section
 * buttons replace the content of ViewScreen with a new page instance, while the test, payment and
 * result buttons push modal pages. Exit removes user keys, clears isolated storage, saves
 * properties and ends the process.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using DravoTec.Documents;
using DravoTec.Pages;
using DravoTec.PaymentPage;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DravoTec
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PersonalAccounting : ContentPage
	{
		/// <summary>
		/// Holds eight teaching-progress flags. Arrays are references, so this is the same array
		/// object that is stored in Application.Current.Properties.
		/// </summary>
		private bool[] gBoolProgressOfTeaching;
        
		[Obsolete]
		public PersonalAccounting() 
		{
			InitializeComponent();
			// Must follow InitializeComponent, because Test is created there. "UserSPay" must
			// already exist in Properties, or the indexer throws.
			CheckPayTest();
			NavigationPage.SetHasNavigationBar(this, false);
			SetDataAboutUser();
			ExitButton.Clicked += ButtonExitClicked;
			AboutUs.Clicked += AboutUsClick;
			VideoLessons.Clicked += VideoLessonsOpen;
			Methodichka.Clicked += OpenMethodichkaPage;
			Profile.Clicked += OpenProfilePage;
			MyDocuments.Clicked += MyDocumentsClick;
			Test.Clicked += TestClicked;
			OnAppearing();

			if (!Application.Current.Properties.ContainsKey("ProgressOfTeaching"))
			{
				// On first launch all eight flags start as false.
				Application.Current.Properties.Add("ProgressOfTeaching", new bool[8]);
			}

			gBoolProgressOfTeaching = (bool[])Application.Current.Properties["ProgressOfTeaching"];
		}

		private async void TestClicked(object sender, EventArgs e)
		{
			await Navigation.PushModalAsync(new QustionsList());
		}
		private void CheckPayTest()
		{
			if (!Convert.ToBoolean(Application.Current.Properties["UserSPay"]))
			{
				Test.IsEnabled = false;
			}
			else
			{
				Test.IsEnabled = true;
			}
		}

		private void OpenProfilePage(object sender, EventArgs e)
		{
			// Clearing first keeps exactly one section page inside ViewScreen.
			ViewScreen.Children.Clear();
			ViewScreen.Children.Add(new Pages.ProfilePage());
		}

		private void OpenMethodichkaPage(object sender, EventArgs e)
		{
			 ViewScreen.Children.Clear();
			 ViewScreen.Children.Add(new Methodichka());
		}

		private void VideoLessonsOpen(object sender, EventArgs e)
		{
			ViewScreen.Children.Clear();
			ViewScreen.Children.Add(new PageWithLessons());
		}

		private void MyDocumentsClick(object sender, EventArgs e)
		{
			ViewScreen.Children.Clear();
			ViewScreen.Children.Add(new DocumetsPage());
		}
		
		async void PayButton_Click(object sender, EventArgs e)
		{
			// The two payment handlers differ only in the value passed to PayPage.
			await Navigation.PushModalAsync(new PayPage(3000));

		}
		async void PayButton2_Click(object sender, EventArgs e)
		{
			await Navigation.PushModalAsync(new PayPage(20000));
		}

		private async void CheckResult_Clicked(object sender, EventArgs e)
		{
			try
			{
				// An exception from creating or pushing the page is shown as an alert, since an
				// async void handler cannot pass it to a caller.
				await Navigation.PushModalAsync(new YoureResult());
			}
			catch(Exception exception)
			{
				await DisplayAlert("Внимание!", exception.Message, "ок");
			}
		}
		private void AboutUsClick(object sender, EventArgs e)
		{
			Device.OpenUri(new Uri("https://training-center.example/"));
		}

		[Obsolete]
		async void IHaveQustion_Clicked(object sender, EventArgs e)
		{
			try
			{
				Device.OpenUri(new System.Uri("whatsapp://send?phone=+70000000000"));
			}
			catch (Exception exception)
			{
				// If the URI cannot be opened, two alerts are shown in turn.
				await DisplayAlert("Внимание", "Связь со специалистом происходит по WhatsApp", "ок");
				await DisplayAlert("Warning", exception.Message, "ok");
			}
		}

		private async void SetDataAboutUser()
		{
			try
			{
				// A missing "NameOfUser" key throws here and is reported by the alert below.
				NameOfStudent.Text = Convert.ToString(Application.Current.Properties["NameOfUser"]);
			}
			catch
			{
				await DisplayAlert("Внимание", "Ошибка загрузки информации о пользователе", "ок");
				
			}


		}

		private async void ButtonExitClicked(object sender, EventArgs e)
		{
			Application.Current.Properties.Remove("NameOfUser");
			Application.Current.Properties.Remove("ManualsIsReadString");
			Data.IsolatedStorageWork.ClearStorage();
			Application.Current.MainPage = new MainPage();
			// Awaited before Environment.Exit so that the removed keys are saved before the
			// process ends.
			await Application.Current.SavePropertiesAsync();
			Environment.Exit(0);
		}
	}
}
