using Xamarin.Forms;
using Xunit;

namespace DravoTec.Tests
{
    public class ExamTests : Session
    {
        static readonly int[] Key = { 2, 3, 3, 1, 1, 1, 2, 1, 2, 3, 2, 1, 3, 3, 1, 1, 2, 3, 4, 1, 2, 4, 4, 3, 3, 2, 3, 4, 4, 4 };

        /// <summary>Answers questions from..to on their pages, the first `right` of all 30 as the key says.</summary>
        void Answer(int from, int to, int right)
        {
            for (int number = from; number <= to; number++)
            {
                Host.Tap("Qustion" + number);
                Assert.Equal(number == 13 || number == 25 ? "QustionPage_3" : number == 22 || number == 23 ? "QustionPage_2" : "QustionPage_1", PageName);
                Host.Tap("Answer" + (number <= right ? Key[number - 1] : Key[number - 1] % 4 + 1));
                Assert.Equal(Color.Gray, Host.Find<Button>("Qustion" + number).BackgroundColor);
            }
        }

        [Fact]
        public void Exam_TakenThroughTheQuestionPages_GivesTheResult()
        {
            SignIn("SPay = 1");
            Host.Tap("Test");
            Answer(1, 29, 25);
            Host.Tap("TakeTheTest");
            Assert.Equal("Сначала дайте ответы на все вопросы", AnswerAlert());
            Answer(30, 30, 25);
            Host.Tap("TakeTheTest");

            Assert.Equal("YoureResult", PageName);
            Assert.Equal("Вы сдали! 25 Процент правильных ответов: 83%", Text("Verdict") + " " + Text("YoureRightAnswers") + " " + Text("PrecentsOfProgress"));
            Assert.Equal("233111212321331123412443334111", Column("ExamList"));
            Assert.Equal(25, Column("NumberOfRightAnswers"));
            Host.Tap("okButton");
            Assert.Equal("PersonalAccounting", PageName);
        }

        [Theory]
        [InlineData(20, "Вы не сдали!", "66%")]
        [InlineData(21, "Вы сдали!", "70%")]
        public void Result_FromTheProfile_ShowsTheSavedScore(int score, string verdict, string percent)
        {
            SignIn("NumberOfRightAnswers = " + score);
            Host.Tap("Profile");
            Host.Tap("CheckResult");

            Assert.Equal(verdict, Text("Verdict"));
            Assert.Equal(score.ToString(), Text("YoureRightAnswers"));
            Assert.Equal("Процент правильных ответов: " + percent, Text("PrecentsOfProgress"));
        }

        [Fact]
        public void Retake_ClearsTheSavedAnswers()
        {
            SignIn("SPay = 1, NumberOfRightAnswers = 1, ExamList = '210000000000000000000000000000'");
            Host.Tap("Test");
            Assert.Equal(Color.FromHex("#98E424"), Host.Find<Button>("Qustion1").BackgroundColor);
            Assert.Equal(Color.IndianRed, Host.Find<Button>("Qustion2").BackgroundColor);
            Host.Tap("TakeTheTest");
            Assert.Equal("Вы точно хотите пересдать тест? После начала пересдачи все данные о текущем тесте удалятся", AnswerAlert(true));

            Assert.Equal("PersonalAccounting", PageName);
            Assert.Equal("000000000000000000000000000000", Column("ExamList"));
            Assert.Equal(0, Column("NumberOfRightAnswers"));
            Host.Tap("Test");
            Assert.Equal("Сдать!", Text("TakeTheTest"));
            Host.Back();
            Host.Tap("Profile");
            Host.Tap("CheckResult");
            Assert.Equal("0", Text("YoureRightAnswers"));
        }
    }
}
