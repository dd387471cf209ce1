namespace DravoTec.Pages_with_qustions
{
    public class QustionPage_2 : QustionPage_1
    {
        public QustionPage_2(int NumberOfQustion) : base(NumberOfQustion)
        {
        }
    }
}
