// Stand-in for Xamarin.Forms.Platform.Android (not served here): Forms.Init for Android, FormsAppCompatActivity, renderer bases.
using System;
using System.ComponentModel;
using System.Linq;
using AContext = global::Android.Content.Context;
using AView = global::Android.Views.View;
using AButton = global::Android.Widget.Button;
using AColor = global::Android.Graphics.Color;
using global::Android.Widget;

namespace Xamarin.Forms
{
    public static class Forms
    {
        [Obsolete("Context is obsolete as of version 2.5. Please use a local context instead.")]
        public static AContext Context { get; private set; }
        public static bool IsInitialized { get; private set; }

        /// <summary>Keeps the activity as the app's context and has the core read the registrations ([assembly: Dependency]).</summary>
        public static void Init(AContext activity, global::Android.OS.Bundle bundle = null)
        {
            Context = activity ?? throw new ArgumentNullException(nameof(activity));
            // .NET's Personal/MyDocuments folder, which Xamarin.Android maps to the app's files: the stand-in device's.
            Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", global::Android.App.StandInDevice.FilesDir);
            System.Globalization.CultureInfo.DefaultThreadCurrentCulture = System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = new System.Globalization.CultureInfo(global::Android.App.StandInDevice.Locale);
            Xamarin.Forms.Internals.Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
            if (!IsInitialized) Xamarin.Forms.TextPlatform.TextScreen.Rendering += ShowIncomingSms;
            if (!IsInitialized) Xamarin.Forms.TextPlatform.TextScreen.UserInteraction += () => (Context as global::Android.App.Activity)?.OnUserInteraction();
            global::Android.App.StandInDevice.ComposeSms = ShowSmsCompose;
            global::Android.App.StandInDevice.ViewFile = ShowOpened;
            if (!IsInitialized) Xamarin.Forms.TextPlatform.TextScreen.Rendering += ShowOpened;
            lock (Xamarin.Essentials.Launcher.Opened) opened = Xamarin.Essentials.Launcher.Opened.Count;
            IsInitialized = true;
        }

        static int opened;

        // What the app had the phone open (a browser, the dialer, maps, the share sheet), shown until the user's next act.
        static void ShowOpened()
        {
            lock (Xamarin.Essentials.Launcher.Opened)
                for (; opened < Xamarin.Essentials.Launcher.Opened.Count; opened++)
                    ShowOpened(Xamarin.Essentials.Launcher.Opened[opened]);
        }

        static void ShowOpened(string what) =>
            Xamarin.Forms.TextPlatform.Overlays.Show(new Xamarin.Forms.TextPlatform.Dialog("Opened", what, null) { Blocking = false, UntilNextAct = true });

        // Android's notification of an incoming SMS, on the text platform: shown until the user's next act.
        static void ShowIncomingSms()
        {
            foreach (var sms in global::Android.App.StandInDevice.ReceiveSms())
                Xamarin.Forms.TextPlatform.Overlays.Show(new Xamarin.Forms.TextPlatform.Dialog("Notification", "SMS from " + sms.Sender, sms.Body) { Blocking = false, UntilNextAct = true });
        }

