using System;
using System.IO;
using StrategyGame.GameEngine;
using StrategyGame.Host;
using Xamarin.Forms;
using Xunit;

// The game keeps its state in statics (GlobalSettings, Application.Current), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace StrategyGame.Tests
{
    /// <summary>Starts App on the stand-in platform with a fresh database folder.</summary>
    public abstract class GameTest : IDisposable
    {
        readonly string root = Path.Combine(Path.GetTempPath(), "strategy-game-tests", Guid.NewGuid().ToString());
        readonly StringWriter printed = new StringWriter();
        readonly TextWriter output;
        protected readonly Phone Phone;

        protected GameTest()
        {
            GlobalSettings.Character = 1;
            GlobalSettings.Pause = false;
            GlobalSettings.AngriffWarnung = true;
            output = TextWriter.Synchronized(printed);
            Phone = new Phone(root, output);
        }

        protected Page Top => Phone.Top;

        /// <summary>All that the stand-in printed: each new top page and each alert.</summary>
        protected string Printed
        {
            get { lock (output) return printed.ToString(); }
        }

        protected bool Shows(string text) => Phone.Show().Contains(text);

        protected void Until(Func<bool> condition, double seconds = 5)
        {
            Assert.True(Phone.WaitUntil(condition, seconds), "Not reached. Top page:\n" + Phone.Show() + "\n" + Printed);
        }

        /// <summary>StartPage, PreStart on Easy, Start: ends on the game tabs.</summary>
        protected void NewGame()
        {
            Phone.Tap("NewGameIcon");
            Until(() => Top is PreStart);
            Phone.Pick("DifficultyPicker", 0);
            Phone.Tap("StartGameButton");
            Until(() => Top is GameTabbedPage);
        }

        protected int Count(string name) => Phone.Loop.Invoke(() => new ToDoDatabase().GetResourceCount(name).Resource_Count);
        protected void Set(string name, int count) => Phone.Loop.Invoke(() => new ToDoDatabase().SaveResource(new Resources(count, name)));
        protected Buildings Building(string name) => Phone.Loop.Invoke(() => new ToDoDatabase().GetBuildingName(name));
        protected void Build(string name, int count) => Phone.Loop.Invoke(() => new ToDoDatabase().SaveBuilding(new Buildings(count, name)));

        public void Dispose()
        {
            Phone.Dispose();
            Directory.Delete(root, true);
        }
    }
}
