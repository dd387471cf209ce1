namespace DravoTec.Pages_with_qustions
{
    public class QustionPage_3 : QustionPage_1
    {
        public QustionPage_3(int NumberOfQustion) : base(NumberOfQustion)
        {
        }
    }
}
