// Stand-in for the phone platform: plays the game from standard input, one command a line
// (tap NAME, pick NAME INDEX, tab TITLE, back, wait SECONDS, show, quit), and prints the top page.
using System;
using System.Globalization;
using System.IO;

namespace StrategyGame.Host
{
    static class Program
    {
        static int Main(string[] args)
        {
            string root = args.Length > 0 ? args[0]
                : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "StrategyGame");
            var phone = new Phone(root, Console.Out);
            phone.Loop.Crashed += ex =>
            {
                Console.Error.WriteLine("The app crashed: " + ex);
                Environment.Exit(1);
            };
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] words = line.Trim().Split(' ', 2);
                string rest = words.Length > 1 ? words[1].Trim() : "";
                Console.WriteLine("> " + line.Trim());
                switch (words[0])
                {
                    case "":
                        continue;
                    case "tap":
                        phone.Tap(rest);
                        break;
                    case "pick":
                        int space = rest.LastIndexOf(' ');
                        phone.Pick(rest.Substring(0, space), int.Parse(rest.Substring(space + 1)));
                        break;
                    case "tab":
                        phone.Tab(rest);
                        break;
                    case "back":
                        phone.Back();
                        break;
                    case "wait":
                        phone.Wait(double.Parse(rest, CultureInfo.InvariantCulture));
                        break;
                    case "show":
                        break;
                    case "quit":
                        return 0;
                    default:
                        Console.WriteLine("Commands: tap NAME, pick NAME INDEX, tab TITLE, back, wait SECONDS, show, quit");
                        continue;
                }
                // A moment passes before the player looks again, as on a phone.
                phone.Wait(0.25);
                Console.WriteLine(phone.Show());
            }
            return 0;
        }
    }
}
