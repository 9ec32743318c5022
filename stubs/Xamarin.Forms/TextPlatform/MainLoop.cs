// Stand-in for Xamarin.Forms (not served here): the text platform's main thread — a single-threaded loop that runs
// the app's posted work, knows when the app is idle, and keeps Device timers on a virtual clock.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Xamarin.Forms.TextPlatform
{
    public static class MainLoop
    {
        sealed class Tick { public TimeSpan Due, Interval; public Func<bool> Callback; }

        sealed class LoopContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => MainLoop.Post(() => d(state));
            public override void Send(SendOrPostCallback d, object state)
            {
                if (IsMainThread) { d(state); return; }
                using (var done = new ManualResetEventSlim())
                {
                    MainLoop.Post(() => { try { d(state); } finally { done.Set(); } });
                    done.Wait();
                }
            }
            // The async void handlers begun during one run (an act): pending, and whether they have been waited out.
            public int Operations;
            public bool Stuck;
            public override void OperationStarted() => Interlocked.Increment(ref Operations);
            public override void OperationCompleted()
            {
                Interlocked.Decrement(ref Operations);
                wake.Set();
            }
            public override SynchronizationContext CreateCopy() => this;
        }

        static readonly object gate = new object();
        static readonly Queue<Action> queue = new Queue<Action>();
        static readonly List<Tick> timers = new List<Tick>();
        static readonly AutoResetEvent wake = new AutoResetEvent(false);
        static int busy;
        // One context per run, so that handlers waited out once (a countdown) are told apart from those begun later.
        static readonly List<LoopContext> contexts = new List<LoopContext>();
        static LoopContext context = new LoopContext();
        static int Pending => contexts.Where(c => !c.Stuck).Sum(c => Volatile.Read(ref c.Operations));
        static void MarkStuck() { foreach (var c in contexts) if (Volatile.Read(ref c.Operations) > 0) c.Stuck = true; }
        static bool quiet;
        static Thread thread;

        static MainLoop() { HttpWatch.Install(); }

        // The main thread's context: async void handlers and awaits on the main thread come back here.
        public static SynchronizationContext Context => context;
        // Virtual time: advanced only by Advance (the user's "wait"), it drives Device timers.
        public static TimeSpan Now { get; private set; }
        // Quiet period after which the app counts as idle, and how long to wait for it at most.
        public static TimeSpan Settle { get; set; } = TimeSpan.FromMilliseconds(50);
        public static TimeSpan IdleTimeout { get; set; } = TimeSpan.FromSeconds(60);
        // How long an act waits for new async handlers that only wait on time (a countdown) while no progress is shown.
        public static TimeSpan Patience { get; set; } = TimeSpan.FromSeconds(3);
        public static bool IsMainThread => thread == Thread.CurrentThread;
        public static int PendingTimers { get { lock (gate) return timers.Count; } }

        public static void Post(Action action)
        {
            lock (gate) queue.Enqueue(action);
            wake.Set();
        }

        public static void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            if (interval < TimeSpan.FromMilliseconds(1)) interval = TimeSpan.FromMilliseconds(1);
            lock (gate) timers.Add(new Tick { Due = Now + interval, Interval = interval, Callback = callback });
        }

        // Async handlers pending now are not waited for by later acts (those of an app that has been replaced).
        internal static void ForgetPending() => MarkStuck();

        internal static void BeginBusy() => Interlocked.Increment(ref busy);
        internal static void EndBusy() { Interlocked.Decrement(ref busy); wake.Set(); }

        // Runs the action on the main thread, then runs until idle.
        public static void Invoke(Action action)
        {
            if (IsMainThread) { action(); return; }
            Post(action);
            RunUntilIdle();
        }

        // Pumps posted work on the calling thread (which becomes the main thread meanwhile) until no work is queued, no
        // tracked outside call is in flight, and no async void handler is pending unless the app waits for the user (a
        // dialog or popup is shown) or has waited past Patience with no progress shown. An exception that escapes the app's code (a crash) is rethrown here.
        public static void RunUntilIdle()
        {
            if (IsMainThread) return;
            var previous = SynchronizationContext.Current;
            thread = Thread.CurrentThread;
            contexts.RemoveAll(c => Volatile.Read(ref c.Operations) == 0);
            contexts.Add(context = new LoopContext());
            SynchronizationContext.SetSynchronizationContext(context);
            try
            {
                var start = DateTime.UtcNow;
                var deadline = start + IdleTimeout;
                while (true)
                {
                    Action next = null;
                    lock (gate) if (queue.Count > 0) next = queue.Dequeue();
                    if (next != null) { next(); continue; }
                    if (quiet) { quiet = false; lock (gate) if (queue.Count == 0) return; continue; }
                    bool waiting = Pending > 0 && !Overlays.AwaitUser;
                    bool working = Volatile.Read(ref busy) > 0 || waiting && (DateTime.UtcNow - start < Patience || Overlays.ShowsProgress);
                    if (wake.WaitOne(working ? TimeSpan.FromMilliseconds(50) : Settle)) continue;
                    // A countdown waited out once is not waited for again by later acts (nor by the rendering after this one).
                    if (!working) { lock (gate) if (queue.Count == 0) { if (waiting) MarkStuck(); return; } continue; }
                    if (DateTime.UtcNow <= deadline) continue;
                    var pending = Pending;
                    MarkStuck();   // reported once; later acts do not wait for these again
                    throw new TimeoutException($"The app is not idle after {IdleTimeout.TotalSeconds}s: {pending} async handler(s), {busy} outside call(s) pending.");
                }
            }
            finally
            {
                thread = null;
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        // The user waits: virtual time moves on by span, firing each due timer on the main thread in order.
        public static void Advance(TimeSpan span)
        {
            var end = Now + span;
            RunUntilIdle();
            for (int guard = 0; guard < 100000; guard++)
            {
                Tick t;
                lock (gate)
                {
                    t = timers.Where(x => x.Due <= end).OrderBy(x => x.Due).FirstOrDefault();
                    if (t == null) break;
                    timers.Remove(t);
                }
                if (t.Due > Now) Now = t.Due;
                Post(() =>
                {
                    int before = Pending;
                    bool again = t.Callback();
                    // A tick that started nothing (no async work, no outside call, nothing posted) needs no quiet period.
                    lock (gate) quiet = queue.Count == 0 && Pending == before && Volatile.Read(ref busy) == 0;
                    if (!again) return;
                    t.Due = Now + t.Interval;
                    lock (gate) timers.Add(t);
                });
                RunUntilIdle();
            }
            Now = end;
        }
    }

    // Outside work the app waits for (HTTP calls, background jobs): idle waits while any is begun and not ended.
    // HttpClient calls are counted by themselves (see HttpWatch); other code may call Begin/End or Track.
    public static class Busy
    {
        public static void Begin() => MainLoop.BeginBusy();
        public static void End() => MainLoop.EndBusy();

        public static System.Threading.Tasks.Task Track(System.Threading.Tasks.Task task)
        {
            Begin();
            task.ContinueWith(_ => End(), System.Threading.Tasks.TaskScheduler.Default);
            return task;
        }
    }

    // Counts HttpClient requests in flight through the runtime's "HttpHandlerDiagnosticListener" (found by reflection:
    // System.Diagnostics.DiagnosticSource is not part of netstandard2.1), so the app's RestClient needs no change.
    static class HttpWatch
    {
        internal static void Install()
        {
            var type = Type.GetType("System.Diagnostics.DiagnosticListener, System.Diagnostics.DiagnosticSource");
            var all = type?.GetProperty("AllListeners")?.GetValue(null);
            if (all == null) return;
            var observer = Activator.CreateInstance(typeof(ListenerObserver<>).MakeGenericType(type));
            all.GetType().GetMethod("Subscribe").Invoke(all, new[] { observer });
        }

        sealed class ListenerObserver<T> : IObserver<T> where T : IObservable<KeyValuePair<string, object>>
        {
            public void OnNext(T listener) { if (listener.ToString() == "HttpHandlerDiagnosticListener") listener.Subscribe(new EventObserver()); }
            public void OnError(Exception error) { }
            public void OnCompleted() { }
        }

        sealed class EventObserver : IObserver<KeyValuePair<string, object>>
        {
            public void OnNext(KeyValuePair<string, object> e)
            {
                if (e.Key == "System.Net.Http.Request") Busy.Begin();
                else if (e.Key == "System.Net.Http.Response") Busy.End();
            }
            public void OnError(Exception error) { }
            public void OnCompleted() { }
        }
    }
}
