// Stand-in for Xamarin.Forms (not served here): bindable properties, bindings and commands, done headless.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Windows.Input;

namespace Xamarin.Forms
{
    public enum BindingMode { Default, TwoWay, OneWay, OneWayToSource, OneTime }

    public sealed class BindableProperty
    {
        public delegate bool ValidateValueDelegate(BindableObject bindable, object value);
        public delegate void BindingPropertyChangedDelegate(BindableObject bindable, object oldValue, object newValue);
        public delegate void BindingPropertyChangingDelegate(BindableObject bindable, object oldValue, object newValue);
        public delegate object CoerceValueDelegate(BindableObject bindable, object value);
        public delegate object CreateDefaultValueDelegate(BindableObject bindable);

        public string PropertyName { get; }
        public Type ReturnType { get; }
        public Type DeclaringType { get; }
        public object DefaultValue { get; }
        public BindingMode DefaultBindingMode { get; }
        public bool IsAttached { get; }
        internal ValidateValueDelegate Validate;
        internal BindingPropertyChangedDelegate Changed;
        internal BindingPropertyChangingDelegate Changing;
        internal CoerceValueDelegate Coerce;
        internal CreateDefaultValueDelegate DefaultCreator;

        BindableProperty(string name, Type returnType, Type declaringType, object defaultValue, BindingMode mode, bool attached)
        {
            PropertyName = name; ReturnType = returnType; DeclaringType = declaringType; IsAttached = attached;
            DefaultValue = defaultValue == null && returnType.IsValueType ? Activator.CreateInstance(returnType) : BindableObject.ConvertTo(defaultValue, returnType);
            DefaultBindingMode = mode == BindingMode.Default ? BindingMode.OneWay : mode;
        }

        public static BindableProperty Create(string propertyName, Type returnType, Type declaringType, object defaultValue = null,
            BindingMode defaultBindingMode = BindingMode.OneWay, ValidateValueDelegate validateValue = null,
            BindingPropertyChangedDelegate propertyChanged = null, BindingPropertyChangingDelegate propertyChanging = null,
            CoerceValueDelegate coerceValue = null, CreateDefaultValueDelegate defaultValueCreator = null)
            => new BindableProperty(propertyName, returnType, declaringType, defaultValue, defaultBindingMode, false)
            { Validate = validateValue, Changed = propertyChanged, Changing = propertyChanging, Coerce = coerceValue, DefaultCreator = defaultValueCreator };

        public static BindableProperty CreateAttached(string propertyName, Type returnType, Type declaringType, object defaultValue = null,
            BindingMode defaultBindingMode = BindingMode.OneWay, ValidateValueDelegate validateValue = null,
            BindingPropertyChangedDelegate propertyChanged = null, BindingPropertyChangingDelegate propertyChanging = null,
            CoerceValueDelegate coerceValue = null, CreateDefaultValueDelegate defaultValueCreator = null)
            => new BindableProperty(propertyName, returnType, declaringType, defaultValue, defaultBindingMode, true)
            { Validate = validateValue, Changed = propertyChanged, Changing = propertyChanging, Coerce = coerceValue, DefaultCreator = defaultValueCreator };

        public override string ToString() => DeclaringType.Name + "." + PropertyName;
    }

    public abstract class BindableObject : INotifyPropertyChanged
    {
        sealed class Slot { public object Value; public bool IsSet, FromStyle; public BindingExpression Binding; }

        public static readonly BindableProperty BindingContextProperty =
            BindableProperty.Create(nameof(BindingContext), typeof(object), typeof(BindableObject), null,
                propertyChanged: (b, o, n) => b.OnBindingContextChanged());

        readonly Dictionary<BindableProperty, Slot> slots = new Dictionary<BindableProperty, Slot>();
        internal bool inheritedContext = true;

        public event PropertyChangedEventHandler PropertyChanged;
        public event PropertyChangingEventHandler PropertyChanging;
        public event EventHandler BindingContextChanged;

        public object BindingContext
        {
            get => GetValue(BindingContextProperty);
            set => SetValue(BindingContextProperty, value);
        }

