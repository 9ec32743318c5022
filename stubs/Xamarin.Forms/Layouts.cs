// Stand-in for Xamarin.Forms (not served here): layouts (no measuring, headless), gestures, OnPlatform.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Input;

namespace Xamarin.Forms
{
    public interface IGestureRecognizer : INotifyPropertyChanged { }

    public class GestureRecognizer : Element, IGestureRecognizer { }

    public class GestureElement : Element
    {
        IList<IGestureRecognizer> gestures;
        public IList<IGestureRecognizer> GestureRecognizers => gestures ??= new ElementCollection<IGestureRecognizer>(this);
    }

    public class TappedEventArgs : EventArgs
    {
        public TappedEventArgs(object parameter) { Parameter = parameter; }
        public object Parameter { get; }
    }

    public sealed class TapGestureRecognizer : GestureRecognizer
    {
        public static readonly BindableProperty CommandProperty = BP.Create<TapGestureRecognizer>(nameof(Command), typeof(ICommand));
        public static readonly BindableProperty CommandParameterProperty = BP.Create<TapGestureRecognizer>(nameof(CommandParameter), typeof(object));
        public static readonly BindableProperty NumberOfTapsRequiredProperty = BP.Create<TapGestureRecognizer>(nameof(NumberOfTapsRequired), typeof(int), 1);

        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }
        public int NumberOfTapsRequired { get => (int)GetValue(NumberOfTapsRequiredProperty); set => SetValue(NumberOfTapsRequiredProperty, value); }
        public event EventHandler Tapped;

