// Stand-in for the phone platform: starts App on the loop, delivers taps, picks, tab changes and
// the back button to the top page, and tells what the top page shows.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using StrategyGame.GameEngine;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace StrategyGame.Host
{
    public class Phone : IDisposable
    {
        public MainLoop Loop { get; } = new MainLoop();
        readonly ModalNavigation navigation;

        /// <summary>Starts the game as the phone does, with its data in root.</summary>
        public Phone(string root, TextWriter output)
        {
            navigation = new ModalNavigation(Loop);
            Device.PlatformServices = new PlatformServices(Loop);
            DependencyService.Register<ISystemResourcesProvider, SystemResources>();
            Directory.CreateDirectory(root);
            ToDoDatabase.Root = root;
            Loop.Invoke(() =>
            {
                // Every alert is printed and answered at once with true, as if its accept button
                // were pressed, unlike a phone, where the alert stays open until the user picks a
                // button.
                MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, alert) =>
                {
                    output.WriteLine("!! " + alert.Title + ": " + alert.Message + " [" + (alert.Accept ?? alert.Cancel) + "]");
                    alert.SetResult(true);
                });
                var app = new App();
                app.NavigationProxy.Inner = navigation;
                navigation.TopChanged += () => output.WriteLine(Describe());
                navigation.Show(app.MainPage);
            });
        }

        public Page Top => Loop.Invoke(() => navigation.Top);

        /// <summary>The top page, or the current tab of a TabbedPage.</summary>
        Page Screen => navigation.Top is TabbedPage tabbed ? tabbed.CurrentPage : navigation.Top;

        public string Show() => Loop.Invoke(Describe);

        public void Tap(string name) => Loop.Invoke(() =>
        {
            View view = Find(name);
            if (view is Button button)
                button.SendClicked();
            else
                view?.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault()?.SendTapped(view);
        });

        public void Pick(string name, int index) => Loop.Invoke(() =>
        {
            if (Find(name) is Picker picker)
                picker.SelectedIndex = index;
        });

        public void Tab(string title) => Loop.Invoke(() =>
        {
            if (navigation.Top is TabbedPage tabbed && tabbed.Children.FirstOrDefault(p => p.Title == title) is Page tab)
            {
                tabbed.CurrentPage.SendDisappearing();
                tabbed.CurrentPage = tab;
                tab.SendAppearing();
            }
        });

        /// <summary>The back button: the top page may handle it, else the top modal page is popped.</summary>
        public void Back() => Loop.Invoke(() =>
        {
            // With no modal page open and the page not handling it, nothing happens here, whereas
            // on Android the back button would leave the app.
            if (!navigation.Top.SendBackButtonPressed() && navigation.ModalStack.Count > 0)
                Application.Current.MainPage.Navigation.PopModalAsync();
        });

        /// <summary>Lets timers and delays run for that long.</summary>
        public void Wait(double seconds) => Thread.Sleep(TimeSpan.FromSeconds(seconds));

        /// <summary>Lets the app run until the condition holds on the loop, or the time has passed.</summary>
        public bool WaitUntil(Func<bool> condition, double seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!Loop.Invoke(condition))
            {
                if (DateTime.Now > end)
                    return false;
                Thread.Sleep(50);
            }
            return true;
        }

        View Find(string name)
        {
            List<View> views = Visible(Screen).ToList();
            return views.FirstOrDefault(v => v.StyleId == name)
                ?? views.FirstOrDefault(v => (v as Button)?.Text == name || (v as Label)?.Text == name);
        }

        static IEnumerable<View> Visible(Element element)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                yield break;
            if (element is View view)
                yield return view;
            IEnumerable<Element> children = element is ContentPage page ? new[] { page.Content }
                : element is ScrollView scroll ? new[] { scroll.Content }
                : element is Layout<View> layout ? layout.Children
                : Enumerable.Empty<Element>();
            foreach (Element child in children.Where(c => c != null))
                foreach (View inner in Visible(child))
                    yield return inner;
        }

        string Describe()
        {
            var text = new StringWriter();
            Page top = navigation.Top;
            text.WriteLine("== " + top.GetType().Name);
            if (top is TabbedPage tabbed)
                text.WriteLine(string.Join(" | ", tabbed.Children.Select(p => p == tabbed.CurrentPage ? "*" + p.Title + "*" : p.Title)));
            if (Screen is ContentPage page && page.Content != null)
                Write(page.Content, text);
            return text.ToString().TrimEnd();
        }

        /// <summary>Writes each visible view on a line of its own; a horizontal row stays on one line.</summary>
        static void Write(View view, TextWriter text)
        {
            if (!view.IsVisible)
                return;
            if (view is StackLayout row && row.Orientation == StackOrientation.Horizontal)
            {
                string line = string.Join("  ", Visible(row).Skip(1).Select(Token).Where(t => t != null));
                if (line.Length > 0)
                    text.WriteLine(line);
            }
            else if (view is Layout<View> layout)
                foreach (View child in layout.Children)
                    Write(child, text);
            else if (view is ScrollView scroll)
                Write(scroll.Content, text);
            else if (Token(view) != null)
                text.WriteLine(Token(view));
        }

        static string Token(View view)
        {
            string name = view.StyleId == null ? "" : view.StyleId + ": ";
            switch (view)
            {
                case Label label:
                    return name + label.Text;
                case Button button:
                    return name + "[" + button.Text + "]";
                case Image image:
                    return name + "(" + ((image.Source as FileImageSource)?.File ?? "") + ")";
                case Picker picker:
                    return name + "{" + string.Join(", ", picker.Items) + "} selected: " + (picker.SelectedItem ?? "none");
                default:
                    return null;
            }
        }

        public void Dispose()
        {
            Loop.Invoke(() => MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName));
            Loop.Stop();
        }
    }
}
