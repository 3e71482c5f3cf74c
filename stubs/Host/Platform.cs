// Stand-in for the phone platform: the services Xamarin.Forms asks a platform for, with
// animations switched off, and the modal stack that a phone's platform keeps.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace StrategyGame.Host
{
    public class PlatformServices : IPlatformServices
    {
        readonly MainLoop loop;

        public PlatformServices(MainLoop loop)
        {
            this.loop = loop;
        }

        public bool IsInvokeRequired => !loop.IsLoopThread;
        public OSAppTheme RequestedTheme => OSAppTheme.Unspecified;
        public string RuntimePlatform => "Host";

        public void BeginInvokeOnMainThread(Action action) => loop.Post(_ => action(), null);
        public void StartTimer(TimeSpan interval, Func<bool> callback) => loop.StartTimer(interval, callback);
        public Ticker CreateTicker() => new AnimationsOff();
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input)
        {
            using (MD5 md5 = MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(input))).Replace("-", "");
        }

        /// <summary>
        /// Every named size is 14 here, unlike a phone's platform, which gives each NamedSize its
        /// own size.
        /// </summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => 14;
        public Color GetNamedColor(string name) => Color.Default;
        /// <summary>
        /// A phone measures the native view; here every view measures as zero.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest();
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();
        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
        public void OpenUriAction(Uri uri) => throw new NotSupportedException();
        public void QuitApplication()
        {
        }
    }

    /// <summary>As on a phone whose animations are switched off: every animation ends at once.</summary>
    class AnimationsOff : Ticker
    {
        public override bool SystemEnabled => false;
        protected override void EnableTimer()
        {
        }
        protected override void DisableTimer()
        {
        }
    }

    public class SystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    /// <summary>
    /// The modal stack. A push or a pop completes on a later turn of the loop, as on a phone, and
    /// the page that comes to the top appears.
    /// </summary>
    public class ModalNavigation : INavigation
    {
        readonly MainLoop loop;
        readonly List<Page> modals = new List<Page>();

        public ModalNavigation(MainLoop loop)
        {
            this.loop = loop;
        }

        public event Action TopChanged;
        public IReadOnlyList<Page> ModalStack => modals;
        public IReadOnlyList<Page> NavigationStack => new List<Page>();
        public Page Top => modals.Count > 0 ? modals[modals.Count - 1] : Application.Current.MainPage;

        public Task PushModalAsync(Page page) => PushModalAsync(page, true);
        /// <summary>
        /// The animated argument is ignored, so pushes and pops never animate here.
        /// </summary>
        public Task PushModalAsync(Page page, bool animated) => Later(() =>
        {
            Top.SendDisappearing();
            modals.Add(page);
            Show(page);
            return page;
        });

        public Task<Page> PopModalAsync() => PopModalAsync(true);
        public Task<Page> PopModalAsync(bool animated) => Later(() =>
        {
            Page page = modals[modals.Count - 1];
            modals.RemoveAt(modals.Count - 1);
            page.SendDisappearing();
            Show(Top);
            return page;
        });

        /// <summary>Brings a page to the top: it and its tabs are on the platform, and it appears.</summary>
        public void Show(Page page)
        {
            page.IsPlatformEnabled = true;
            if (page is TabbedPage tabbed)
                foreach (Page tab in tabbed.Children)
                    tab.IsPlatformEnabled = true;
            page.SendAppearing();
            TopChanged?.Invoke();
        }

        Task<Page> Later(Func<Page> change)
        {
            var done = new TaskCompletionSource<Page>();
            loop.Post(_ =>
            {
                try { done.SetResult(change()); }
                catch (Exception ex) { done.SetException(ex); }
            }, null);
            return done.Task;
        }

        /// <summary>
        /// Only modal navigation exists here: NavigationStack is always empty and every page-stack
        /// call throws, where Xamarin.Forms supports both.
        /// </summary>
        public Task PushAsync(Page page) => throw new NotSupportedException();
        public Task PushAsync(Page page, bool animated) => throw new NotSupportedException();
        public Task<Page> PopAsync() => throw new NotSupportedException();
        public Task<Page> PopAsync(bool animated) => throw new NotSupportedException();
        public Task PopToRootAsync() => throw new NotSupportedException();
        public Task PopToRootAsync(bool animated) => throw new NotSupportedException();
        public void InsertPageBefore(Page page, Page before) => throw new NotSupportedException();
        public void RemovePage(Page page) => throw new NotSupportedException();
    }
}