        // A property with a default value creator gets its own default object, made on first use (styles may replace it).
        Slot GetSlot(BindableProperty p, bool create)
        {
            if (!slots.TryGetValue(p, out var s) && (create || p.DefaultCreator != null)) slots[p] = s = new Slot();
            if (s != null && !s.IsSet && p.DefaultCreator != null) { s.Value = p.DefaultCreator(this); s.IsSet = true; s.FromStyle = true; }
            return s;
        }

        public object GetValue(BindableProperty property)
        {
            if (property == null) throw new ArgumentNullException(nameof(property));
            var s = GetSlot(property, false);
            return s != null && s.IsSet ? s.Value : property.DefaultValue;
        }

        public bool IsSet(BindableProperty property) => slots.TryGetValue(property, out var s) && s.IsSet;

        // Setting from code drops a OneWay/OneTime binding (as XF does); a TwoWay binding stays and is pushed to its source.
        public void SetValue(BindableProperty property, object value)
        {
            if (property == null) throw new ArgumentNullException(nameof(property));
            var converted = ConvertTo(value, property.ReturnType);
            if (value != null && converted == null)
                throw new ArgumentException($"Value of type {value.GetType()} is not assignable to property {property} of type {property.ReturnType}", nameof(value));
            var s = GetSlot(property, true);
            if (s.Binding != null && s.Binding.Mode != BindingMode.TwoWay && s.Binding.Mode != BindingMode.OneWayToSource)
            { s.Binding.Unapply(); s.Binding = null; }
            if (property == BindingContextProperty) inheritedContext = false;
            SetValueCore(property, converted, false, true);
        }

        // Sets a value that is already of the property's type (or is converted leniently: bindings, styles).
        internal void SetValueCore(BindableProperty property, object value, bool fromStyle, bool pushToSource)
        {
            value = ConvertTo(value, property.ReturnType);
            if (value == null && property.ReturnType.IsValueType) value = property.DefaultValue;
            if (property.Validate != null && !property.Validate(this, value))
                throw new ArgumentException($"Value is an invalid value for {property.PropertyName}", nameof(value));
            if (property.Coerce != null) value = property.Coerce(this, value);
            var s = GetSlot(property, true);
            object old = s.IsSet ? s.Value : property.DefaultValue;
            if (fromStyle && s.IsSet && !s.FromStyle) return;
            bool same = Equals(old, value);
            if (!same) { property.Changing?.Invoke(this, old, value); OnPropertyChanging(property.PropertyName); }
            s.Value = value; s.IsSet = true; s.FromStyle = fromStyle;
            if (same) return;
            OnPropertyChanged(property.PropertyName);
            property.Changed?.Invoke(this, old, value);
            if (pushToSource) s.Binding?.PushToSource(value);
        }

        public void ClearValue(BindableProperty property)
        {
            if (!slots.TryGetValue(property, out var s) || !s.IsSet) return;
            object old = s.Value;
            if (s.Binding != null && s.Binding.Mode != BindingMode.TwoWay) { s.Binding.Unapply(); s.Binding = null; }
            s.IsSet = false; s.Value = null;
            if (Equals(old, property.DefaultValue)) return;
            OnPropertyChanged(property.PropertyName);
            property.Changed?.Invoke(this, old, property.DefaultValue);
        }

        internal void ClearStyleValue(BindableProperty property)
        {
            if (slots.TryGetValue(property, out var s) && s.IsSet && s.FromStyle) ClearValue(property);
        }

        public void SetBinding(BindableProperty targetProperty, BindingBase binding)
        {
            if (targetProperty == null) throw new ArgumentNullException(nameof(targetProperty));
            if (binding == null) throw new ArgumentNullException(nameof(binding));
            RemoveBinding(targetProperty);
            if (targetProperty == BindingContextProperty) inheritedContext = false;
            var mode = binding.Mode == BindingMode.Default ? targetProperty.DefaultBindingMode : binding.Mode;
            var expr = new BindingExpression(this, targetProperty, (Binding)binding, mode);
            GetSlot(targetProperty, true).Binding = expr;
            expr.Apply();
        }

        public void RemoveBinding(BindableProperty property)
        {
            if (slots.TryGetValue(property, out var s) && s.Binding != null) { s.Binding.Unapply(); s.Binding = null; }
        }

