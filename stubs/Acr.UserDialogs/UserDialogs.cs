// Stand-in for Acr.UserDialogs (not served here): loading, alerts, confirms and toasts, shown and answered through
// the text platform's overlays.
using System;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms.TextPlatform;

namespace Acr.UserDialogs
{
    public enum MaskType { Black, Gradient, Clear, None }

    public class AlertConfig { }

    public interface IUserDialogs
    {
        void ShowLoading(string title = null, MaskType? maskType = null);
        void HideLoading();
        Task AlertAsync(string message, string title = null, string okText = null, CancellationToken? cancelToken = null);
        Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null, CancellationToken? cancelToken = null);
        IDisposable Toast(string title, TimeSpan? dismissTimer = null);
    }

    public static class UserDialogs
    {
        public static IUserDialogs Instance { get; } = new TextUserDialogs();

        // Android: the activity the dialogs show on; the stand-in shows them through the text platform instead.
        public static void Init(global::Android.App.Activity activity) { }
    }

    sealed class TextUserDialogs : IUserDialogs
    {
        readonly object gate = new object();
        Dialog loading;

        // One loading indicator at a time; unless its mask is None it keeps the user's hands off the screen.
        public void ShowLoading(string title = null, MaskType? maskType = null)
        {
            var shown = new Dialog("Loading", title ?? "Loading", null) { Blocking = (maskType ?? MaskType.Black) != MaskType.None };
            lock (gate) { if (loading != null) Overlays.Hide(loading); loading = shown; }
            Overlays.Show(shown);
        }

        public void HideLoading()
        {
            lock (gate) { if (loading != null) Overlays.Hide(loading); loading = null; }
        }

        public Task AlertAsync(string message, string title = null, string okText = null, CancellationToken? cancelToken = null)
            => Ask("Alert", message, title, cancelToken, okText ?? "Ok");

        public async Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null, CancellationToken? cancelToken = null)
        {
            var ok = okText ?? "Ok";
            return await Ask("Confirm", message, title, cancelToken, ok, cancelText ?? "Cancel") == ok;
        }

        static Task<string> Ask(string kind, string message, string title, CancellationToken? cancelToken, params string[] buttons)
        {
            var dialog = new Dialog(kind, title, message, buttons);
            Overlays.Show(dialog);
            cancelToken?.Register(dialog.Close);
            return dialog.Result;
        }

        // Shown until its time (virtual, see MainLoop.Advance) is up or it is disposed; it does not block.
        public IDisposable Toast(string title, TimeSpan? dismissTimer = null)
        {
            var toast = new Dialog("Toast", title, null) { Blocking = false };
            Overlays.Show(toast);
            MainLoop.StartTimer(dismissTimer ?? TimeSpan.FromSeconds(2.5), () => { Overlays.Hide(toast); return false; });
            return new Hider(toast);
        }

        sealed class Hider : IDisposable
        {
            readonly Overlay overlay;
            public Hider(Overlay overlay) { this.overlay = overlay; }
            public void Dispose() => Overlays.Hide(overlay);
        }
    }
}
