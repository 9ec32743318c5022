// Stand-in for Plugin.Fingerprint (not served here): the device's sensor; the user answers a request through the text platform.
using System.Threading;
using System.Threading.Tasks;
using Plugin.Fingerprint.Abstractions;

namespace Plugin.Fingerprint.Abstractions
{
    public class AuthenticationRequestConfiguration
    {
        public AuthenticationRequestConfiguration(string title, string reason)
        {
            Title = title;
            Reason = reason;
        }

        public string Title { get; }
        public string Reason { get; }
    }

    public class FingerprintAuthenticationResult
    {
        public bool Authenticated { get; internal set; }
    }

    public interface IFingerprint
    {
        Task<bool> IsAvailableAsync(bool allowAlternativeAuthentication = false);
        Task<FingerprintAuthenticationResult> AuthenticateAsync(AuthenticationRequestConfiguration authRequestConfig, CancellationToken cancellationToken = default);
    }
}

namespace Plugin.Fingerprint
{
    public static class CrossFingerprint
    {
        static readonly object gate = new object();
        static TaskCompletionSource<FingerprintAuthenticationResult> waiting;

        public static IFingerprint Current { get; } = new FingerprintImplementation();

        // Android: the activity that shows the prompt; the stand-in shows it through the text platform instead.
        public static void SetCurrentActivityResolver(System.Func<global::Android.App.Activity> resolver) { }

        // Whether the device has a fingerprint enrolled.
        public static bool IsEnrolled { get; set; } = true;

        // The request the sensor is showing now (null when none), for the text platform to show.
        public static AuthenticationRequestConfiguration Pending { get; private set; }

        // The prompt on the text platform: the user touches the sensor with an enrolled finger, or cancels.
        public const string Touch = "Touch the sensor", Cancel = "Cancel";
        static Xamarin.Forms.TextPlatform.Dialog prompt;

        // The user's answer to the pending request: true = a known finger; false = cancelled. False if nothing was pending.
        public static bool Answer(bool authenticated)
        {
            TaskCompletionSource<FingerprintAuthenticationResult> done;
            Xamarin.Forms.TextPlatform.Dialog shown;
            lock (gate)
            {
                done = waiting;
                waiting = null;
                Pending = null;
                shown = prompt;
                prompt = null;
            }
            shown?.Close();
            return done != null && done.TrySetResult(new FingerprintAuthenticationResult { Authenticated = authenticated });
        }

        internal static Task<FingerprintAuthenticationResult> Ask(AuthenticationRequestConfiguration request, CancellationToken token)
        {
            Answer(false);  // a new request replaces one still showing
            var tcs = new TaskCompletionSource<FingerprintAuthenticationResult>(TaskCreationOptions.RunContinuationsAsynchronously);
            lock (gate)
            {
                waiting = tcs;
                Pending = request;
            }
            var dialog = new Xamarin.Forms.TextPlatform.Dialog("Fingerprint", request.Title, request.Reason, Touch, Cancel) { Cancel = Cancel };
            lock (gate) prompt = dialog;
            dialog.Result.ContinueWith(t => { bool mine; lock (gate) mine = waiting == tcs; if (mine) Answer(t.Result == Touch); },
                TaskContinuationOptions.OnlyOnRanToCompletion | TaskContinuationOptions.ExecuteSynchronously);
            Xamarin.Forms.TextPlatform.Overlays.Show(dialog);
            if (token.CanBeCanceled)
                token.Register(() => { bool mine; lock (gate) mine = waiting == tcs; if (mine) Answer(false); });
            return tcs.Task;
        }
    }

    class FingerprintImplementation : IFingerprint
    {
        public Task<bool> IsAvailableAsync(bool allowAlternativeAuthentication = false) => Task.FromResult(CrossFingerprint.IsEnrolled);

        public Task<FingerprintAuthenticationResult> AuthenticateAsync(AuthenticationRequestConfiguration authRequestConfig, CancellationToken cancellationToken = default)
        {
            if (!CrossFingerprint.IsEnrolled)
                return Task.FromResult(new FingerprintAuthenticationResult { Authenticated = false });
            return CrossFingerprint.Ask(authRequestConfig, cancellationToken);
        }
    }
}
