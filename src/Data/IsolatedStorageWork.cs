using System.IO;
using System.IO.IsolatedStorage;

namespace DravoTec.Data
{
    /// <summary>
    /// Данные для автоматического входа: почта и пароль в изолированном хранилище пользователя
    /// </summary>
    public static class IsolatedStorageWork
    {
        static readonly string[] Keys = { "Email", "Password" };

        public static void SaveDataInStorage(string[] data)
        {
            using (IsolatedStorageFile storage = IsolatedStorageFile.GetUserStoreForAssembly())
            {
                for (int i = 0; i < Keys.Length; i++)
                {
                    using (StreamWriter writer = new StreamWriter(storage.CreateFile(Keys[i])))
                    {
                        writer.Write(data[i]);
                    }
                }
            }
        }

        public static string LoadDataFromStorage(string key)
        {
            using (IsolatedStorageFile storage = IsolatedStorageFile.GetUserStoreForAssembly())
            {
                if (!storage.FileExists(key))
                    return null;
                using (StreamReader reader = new StreamReader(storage.OpenFile(key, FileMode.Open)))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        public static void ClearStorage()
        {
            using (IsolatedStorageFile storage = IsolatedStorageFile.GetUserStoreForAssembly())
            {
                foreach (string key in Keys)
                {
                    if (storage.FileExists(key))
                        storage.DeleteFile(key);
                }
            }
        }
    }
}