        // Platform hook: the user taps the view (or span) this recognizer is attached to.
        public void SendTapped(Element sender)
        {
            var cmd = Command;
            if (cmd != null && cmd.CanExecute(CommandParameter)) cmd.Execute(CommandParameter);
            Tapped?.Invoke(sender, new TappedEventArgs(CommandParameter));
        }
    }

    public class SwipedEventArgs : EventArgs
    {
        public SwipedEventArgs(object parameter, SwipeDirection direction) { Parameter = parameter; Direction = direction; }
        public object Parameter { get; }
        public SwipeDirection Direction { get; }
    }

    public sealed class SwipeGestureRecognizer : GestureRecognizer
    {
        public static readonly BindableProperty CommandProperty = BP.Create<SwipeGestureRecognizer>(nameof(Command), typeof(ICommand));
        public static readonly BindableProperty CommandParameterProperty = BP.Create<SwipeGestureRecognizer>(nameof(CommandParameter), typeof(object));
        public static readonly BindableProperty DirectionProperty = BP.Create<SwipeGestureRecognizer>(nameof(Direction), typeof(SwipeDirection), default(SwipeDirection));
        public static readonly BindableProperty ThresholdProperty = BP.Create<SwipeGestureRecognizer>(nameof(Threshold), typeof(uint), 100u);

        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }
        public SwipeDirection Direction { get => (SwipeDirection)GetValue(DirectionProperty); set => SetValue(DirectionProperty, value); }
        public uint Threshold { get => (uint)GetValue(ThresholdProperty); set => SetValue(ThresholdProperty, value); }
        public event EventHandler<SwipedEventArgs> Swiped;

        // Platform hook: the user swipes the view; only the recognizer's directions count.
        public void SendSwiped(View sender, SwipeDirection direction)
        {
            if ((Direction & direction) == 0) return;
            var cmd = Command;
            if (cmd != null && cmd.CanExecute(CommandParameter)) cmd.Execute(CommandParameter);
            Swiped?.Invoke(sender, new SwipedEventArgs(CommandParameter, direction));
        }
    }

    public abstract class Layout : View
    {
        public static readonly BindableProperty PaddingProperty = BP.Create<Layout>(nameof(Padding), typeof(Thickness), default(Thickness), creator: b => ((Layout)b).DefaultPadding);
        internal virtual Thickness DefaultPadding => default;
        public static readonly BindableProperty IsClippedToBoundsProperty = BP.Create<Layout>(nameof(IsClippedToBounds), typeof(bool), false);
        public Thickness Padding { get => (Thickness)GetValue(PaddingProperty); set => SetValue(PaddingProperty, value); }
        public bool IsClippedToBounds { get => (bool)GetValue(IsClippedToBoundsProperty); set => SetValue(IsClippedToBoundsProperty, value); }
    }

    [ContentProperty("Children")]
    public abstract class Layout<T> : Layout where T : View
    {
        IList<T> children;
        public IList<T> Children => children ??= CreateChildren();
        internal virtual IList<T> CreateChildren() => new ElementCollection<T>(this);
    }

    public class StackLayout : Layout<View>
    {
        public static readonly BindableProperty OrientationProperty = BP.Create<StackLayout>(nameof(Orientation), typeof(StackOrientation), StackOrientation.Vertical);
        public static readonly BindableProperty SpacingProperty = BP.Create<StackLayout>(nameof(Spacing), typeof(double), 6.0);
        public StackOrientation Orientation { get => (StackOrientation)GetValue(OrientationProperty); set => SetValue(OrientationProperty, value); }
        public double Spacing { get => (double)GetValue(SpacingProperty); set => SetValue(SpacingProperty, value); }
    }

    public sealed class RowDefinition : BindableObject
    {
        public static readonly BindableProperty HeightProperty = BP.Create<RowDefinition>(nameof(Height), typeof(GridLength), GridLength.Star);
        public GridLength Height { get => (GridLength)GetValue(HeightProperty); set => SetValue(HeightProperty, value); }
    }

    public sealed class ColumnDefinition : BindableObject
    {
        public static readonly BindableProperty WidthProperty = BP.Create<ColumnDefinition>(nameof(Width), typeof(GridLength), GridLength.Star);
        public GridLength Width { get => (GridLength)GetValue(WidthProperty); set => SetValue(WidthProperty, value); }
    }

    public class DefinitionCollection<T> : List<T> where T : BindableObject { }
    public sealed class RowDefinitionCollection : DefinitionCollection<RowDefinition> { }
    public sealed class ColumnDefinitionCollection : DefinitionCollection<ColumnDefinition> { }

    public class Grid : Layout<View>
    {
        public static readonly BindableProperty RowProperty = BindableProperty.CreateAttached("Row", typeof(int), typeof(Grid), 0);
        public static readonly BindableProperty ColumnProperty = BindableProperty.CreateAttached("Column", typeof(int), typeof(Grid), 0);
        public static readonly BindableProperty RowSpanProperty = BindableProperty.CreateAttached("RowSpan", typeof(int), typeof(Grid), 1);
        public static readonly BindableProperty ColumnSpanProperty = BindableProperty.CreateAttached("ColumnSpan", typeof(int), typeof(Grid), 1);
        public static readonly BindableProperty RowSpacingProperty = BP.Create<Grid>(nameof(RowSpacing), typeof(double), 6.0);
        public static readonly BindableProperty ColumnSpacingProperty = BP.Create<Grid>(nameof(ColumnSpacing), typeof(double), 6.0);
        public static readonly BindableProperty RowDefinitionsProperty = BP.Create<Grid>(nameof(RowDefinitions), typeof(RowDefinitionCollection), creator: b => new RowDefinitionCollection());
        public static readonly BindableProperty ColumnDefinitionsProperty = BP.Create<Grid>(nameof(ColumnDefinitions), typeof(ColumnDefinitionCollection), creator: b => new ColumnDefinitionCollection());

        public static int GetRow(BindableObject bindable) => (int)bindable.GetValue(RowProperty);
        public static void SetRow(BindableObject bindable, int value) => bindable.SetValue(RowProperty, value);
        public static int GetColumn(BindableObject bindable) => (int)bindable.GetValue(ColumnProperty);
        public static void SetColumn(BindableObject bindable, int value) => bindable.SetValue(ColumnProperty, value);
        public static int GetRowSpan(BindableObject bindable) => (int)bindable.GetValue(RowSpanProperty);
        public static void SetRowSpan(BindableObject bindable, int value) => bindable.SetValue(RowSpanProperty, value);
        public static int GetColumnSpan(BindableObject bindable) => (int)bindable.GetValue(ColumnSpanProperty);
        public static void SetColumnSpan(BindableObject bindable, int value) => bindable.SetValue(ColumnSpanProperty, value);

        public double RowSpacing { get => (double)GetValue(RowSpacingProperty); set => SetValue(RowSpacingProperty, value); }
        public double ColumnSpacing { get => (double)GetValue(ColumnSpacingProperty); set => SetValue(ColumnSpacingProperty, value); }
        public RowDefinitionCollection RowDefinitions { get => (RowDefinitionCollection)GetValue(RowDefinitionsProperty); set => SetValue(RowDefinitionsProperty, value); }
        public ColumnDefinitionCollection ColumnDefinitions { get => (ColumnDefinitionCollection)GetValue(ColumnDefinitionsProperty); set => SetValue(ColumnDefinitionsProperty, value); }
    }

    public class AbsoluteLayout : Layout<View>
    {
        public static readonly BindableProperty LayoutBoundsProperty = BindableProperty.CreateAttached("LayoutBounds", typeof(Rectangle), typeof(AbsoluteLayout), new Rectangle(0, 0, AutoSize, AutoSize));
        public static readonly BindableProperty LayoutFlagsProperty = BindableProperty.CreateAttached("LayoutFlags", typeof(AbsoluteLayoutFlags), typeof(AbsoluteLayout), AbsoluteLayoutFlags.None);

        public static double AutoSize => -1;
        public static Rectangle GetLayoutBounds(BindableObject bindable) => (Rectangle)bindable.GetValue(LayoutBoundsProperty);
        public static void SetLayoutBounds(BindableObject bindable, Rectangle bounds) => bindable.SetValue(LayoutBoundsProperty, bounds);
        public static AbsoluteLayoutFlags GetLayoutFlags(BindableObject bindable) => (AbsoluteLayoutFlags)bindable.GetValue(LayoutFlagsProperty);
        public static void SetLayoutFlags(BindableObject bindable, AbsoluteLayoutFlags flags) => bindable.SetValue(LayoutFlagsProperty, flags);

        public new IAbsoluteList<View> Children => (IAbsoluteList<View>)base.Children;
        internal override IList<View> CreateChildren() => new AbsoluteElementCollection(this);

        public interface IAbsoluteList<T> : IList<T> where T : View
        {
            void Add(View view, Rectangle bounds, AbsoluteLayoutFlags flags = AbsoluteLayoutFlags.None);
            void Add(View view, Point position);
        }

        sealed class AbsoluteElementCollection : ElementCollection<View>, IAbsoluteList<View>
        {
            public AbsoluteElementCollection(Element owner) : base(owner) { }
            public void Add(View view, Rectangle bounds, AbsoluteLayoutFlags flags = AbsoluteLayoutFlags.None)
            { SetLayoutBounds(view, bounds); SetLayoutFlags(view, flags); Add(view); }
            public void Add(View view, Point position) => Add(view, new Rectangle(position.X, position.Y, AutoSize, AutoSize));
        }
    }

    public enum ConstraintType { RelativeToParent, RelativeToView, Constant }

    public sealed class Constraint
    {
        Func<RelativeLayout, double> measure;
        public static Constraint Constant(double size) => new Constraint { measure = p => size };
        public static Constraint RelativeToParent(Func<RelativeLayout, double> measure) => new Constraint { measure = measure };
        public static Constraint RelativeToView(View view, Func<RelativeLayout, View, double> measure) => new Constraint { measure = p => measure(p, view) };
        public static Constraint FromExpression(System.Linq.Expressions.Expression<Func<double>> expression) { var f = expression.Compile(); return new Constraint { measure = p => f() }; }
        public double Compute(RelativeLayout parent) => measure(parent);

        public static Constraint Parse(string value)
            => Constant(double.Parse((value ?? "").Trim(), NumberStyles.Number, CultureInfo.InvariantCulture));
    }

    public class RelativeLayout : Layout<View>
    {
        public static readonly BindableProperty XConstraintProperty = BindableProperty.CreateAttached("XConstraint", typeof(Constraint), typeof(RelativeLayout), null);
        public static readonly BindableProperty YConstraintProperty = BindableProperty.CreateAttached("YConstraint", typeof(Constraint), typeof(RelativeLayout), null);
        public static readonly BindableProperty WidthConstraintProperty = BindableProperty.CreateAttached("WidthConstraint", typeof(Constraint), typeof(RelativeLayout), null);
        public static readonly BindableProperty HeightConstraintProperty = BindableProperty.CreateAttached("HeightConstraint", typeof(Constraint), typeof(RelativeLayout), null);

        public static Constraint GetXConstraint(BindableObject bindable) => (Constraint)bindable.GetValue(XConstraintProperty);
        public static void SetXConstraint(BindableObject bindable, Constraint value) => bindable.SetValue(XConstraintProperty, value);
        public static Constraint GetYConstraint(BindableObject bindable) => (Constraint)bindable.GetValue(YConstraintProperty);
        public static void SetYConstraint(BindableObject bindable, Constraint value) => bindable.SetValue(YConstraintProperty, value);
        public static Constraint GetWidthConstraint(BindableObject bindable) => (Constraint)bindable.GetValue(WidthConstraintProperty);
        public static void SetWidthConstraint(BindableObject bindable, Constraint value) => bindable.SetValue(WidthConstraintProperty, value);
        public static Constraint GetHeightConstraint(BindableObject bindable) => (Constraint)bindable.GetValue(HeightConstraintProperty);
        public static void SetHeightConstraint(BindableObject bindable, Constraint value) => bindable.SetValue(HeightConstraintProperty, value);
    }

    public class TemplatedView : Layout { }

    [ContentProperty("Content")]
    public class ContentView : TemplatedView
    {
        public static readonly BindableProperty ContentProperty = BP.Create<ContentView>(nameof(Content), typeof(View), null,
            changed: (b, o, n) => { var cv = (ContentView)b; cv.RemoveLogicalChild(o as Element); cv.AddLogicalChild(n as Element); });
        public View Content { get => (View)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
    }

    public class Frame : ContentView
    {
        public static readonly BindableProperty BorderColorProperty = BP.Create<Frame>(nameof(BorderColor), typeof(Color), Color.Default);
        public static readonly BindableProperty CornerRadiusProperty = BP.Create<Frame>(nameof(CornerRadius), typeof(float), -1.0f);
        public static readonly BindableProperty HasShadowProperty = BP.Create<Frame>(nameof(HasShadow), typeof(bool), true);
        internal override Thickness DefaultPadding => new Thickness(20);
        public Color BorderColor { get => (Color)GetValue(BorderColorProperty); set => SetValue(BorderColorProperty, value); }
        public float CornerRadius { get => (float)GetValue(CornerRadiusProperty); set => SetValue(CornerRadiusProperty, value); }
        public bool HasShadow { get => (bool)GetValue(HasShadowProperty); set => SetValue(HasShadowProperty, value); }
    }

    // Effects are not rendered headless; a routing effect only carries its id.
    public abstract class Effect
    {
        internal Effect() { }
        public string ResolveId { get; internal set; }
        public Element Element { get; internal set; }
    }

    public class RoutingEffect : Effect
    {
        protected RoutingEffect(string effectId) { ResolveId = effectId; }
    }

    public class ScrolledEventArgs : EventArgs
    {
        public ScrolledEventArgs(double x, double y) { ScrollX = x; ScrollY = y; }
        public double ScrollX { get; }
        public double ScrollY { get; }
    }

    [ContentProperty("Content")]
    public class ScrollView : Layout
    {
        public static readonly BindableProperty ContentProperty = BP.Create<ScrollView>(nameof(Content), typeof(View), null,
            changed: (b, o, n) => { var sv = (ScrollView)b; sv.RemoveLogicalChild(o as Element); sv.AddLogicalChild(n as Element); });
        public static readonly BindableProperty OrientationProperty = BP.Create<ScrollView>(nameof(Orientation), typeof(ScrollOrientation), ScrollOrientation.Vertical);
        public static readonly BindableProperty ScrollXProperty = BP.Create<ScrollView>(nameof(ScrollX), typeof(double), 0.0);
        public static readonly BindableProperty ScrollYProperty = BP.Create<ScrollView>(nameof(ScrollY), typeof(double), 0.0);
        public static readonly BindableProperty VerticalScrollBarVisibilityProperty = BP.Create<ScrollView>(nameof(VerticalScrollBarVisibility), typeof(ScrollBarVisibility), ScrollBarVisibility.Default);
        public static readonly BindableProperty HorizontalScrollBarVisibilityProperty = BP.Create<ScrollView>(nameof(HorizontalScrollBarVisibility), typeof(ScrollBarVisibility), ScrollBarVisibility.Default);

        public View Content { get => (View)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
        public ScrollOrientation Orientation { get => (ScrollOrientation)GetValue(OrientationProperty); set => SetValue(OrientationProperty, value); }
        public double ScrollX => (double)GetValue(ScrollXProperty);
        public double ScrollY => (double)GetValue(ScrollYProperty);
        public ScrollBarVisibility VerticalScrollBarVisibility { get => (ScrollBarVisibility)GetValue(VerticalScrollBarVisibilityProperty); set => SetValue(VerticalScrollBarVisibilityProperty, value); }
        public ScrollBarVisibility HorizontalScrollBarVisibility { get => (ScrollBarVisibility)GetValue(HorizontalScrollBarVisibilityProperty); set => SetValue(HorizontalScrollBarVisibilityProperty, value); }
        public event EventHandler<ScrolledEventArgs> Scrolled;

        public System.Threading.Tasks.Task ScrollToAsync(double x, double y, bool animated)
        {
            SetValue(ScrollXProperty, x); SetValue(ScrollYProperty, y);
            Scrolled?.Invoke(this, new ScrolledEventArgs(x, y));
            return System.Threading.Tasks.Task.CompletedTask;
        }
    }

    public class On
    {
        public IList<string> Platform { get; set; } = new List<string>();
        public object Value { get; set; }
    }

    [ContentProperty("Platforms")]
    public class OnPlatform<T>
    {
        bool hasDefault, hasAndroid, hasiOS;
        T def, android, ios;
        public IList<On> Platforms { get; } = new List<On>();
        public T Default { get => def; set { def = value; hasDefault = true; } }
        public T Android { get => android; set { android = value; hasAndroid = true; } }
        public T iOS { get => ios; set { ios = value; hasiOS = true; } }
        public T WinPhone { get; set; }

        public static implicit operator T(OnPlatform<T> onPlatform)
        {
            var p = Device.RuntimePlatform;
            foreach (var on in onPlatform.Platforms)
                if (on.Platform != null && on.Platform.Contains(p)) return (T)BindableObject.ConvertTo(on.Value, typeof(T));
            if (p == Device.Android && onPlatform.hasAndroid) return onPlatform.android;
            if (p == Device.iOS && onPlatform.hasiOS) return onPlatform.ios;
            return onPlatform.hasDefault ? onPlatform.def : default;
        }
    }
}

namespace Xamarin.Forms.Shapes
{
    public abstract class Shape : View { }
    public sealed class Path : Shape { }
}
