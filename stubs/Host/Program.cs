// Start of the console host that stands in for the Xamarin.Forms platform (see ConsoleHost.cs).
using System;
using System.Text;
using System.Threading;

namespace DravoTec.Host
{
    static class Program
    {
        const string Help = "commands: tap NAME | type NAME TEXT | check NAME | back | show; an alert is answered with its button's text";

        static string shown;

        static void Main()
        {
            Console.InputEncoding = Console.OutputEncoding = new UTF8Encoding(false);
            ConsoleHost host = new ConsoleHost();
            Console.WriteLine(Help);
            Print(host);
            new Thread(() =>
            {
                SemaphoreSlim done = new SemaphoreSlim(0);
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    string command = line.Trim();
                    host.Queue.Add(() =>
                    {
                        try { Command(host, command); }
                        finally { Print(host); done.Release(); }
                    });
                    done.Wait();
                }
                host.Queue.CompleteAdding();
            }) { IsBackground = true }.Start();

            // The main thread: commands and the work they leave queued, such as an awaited answer
            foreach (Action action in host.Queue.GetConsumingEnumerable())
            {
                host.Run(action);
                Print(host);
            }
        }

        static void Print(ConsoleHost host)
        {
            string screen = host.Render();
            if (screen != shown)
                Console.Write(shown = screen);
        }

        static void Command(ConsoleHost host, string line)
        {
            if (line.Length == 0)
                return;
            string[] words = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            if (host.Alerts.Count > 0)
            {
                string accept = host.Alerts[0].Accept;
                host.Answer(string.Equals(line, accept, StringComparison.CurrentCultureIgnoreCase));
            }
            else if (words[0] == "tap" && words.Length == 2)
                host.Tap(words[1]);
            else if (words[0] == "type" && words.Length >= 2)
                host.Type(words[1], words.Length == 3 ? words[2] : "");
            else if (words[0] == "check" && words.Length == 2)
                host.Check(words[1]);
            else if (words[0] == "back")
                host.Back();
            else if (words[0] == "show")
                shown = null;
            else
                Console.WriteLine(Help);
        }
    }
}
