/*
 * Shows a document inside this page's web view by loading a Google Docs viewer address with the
 * given document address appended.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace DravoTec.Documents
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DocumentViewer : ContentPage
    {
        public DocumentViewer(string pdfUrl)
        {
            InitializeComponent();
            
            const String googleDocsUrl = "http://drive.google.com/viewerng/viewer?embedded=true&url=";
 
            // pdfUrl becomes the value of the viewer's url parameter, so the viewer loads and
            // renders that document.
            DocumentView.Source = new UrlWebViewSource
            {
                Url = googleDocsUrl + pdfUrl
            };
        }
    }
}
