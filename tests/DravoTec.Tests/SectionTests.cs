using System.Linq;
using Xamarin.Forms;
using Xunit;

namespace DravoTec.Tests
{
    public class SectionTests : Session
    {
        [Fact]
        public void Manual_AChapterTapSavesItsDigit()
        {
            SignIn("Pay = 1");
            Host.Tap("Methodichka");
            Host.Tap("Chapter_8");

            Assert.True(Browsed("https://manuals.example/docs/chapter-8.pdf"));
            Assert.Equal(Color.LightGray, Host.Find<Button>("Chapter_8").BackgroundColor);
            Assert.Equal("01000000000", Column("ReadTheManuals"));
            Host.Tap("Profile");
            Host.Tap("Methodichka");
            Assert.Equal(Color.LightGray, Host.Find<Button>("Chapter_8").BackgroundColor);
        }

        [Fact]
        public void Manual_AfterATestResult_ShowsReadChaptersAndSavesTaps()
        {
            SignIn("Pay = 1, ReadTheManuals = '10000000000'");
            Host.Tap("Profile");
            Host.Tap("CheckResult");
            Host.Tap("okButton");
            Host.Tap("Methodichka");

            Assert.Equal("PersonalAccounting", PageName);
            Assert.Equal(Color.LightGray, Host.Find<Button>("Chapter_1_7").BackgroundColor);
            Host.Tap("Chapter_9");
            Assert.Empty(Host.Errors);
            Assert.Equal("10100000000", Column("ReadTheManuals"));
        }

        [Fact]
        public void Lessons_ATapOpensTheVideoAndMarksProgress()
        {
            SignIn("Pay = 1");
            Host.Tap("VideoLessons");
            Host.Tap("Lesson_3");

            Assert.True(Browsed("https://youtu.be/XMmSrrbFFmw"));
            Assert.Equal(new[] { false, false, true, false, false, false, false, false }, (bool[])Host.App.Properties["ProgressOfTeaching"]);
        }

        [Fact]
        public void Documents_ATapOpensTheDocument()
        {
            SignIn();
            Host.Tap("MyDocuments");
            Host.Tap("Requisites");

            Assert.True(Browsed("https://docs-portal.example/AppDocs/detailsOfCompany.docx"));
        }

        [Fact]
        public void Profile_ShowsBothPartsPaid()
        {
            SignIn("Pay = 1, SPay = 1");
            Host.Tap("Profile");

            foreach (string name in new[] { "PayButton1", "PayButton2" })
            {
                Assert.Equal("Приобретено", Text(name));
                Assert.False(Host.Find<Button>(name).IsEnabled);
            }
            Host.Tap("IHaveQustion2");
            Assert.True(Browsed("https://web.whatsapp.com/send?phone=+70000000000"));
            Assert.Equal("PersonalAccounting", PageName);
        }

        [Fact]
        public void Unpaid_ChaptersLessonsAndTestAreLocked()
        {
            SignIn();
            Assert.False(Host.Find<Button>("Test").IsEnabled);
            Host.Tap("Methodichka");
            Assert.Equal(11, Host.Elements(Host.CurrentPage).OfType<Button>().Count(b => b.StyleId.StartsWith("Chapter_") && !b.IsEnabled));
            Host.Tap("VideoLessons");
            Assert.Equal(8, Host.Elements(Host.CurrentPage).OfType<Button>().Count(b => b.StyleId.StartsWith("Lesson_") && !b.IsEnabled));
            Host.Tap("Profile");
            Assert.True(Host.Find<Button>("PayButton1").IsEnabled && Host.Find<Button>("PayButton2").IsEnabled);
        }
    }
}
