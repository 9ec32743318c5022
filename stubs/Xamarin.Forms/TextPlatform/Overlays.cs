// Stand-in for Xamarin.Forms (not served here): what the text platform shows on top of the current page — popups,
// alerts, loading indicators, toasts... Other stand-ins (popups, dialogs, Android, Essentials) show theirs here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Forms.TextPlatform
{
    public abstract class Overlay
    {
        protected Overlay(string kind) { Kind = kind; }

        public string Kind { get; }
        // When it was shown: the latest is on top.
        public long Order { get; internal set; }
        // A blocking overlay takes every act: what lies below can't be touched while it is shown.
        public bool Blocking { get; set; } = true;
        // A notice that goes away when the user next acts (e.g. "opened <uri>").
        public bool UntilNextAct { get; set; }
        // The back key while this is the topmost overlay: true if it took the key.
        public virtual bool Back() => Blocking;
    }

    // A page shown on top (a popup): rendered and acted on like a page.
    public sealed class PageOverlay : Overlay
    {
        readonly Func<bool> back;
        public PageOverlay(string kind, Page page, Func<bool> back) : base(kind) { Page = page; this.back = back; }
        public Page Page { get; }
        public override bool Back() => back?.Invoke() ?? Blocking;
    }

    // A dialog: title, message, buttons and an optional text field; answered by one of its buttons. Without buttons it
    // is a notice (loading, toast, "opened ..."), shown until its owner hides it.
    public class Dialog : Overlay
    {
        readonly TaskCompletionSource<string> answer = new TaskCompletionSource<string>();

        public Dialog(string kind, string title, string message, params string[] buttons) : base(kind)
        {
            Title = title;
            Message = message;
            Buttons = (buttons ?? new string[0]).Where(b => b != null).ToList();
        }

        public string Title { get; set; }
        public string Message { get; set; }
        public IReadOnlyList<string> Buttons { get; }
        // The text field's content (null: the dialog has none) and its placeholder.
        public string Input { get; set; }
        public string Placeholder { get; set; }
        // The button the back key chooses (null: back does not close it).
        public string Cancel { get; set; }
        // The chosen button, once answered.
        public Task<string> Result => answer.Task;

        public void Answer(string button)
        {
            if (!Buttons.Contains(button))
                throw new InvalidOperationException($"{Kind} \"{Title}\" has no button \"{button}\"; its buttons: {string.Join(", ", Buttons.Select(b => "\"" + b + "\""))}.");
            Overlays.Hide(this);
            answer.TrySetResult(button);
        }

        // Closed by its owner without an answer: Result is canceled.
        public void Close()
        {
            Overlays.Hide(this);
            answer.TrySetCanceled();
        }

        public override bool Back()
        {
            if (Cancel != null && Buttons.Contains(Cancel)) { Answer(Cancel); return true; }
            return Blocking;
        }
    }

    public static class Overlays
    {
        static readonly List<Overlay> shown = new List<Overlay>();
        static long counter;

        public static void Show(Overlay overlay)
        {
            lock (shown) if (!shown.Contains(overlay)) { overlay.Order = ++counter; shown.Add(overlay); }
        }
        public static void Hide(Overlay overlay) { lock (shown) shown.Remove(overlay); }
        // The app waits for the user: a popup or a dialog with buttons is shown.
        // A progress indicator (a blocking dialog with no button, e.g. "Loading") says the app is still at work.
        public static bool ShowsProgress { get { lock (shown) return shown.Any(o => o is Dialog d && d.Blocking && d.Buttons.Count == 0); } }
        public static bool AwaitUser { get { lock (shown) return shown.Any(o => o is PageOverlay || o is Dialog d && d.Buttons.Count > 0); } }
        // Bottom to top.
        public static IReadOnlyList<Overlay> Current { get { lock (shown) return shown.OrderBy(o => o.Order).ToList(); } }
    }
}