        public BindingBase GetBinding(BindableProperty property) => slots.TryGetValue(property, out var s) ? s.Binding?.Binding : null;

        protected virtual void OnBindingContextChanged()
        {
            foreach (var kv in new List<KeyValuePair<BindableProperty, Slot>>(slots))
                if (kv.Value.Binding != null && kv.Key != BindingContextProperty && kv.Value.Binding.Binding.Source == null) kv.Value.Binding.Apply();
            BindingContextChanged?.Invoke(this, EventArgs.Empty);
        }

        // Gives a child the context of its parent, unless the child's own context was set.
        public static void SetInheritedBindingContext(BindableObject bindable, object value)
        {
            var s = bindable.GetSlot(BindingContextProperty, true);
            if (s.Binding != null) { s.Binding.Apply(); return; }
            if (!bindable.inheritedContext) return;
            bindable.SetValueCore(BindingContextProperty, value, false, false);
        }

        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        protected virtual void OnPropertyChanging([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
            => PropertyChanging?.Invoke(this, new PropertyChangingEventArgs(propertyName));

        internal object ContextForBindings(BindableProperty target)
            => target == BindingContextProperty ? (this as Element)?.Parent?.BindingContext : BindingContext;

        // Converts a value to a property's type the way bindings need it (numbers, strings, enums, nullable).
        public static object ConvertTo(object value, Type type)
        {
            if (value == null || type == typeof(object) || type.IsInstanceOfType(value)) return value;
            var under = Nullable.GetUnderlyingType(type) ?? type;
            try
            {
                if (under == typeof(string)) return Convert.ToString(value, CultureInfo.InvariantCulture);
                if (under.IsEnum) return value is string es ? Enum.Parse(under, es, true) : Enum.ToObject(under, value);
                if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(under))
                    return Convert.ChangeType(value, under, CultureInfo.InvariantCulture);
                var op = under.GetMethod("op_Implicit", new[] { value.GetType() });
                if (op != null && op.ReturnType == under) return op.Invoke(null, new[] { value });
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException || e is ArgumentException) { }
            return null;
        }
    }

    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);
        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }

    public abstract class BindingBase
    {
        public BindingMode Mode { get; set; }
        public string StringFormat { get; set; }
        public object FallbackValue { get; set; }
        public object TargetNullValue { get; set; }
    }

    public sealed class Binding : BindingBase
    {
        public const string SelfPath = ".";
        public Binding() { }
        public Binding(string path, BindingMode mode = BindingMode.Default, IValueConverter converter = null,
            object converterParameter = null, string stringFormat = null, object source = null)
        { Path = path; Mode = mode; Converter = converter; ConverterParameter = converterParameter; StringFormat = stringFormat; Source = source; }
        public string Path { get; set; } = SelfPath;
        public object Source { get; set; }
        public IValueConverter Converter { get; set; }
        public object ConverterParameter { get; set; }
    }

    // One applied binding: follows INotifyPropertyChanged along a dotted path, and writes back for TwoWay/OneWayToSource.
    sealed class BindingExpression
    {
        readonly BindableObject target;
        readonly BindableProperty property;
        public readonly Binding Binding;
        public readonly BindingMode Mode;
        readonly List<INotifyPropertyChanged> listened = new List<INotifyPropertyChanged>();
        readonly string[] parts;
        bool updating, applied;

        public BindingExpression(BindableObject target, BindableProperty property, Binding binding, BindingMode mode)
        {
            this.target = target; this.property = property; Binding = binding; Mode = mode;
            var path = (binding.Path ?? ".").Trim();
            parts = path == "." || path == "" ? new string[0] : path.Split('.');
        }

        object Root => Binding.Source ?? target.ContextForBindings(property);

        public void Apply()
        {
            if (applied && Mode == BindingMode.OneTime) return;
            applied = true;
            Unlisten();
            object obj = Root;
            for (int i = 0; i < parts.Length && obj != null; i++)
            {
                if (Mode != BindingMode.OneTime && obj is INotifyPropertyChanged npc) { npc.PropertyChanged += OnSourceChanged; listened.Add(npc); }
                obj = i < parts.Length - 1 ? Read(obj, parts[i], out _) : obj;
            }
            if (Mode == BindingMode.OneWayToSource) { PushToSource(target.GetValue(property)); return; }
            bool found = Resolve(out var value);
            if (!found) value = Binding.FallbackValue ?? property.DefaultValue;
            else
            {
                if (Binding.Converter != null) value = Binding.Converter.Convert(value, property.ReturnType, Binding.ConverterParameter, CultureInfo.CurrentUICulture);
                if (value == null && Binding.TargetNullValue != null) value = Binding.TargetNullValue;
                if (Binding.StringFormat != null && value != null) value = string.Format(Binding.StringFormat, value);
            }
            updating = true;
            try { target.SetValueCore(property, value, false, false); } finally { updating = false; }
        }

        bool Resolve(out object value)
        {
            value = Root;
            if (value == null) return false;
            foreach (var p in parts)
            {
                value = Read(value, p, out var ok);
                if (!ok) return false;
                if (value == null && p != parts[parts.Length - 1]) return false;
            }
            return true;
        }

        static object Read(object obj, string name, out bool ok)
        {
            var pi = obj.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
            ok = pi != null && pi.CanRead && pi.GetIndexParameters().Length == 0;
            return ok ? pi.GetValue(obj) : null;
        }

        void OnSourceChanged(object sender, PropertyChangedEventArgs e)
        {
            if (updating) return;
            int i = listened.IndexOf(sender as INotifyPropertyChanged);
            if (i < 0 || i >= parts.Length) return;
            if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == parts[i]) Apply();
        }

        public void PushToSource(object value)
        {
            if (updating || (Mode != BindingMode.TwoWay && Mode != BindingMode.OneWayToSource) || parts.Length == 0) return;
            object obj = Root;
            for (int i = 0; i < parts.Length - 1 && obj != null; i++) obj = Read(obj, parts[i], out _);
            if (obj == null) return;
            var pi = obj.GetType().GetProperty(parts[parts.Length - 1], BindingFlags.Public | BindingFlags.Instance);
            if (pi == null || !pi.CanWrite) return;
            if (Binding.Converter != null) value = Binding.Converter.ConvertBack(value, pi.PropertyType, Binding.ConverterParameter, CultureInfo.CurrentUICulture);
            updating = true;
            try { pi.SetValue(obj, BindableObject.ConvertTo(value, pi.PropertyType) ?? (pi.PropertyType.IsValueType ? Activator.CreateInstance(pi.PropertyType) : null)); }
            finally { updating = false; }
        }

        void Unlisten()
        {
            foreach (var n in listened) n.PropertyChanged -= OnSourceChanged;
            listened.Clear();
        }

        public void Unapply() => Unlisten();
    }

    public static class BindableObjectExtensions
    {
        public static void SetBinding(this BindableObject self, BindableProperty targetProperty, string path,
            BindingMode mode = BindingMode.Default, IValueConverter converter = null, string stringFormat = null)
            => self.SetBinding(targetProperty, new Binding(path, mode, converter, stringFormat: stringFormat));
    }

    public class Command : ICommand
    {
        readonly Action<object> execute;
        readonly Func<object, bool> canExecute;
        public event EventHandler CanExecuteChanged;

        public Command(Action<object> execute) { this.execute = execute ?? throw new ArgumentNullException(nameof(execute)); }
        public Command(Action execute) : this(o => execute()) { if (execute == null) throw new ArgumentNullException(nameof(execute)); }
        public Command(Action<object> execute, Func<object, bool> canExecute) : this(execute) { this.canExecute = canExecute; }
        public Command(Action execute, Func<bool> canExecute) : this(execute) { if (canExecute != null) this.canExecute = o => canExecute(); }

        public bool CanExecute(object parameter) => canExecute == null || canExecute(parameter);
        public void Execute(object parameter) => execute(parameter);
        public void ChangeCanExecute() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
    }

    public sealed class Command<T> : Command
    {
        public Command(Action<T> execute) : base(o => execute(Cast(o))) { }
        public Command(Action<T> execute, Func<T, bool> canExecute) : base(o => execute(Cast(o)), o => canExecute(Cast(o))) { }
        static T Cast(object o) => o == null ? default : o is T t ? t : (T)BindableObject.ConvertTo(o, typeof(T));
    }
}
