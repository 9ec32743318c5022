// Stand-in for Xamarin.Forms (not served here): conversion of XAML attribute text and values to property types.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace Xamarin.Forms.Xaml
{
    sealed partial class XamlLoader
    {
        object ConvertValue(object value, Type t, object target, IXmlLineInfo li, Scope scope)
        {
            if (value is string s) return ConvertString(s, t, target, li, scope);
            if (value == null || t.IsInstanceOfType(value)) return value;
            var u = Nullable.GetUnderlyingType(t) ?? t;
            if (u.IsInstanceOfType(value)) return value;
            var op = FindOperator(value.GetType(), u);
            if (op != null) return op.Invoke(null, new[] { value });
            return BindableObject.ConvertTo(value, u) ?? throw Error(li, $"Cannot assign a {value.GetType().FullName} to a {t.FullName}");
        }

        static MethodInfo FindOperator(Type from, Type to)
            => from.GetMethods(BindingFlags.Public | BindingFlags.Static).Concat(to.GetMethods(BindingFlags.Public | BindingFlags.Static))
                .FirstOrDefault(m => (m.Name == "op_Implicit" || m.Name == "op_Explicit") && m.ReturnType == to && m.GetParameters()[0].ParameterType.IsAssignableFrom(from));

        // Text to a type: primitives, enums (flags "A,B"), named font sizes, the Forms value types' Parse, implicit
        // operators, static members by name (Color.Red, LayoutOptions.Center, Keyboard.Numeric), [TypeConverter],
        // and an element's x:Name for element-typed properties (IndicatorView="indicatorView").
        object ConvertString(string s, Type t, object target, IXmlLineInfo li, Scope scope)
        {
            if (t == typeof(string) || t == typeof(object)) return s;
            var u = Nullable.GetUnderlyingType(t) ?? t;
            var v = s.Trim();
            try
            {
                if (u.IsEnum) return Enum.Parse(u, v.Replace('|', ','), true);
                if (u == typeof(bool)) return bool.Parse(v);
                if (u == typeof(double) && !double.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out _) && Enum.TryParse<NamedSize>(v, true, out var named))
                    return Device.GetNamedSize(named, target?.GetType() ?? typeof(Label));
                if (u.IsPrimitive || u == typeof(decimal)) return Convert.ChangeType(v, u, CultureInfo.InvariantCulture);
                if (u.FullName == "Xamarin.Forms.IItemsLayout") return ItemsLayoutFrom(v);
                if (u == typeof(TimeSpan)) return TimeSpan.Parse(v, CultureInfo.InvariantCulture);
                if (u == typeof(Uri)) return new Uri(v, UriKind.RelativeOrAbsolute);
                var parse = u.GetMethod("Parse", BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(string) }, null);
                if (parse != null && u.IsAssignableFrom(parse.ReturnType)) return parse.Invoke(null, new object[] { v });
                var op = FindOperator(typeof(string), u);
                if (op != null) return op.Invoke(null, new object[] { v });
                var member = (object)u.GetField(v, BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase)
                    ?? u.GetProperty(v, BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase);
                if (member is FieldInfo f && u.IsAssignableFrom(f.FieldType)) return f.GetValue(null);
                if (member is PropertyInfo p && u.IsAssignableFrom(p.PropertyType)) return p.GetValue(null);
                var tc = u.GetCustomAttribute<TypeConverterAttribute>();
                if (tc != null && Type.GetType(tc.ConverterTypeName) is Type ct && Activator.CreateInstance(ct) is TypeConverter conv)
                    return conv.ConvertFromInvariantString(v);
            }
            catch (TargetInvocationException ex) when (ex.InnerException is FormatException || ex.InnerException is OverflowException || ex.InnerException is ArgumentException)
            { throw Error(li, $"Cannot convert \"{s}\" into {t.FullName}", ex.InnerException); }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException || ex is ArgumentException || ex is NotSupportedException)
            { throw Error(li, $"Cannot convert \"{s}\" into {t.FullName}", ex); }
            if (typeof(BindableObject).IsAssignableFrom(u) && scope != null && v.Length > 0 && v.All(c => char.IsLetterOrDigit(c) || c == '_'))
                return Reference(v, li, scope);
            throw Error(li, $"Cannot convert \"{s}\" into {t.FullName}");
        }

        // "VerticalList", "HorizontalList", "VerticalGrid, 3": LinearItemsLayout(orientation) / GridItemsLayout(span, orientation).
        static object ItemsLayoutFrom(string v)
        {
            var p = v.Split(',').Select(x => x.Trim()).ToArray();
            var asm = typeof(Element).Assembly;
            var orientation = Enum.Parse(asm.GetType("Xamarin.Forms.ItemsLayoutOrientation", true), p[0].StartsWith("Horizontal") ? "Horizontal" : "Vertical");
            if (p[0].EndsWith("List") && p.Length == 1) return Activator.CreateInstance(asm.GetType("Xamarin.Forms.LinearItemsLayout", true), orientation);
            if (p[0].EndsWith("Grid") && p.Length <= 2)
                return Activator.CreateInstance(asm.GetType("Xamarin.Forms.GridItemsLayout", true), p.Length == 2 ? int.Parse(p[1], CultureInfo.InvariantCulture) : 1, orientation);
            throw new FormatException(v);
        }
    }
}
