/*
 * A layout of buttons, each opening one fixed document address through Device.OpenUri, which hands
 * the address to the platform instead of showing it inside the app. The constructor attaches the
 * handlers after InitializeComponent has created the named buttons from XAML.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DravoTec.Documents
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DocumetsPage : StackLayout
    {
        public DocumetsPage()
        {
            InitializeComponent();
            // Subscribing has to come after InitializeComponent, because the named button fields
            // are assigned there and would still be null before it.
            DocumentOnTheProvisionOfServices.Clicked += DocumentOnTheProvisionOfServices_OnClick;
            RefundInformation.Clicked += RefundInformation_OnClick; 
            UserAgreement.Clicked += UserAgreement_OnClick;
            Requisites.Clicked += Requisites_OnClick;
            privacyPolicy.Clicked += privacyPolicy_OnClick;
        }

        private void DocumentOnTheProvisionOfServices_OnClick(object sender, EventArgs e)
        {
            // Each handler passes one fixed address to Device.OpenUri. This one is .docx like
            // Requisites; the others are .pdf.
            Device.OpenUri(new Uri("https://docs-portal.example/AppDocs/Contract.docx"));
        }
        /// <summary>
        /// Like the other handlers, it ignores its sender and event arguments.
        /// </summary>
        private void RefundInformation_OnClick(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("https://docs-portal.example/AppDocs/RefundInformation.pdf"));
        }
        private void UserAgreement_OnClick(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("https://docs-portal.example/AppDocs/userAgreement.pdf"));
        }
        private void Requisites_OnClick(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("https://docs-portal.example/AppDocs/detailsOfCompany.docx"));
        }
        private void privacyPolicy_OnClick(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("https://docs-portal.example/AppDocs/privacyPolicy.pdf"));
        }
    }
}
