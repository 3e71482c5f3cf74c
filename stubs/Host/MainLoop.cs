// Stand-in for the phone platform: the app's main thread, one loop that runs posted work in order.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace StrategyGame.Host
{
    /// <summary>
    /// Runs posted work on one background thread; Invoke waits for its result, StartTimer re-arms a
    /// one-shot timer while the callback returns true, and an escaping exception stops the loop and
    /// raises Crashed.
    /// </summary>
    public class MainLoop : SynchronizationContext
    {
        readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        readonly HashSet<Timer> timers = new HashSet<Timer>();
        readonly Thread thread;
        volatile bool stopped;

        /// <summary>The exception that escaped a handler or timer and ended the loop, as a crash ends an app.</summary>
        public Exception Crash { get; private set; }
        public event Action<Exception> Crashed;

        public MainLoop()
        {
            thread = new Thread(Run) { IsBackground = true, Name = "main" };
            thread.Start();
        }

        public bool IsLoopThread => Thread.CurrentThread == thread;

        public override void Post(SendOrPostCallback d, object state)
        {
            // Work posted after Stop is dropped, unlike the base SynchronizationContext, which
            // queues to the thread pool.
            lock (queue)
                if (!queue.IsAddingCompleted)
                    queue.Add(() => d(state));
        }

        public override void Send(SendOrPostCallback d, object state) => Invoke(() => d(state));

        public void Invoke(Action action) => Invoke(() => { action(); return 0; });

        /// <summary>Runs f on the loop and waits for it; an exception it throws is a crash.</summary>
        public T Invoke<T>(Func<T> f)
        {
            if (IsLoopThread)
                return f();
            var done = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            Post(_ =>
            {
                try { done.SetResult(f()); }
                catch (Exception ex) { done.SetException(ex); throw; }
            }, null);
            while (!done.Task.Wait(100))
                if (stopped)
                    throw new InvalidOperationException("The app has stopped.", Crash);
            return done.Task.GetAwaiter().GetResult();
        }

        /// <summary>Calls callback on the loop every interval until it returns false.</summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => Post(__ =>
            {
                if (callback())
                    timer.Change(interval, Timeout.InfiniteTimeSpan);
                else
                    lock (timers) timers.Remove(timer);
            }, null));
            lock (timers) timers.Add(timer);
            timer.Change(interval, Timeout.InfiniteTimeSpan);
        }

        public void Stop()
        {
            stopped = true;
            lock (queue) queue.CompleteAdding();
            lock (timers)
            {
                foreach (Timer timer in timers)
                    timer.Dispose();
                timers.Clear();
            }
        }

        void Run()
        {
            SetSynchronizationContext(this);
            foreach (Action work in queue.GetConsumingEnumerable())
            {
                if (stopped)
                    return;
                try
                {
                    work();
                }
                catch (Exception ex)
                {
                    Crash = ex;
                    Stop();
                    Crashed?.Invoke(ex);
                    return;
                }
            }
        }
    }
}
