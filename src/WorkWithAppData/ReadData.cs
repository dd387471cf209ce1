using Xamarin.Forms;

namespace DravoTec.WorkWithAppData
{
    public static class ReadData
    {
        /// <summary>
        /// Отметка пройденного материала: number от 1, элемент массива под ключом key
        /// </summary>
        public static void WriteBoolData(string key, int number)
        {
            ((bool[])Application.Current.Properties[key])[number - 1] = true;
        }
    }
}