        // Android's messaging app opened by an SMS intent, on the text platform: the message goes when the user sends it,
        // from the SIM they choose; Cancel (or back) leaves it unsent.
        static void ShowSmsCompose(string destination, string text)
        {
            var sims = global::Android.App.StandInDevice.Sims.OrderBy(s => s.SlotIndex).ToList();
            var buttons = sims.Select(s => $"Send from {s.CarrierName} SIM {s.SlotIndex + 1}").Concat(new[] { "Cancel" }).ToArray();
            var compose = new Xamarin.Forms.TextPlatform.Dialog("Messages", "To " + destination, text, buttons) { Cancel = "Cancel" };
            compose.Result.ContinueWith(t =>
            {
                int i = Array.IndexOf(buttons, t.Result);
                if (i < sims.Count) global::Android.App.StandInDevice.SendSms(sims[i], destination, text);
            }, System.Threading.Tasks.TaskContinuationOptions.OnlyOnRanToCompletion | System.Threading.Tasks.TaskContinuationOptions.ExecuteSynchronously);
            Xamarin.Forms.TextPlatform.Overlays.Show(compose);
        }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public abstract class HandlerAttribute : Attribute
    {
        protected HandlerAttribute(Type handler, Type target) { HandlerType = handler; TargetType = target; }
        public Type HandlerType { get; }
        public Type TargetType { get; }
        public short Priority { get; set; }
    }
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target) { }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::AndroidX.AppCompat.App.AppCompatActivity
    {
        bool started;
        public static int TabLayoutResource { get; set; }
        public static int ToolbarResource { get; set; }
        /// <summary>The app handed to the platform by LoadApplication (what a phone's text platform shows).</summary>
        public static Application LoadedApplication { get; private set; }

        protected void LoadApplication(Application application)
        {
            LoadedApplication = application ?? throw new ArgumentNullException(nameof(application));
            Application.Current = application;
            started = false;
        }

        protected override void OnResume()
        {
            base.OnResume();
            if (LoadedApplication == null) return;
            if (started) LoadedApplication.SendResume(); else LoadedApplication.SendStart();
            started = true;
        }

        public override void OnBackPressed()
        {
            if (LoadedApplication?.MainPage?.SendBackButtonPressed() == true) return;
            base.OnBackPressed();
        }
    }

    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement) { OldElement = oldElement; NewElement = newElement; }
        public TElement OldElement { get; }
        public TElement NewElement { get; }
    }

    public static class ColorExtensions
    {
        public static AColor ToAndroid(this Color self)
        {
            int C(double v) => (int)Math.Round(255 * Math.Max(0, Math.Min(1, v)));
            return new AColor(C(self.A) << 24 | C(self.R) << 16 | C(self.G) << 8 | C(self.B));
        }
    }

    public class FormsViewGroup : global::Android.Views.ViewGroup { public FormsViewGroup(AContext context) : base(context) { } }

    /// <summary>Keeps a native view for a Forms element: SetElement raises OnElementChanged, the element's changes OnElementPropertyChanged.</summary>
    public abstract class VisualElementRenderer<TElement> : FormsViewGroup where TElement : VisualElement
    {
        protected VisualElementRenderer(AContext context) : base(context) { }
        [Obsolete("This constructor is obsolete as of version 2.5. Please use VisualElementRenderer(Context) instead.")]
        protected VisualElementRenderer() : base(Forms.Context) { }
        public TElement Element { get; private set; }
        public event EventHandler<ElementChangedEventArgs<TElement>> ElementChanged;

        public void SetElement(TElement element)
        {
            var old = Element;
            if (old != null) old.PropertyChanged -= OnElementPropertyChanged;
            Element = element;
            if (element != null) element.PropertyChanged += OnElementPropertyChanged;
            OnElementChanged(new ElementChangedEventArgs<TElement>(old, element));
        }
        protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e) => ElementChanged?.Invoke(this, e);
        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e) { }
    }

    public abstract class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView> where TView : View where TNativeView : AView
    {
        protected ViewRenderer(AContext context) : base(context) { }
        [Obsolete("This constructor is obsolete as of version 2.5. Please use ViewRenderer(Context) instead.")]
        protected ViewRenderer() { }
        public TNativeView Control { get; private set; }
        protected void SetNativeControl(TNativeView control) { Control = control; UpdateNativeControl(); }
        protected virtual TNativeView CreateNativeControl() => null;

        protected override void OnElementChanged(ElementChangedEventArgs<TView> e)
        {
            if (e.NewElement != null && Control == null) { var c = CreateNativeControl(); if (c != null) SetNativeControl(c); }
            else if (Control != null) UpdateNativeControl();
            base.OnElementChanged(e);
        }
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            UpdateNativeControl();
        }
        /// <summary>Copies what the native view shows (its text) from the element.</summary>
        private protected virtual void UpdateNativeControl() { }
    }

    public class FormsEditText : EditText { public FormsEditText(AContext context) : base(context) { } }

    public abstract class EntryRendererBase<TControl> : ViewRenderer<Entry, TControl> where TControl : AView
    {
        protected EntryRendererBase(AContext context) : base(context) { }
        [Obsolete] protected EntryRendererBase() { }
        private protected override void UpdateNativeControl() { if (Control is TextView t && Element != null) t.Text = Element.Text ?? ""; }
    }
    public class EntryRenderer : EntryRendererBase<FormsEditText>
    {
        public EntryRenderer(AContext context) : base(context) { }
        [Obsolete("This constructor is obsolete as of version 2.5. Please use EntryRenderer(Context) instead.")]
        public EntryRenderer() { }
        protected override FormsEditText CreateNativeControl() => new FormsEditText(Context);
    }

    public class LabelRenderer : ViewRenderer<Label, TextView>
    {
        public LabelRenderer(AContext context) : base(context) { }
        protected override TextView CreateNativeControl() => new TextView(Context);
        private protected override void UpdateNativeControl() { if (Control != null && Element != null) Control.Text = Element.Text ?? ""; }
    }

    public class ButtonRenderer : ViewRenderer<Button, AButton>
    {
        public ButtonRenderer(AContext context) : base(context) { }
        protected override AButton CreateNativeControl() => new AButton(Context);
        private protected override void UpdateNativeControl() { if (Control != null && Element != null) Control.Text = Element.Text ?? ""; }
    }

    public class PageRenderer : VisualElementRenderer<Page>
    {
        public PageRenderer(AContext context) : base(context) { }
        [Obsolete("This constructor is obsolete as of version 2.5. Please use PageRenderer(Context) instead.")]
        public PageRenderer() { }
    }
}

namespace Xamarin.Forms.Platform.Android.AppCompat
{
    /// <summary>The frame is its own native view (a CardView).</summary>
    public class FrameRenderer : global::AndroidX.CardView.Widget.CardView
    {
        public FrameRenderer(AContext context) : base(context) { }
        public Frame Element { get; private set; }
        protected global::AndroidX.CardView.Widget.CardView Control => this;
        public event EventHandler<ElementChangedEventArgs<Frame>> ElementChanged;

        public void SetElement(Frame element)
        {
            var old = Element;
            if (old != null) old.PropertyChanged -= OnElementPropertyChanged;
            Element = element;
            if (element != null) element.PropertyChanged += OnElementPropertyChanged;
            OnElementChanged(new ElementChangedEventArgs<Frame>(old, element));
        }
        protected virtual void OnElementChanged(ElementChangedEventArgs<Frame> e) => ElementChanged?.Invoke(this, e);
        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e) { }
    }

    public class PickerRenderer : ViewRenderer<Picker, EditText>
    {
        public PickerRenderer(AContext context) : base(context) { }
        [Obsolete("This constructor is obsolete as of version 2.5. Please use PickerRenderer(Context) instead.")]
        public PickerRenderer() { }
        protected override EditText CreateNativeControl() => new EditText(Context);
        private protected override void UpdateNativeControl()
        {
            if (Control != null && Element != null) Control.Text = Element.SelectedIndex >= 0 ? Element.Items[Element.SelectedIndex] : Element.Title ?? "";
        }
    }
}
