// Stand-in for Xamarin.Forms (not served here): XAML markup extensions ({Binding}, {StaticResource}, {x:Reference}, ...).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace Xamarin.Forms.Xaml
{
    sealed class DynamicResourceRef
    {
        public DynamicResourceRef(string key) { Key = key; }
        public string Key { get; }
    }

    sealed partial class XamlLoader
    {
        sealed class Markup
        {
            public string Name;
            public readonly List<object> Args = new List<object>();
            public readonly Dictionary<string, object> Named = new Dictionary<string, object>();
            public object Arg(string name) => Named.TryGetValue(name, out var v) ? v : Args.Count > 0 ? Args[0] : null;
        }

        Markup ParseMarkup(string s, IXmlLineInfo li)
        {
            int i = 0;
            var m = ParseMarkup(s, ref i, li);
            if (s.Substring(i).Trim().Length > 0) throw Error(li, $"Unexpected text after markup extension in '{s}'");
            return m;
        }

        Markup ParseMarkup(string s, ref int i, IXmlLineInfo li)
        {
            var m = new Markup();
            i++;
            int start = i;
            while (i < s.Length && !char.IsWhiteSpace(s[i]) && s[i] != '}' && s[i] != ',') i++;
            m.Name = s.Substring(start, i - start);
            while (true)
            {
                while (i < s.Length && (char.IsWhiteSpace(s[i]) || s[i] == ',')) i++;
                if (i >= s.Length) throw Error(li, $"Unterminated markup extension '{s}'");
                if (s[i] == '}') { i++; return m; }
                if (s[i] == '{') { m.Args.Add(ParseMarkup(s, ref i, li)); continue; }
                var text = ReadText(s, ref i);
                if (i < s.Length && s[i] == '=')
                {
                    i++;
                    while (i < s.Length && char.IsWhiteSpace(s[i])) i++;
                    m.Named[text] = i < s.Length && s[i] == '{' ? ParseMarkup(s, ref i, li) : (object)ReadText(s, ref i);
                }
                else m.Args.Add(text);
            }
        }

        static string ReadText(string s, ref int i)
        {
            var sb = new StringBuilder();
            char quote = '\0';
            for (; i < s.Length; i++)
            {
                char c = s[i];
                if (quote != '\0') { if (c == quote) quote = '\0'; else sb.Append(c); continue; }
                if (c == '\'' || c == '"') { quote = c; continue; }
                if (c == '\\' && i + 1 < s.Length) { sb.Append(s[++i]); continue; }
                if (c == ',' || c == '}' || c == '=') break;
                sb.Append(c);
            }
            return sb.ToString().Trim();
        }

        // Value of a markup extension: a final object, a Binding, a DynamicResourceRef, or a string still to be converted.
        object Evaluate(Markup m, XElement ctx, object target, IXmlLineInfo li, Scope scope)
        {
            var name = m.Name;
            int colon = name.IndexOf(':');
            var ns = colon < 0 ? ctx.GetDefaultNamespace() : ctx.GetNamespaceOfPrefix(name.Substring(0, colon));
            var local = name.Substring(colon + 1);
            if (local.EndsWith("Extension")) local = local.Substring(0, local.Length - 9);
            if (ns == X)
                switch (local)
                {
                    case "Reference": return Reference(Text(m.Arg("Name"), ctx, li, scope), li, scope);
                    case "Type": return TypeFromText(Text(m.Arg("TypeName"), ctx, li, scope), ctx, scope);
                    case "Null": return null;
                }
            else if (ns == XF)
                switch (local)
                {
                    case "Binding": return MakeBinding(m, ctx, li, scope);
                    case "StaticResource": return StaticResource(Text(m.Arg("Key"), ctx, li, scope), li);
                    case "DynamicResource": return new DynamicResourceRef(Text(m.Arg("Key"), ctx, li, scope));
                    case "OnPlatform": return Value(m.Named.TryGetValue("Android", out var a) ? a : m.Named.TryGetValue("Default", out var d) ? d : null, ctx, li, scope);
                    case "AppThemeBinding": return Value(m.Named.TryGetValue("Light", out var l) ? l : m.Named.TryGetValue("Default", out var d2) ? d2 : null, ctx, li, scope);
                    case "ConstraintExpression": return MakeConstraint(m, ctx, li, scope);
                }
            throw Error(li, $"Unknown markup extension {{{name}}}");
        }

        object Value(object v, XElement ctx, IXmlLineInfo li, Scope scope) => v is Markup mm ? Evaluate(mm, ctx, null, li, scope) : v;

        string Text(object v, XElement ctx, IXmlLineInfo li, Scope scope)
            => Value(v, ctx, li, scope) as string ?? throw Error(li, "A markup extension argument is missing");

        object Reference(string name, IXmlLineInfo li, Scope scope)
        {
            var found = scope?.Find(name);
            if (found != null) return found;
            if (scope != null && !scope.Final) throw new PendingReference();
            throw Error(li, $"x:Reference: no element named '{name}'");
        }

        Binding MakeBinding(Markup m, XElement ctx, IXmlLineInfo li, Scope scope)
        {
            var b = new Binding(Value(m.Arg("Path"), ctx, li, scope) as string ?? ".");
            foreach (var kv in m.Named)
            {
                if (kv.Key == "Path") continue;
                var p = typeof(Binding).GetProperty(kv.Key) ?? throw Error(li, $"Binding has no property '{kv.Key}'");
                p.SetValue(b, ConvertValue(Value(kv.Value, ctx, li, scope), p.PropertyType, null, li, scope));
            }
            return b;
        }

        object StaticResource(string key, IXmlLineInfo li)
            => TryResource(key, out var v) ? v : throw Error(li, $"StaticResource not found for key {key}");

        // The resources of the elements being built (innermost first), then the root's parents' and the application's.
        bool TryResource(string key, out object value)
        {
            for (int i = ancestors.Count - 1; i >= 0; i--)
            {
                var rd = ancestors[i] as ResourceDictionary ?? (ancestors[i] as VisualElement)?.ResourcesIfAny ?? (ancestors[i] as Application)?.ResourcesIfAny;
                if (rd != null && rd.TryGetValue(key, out value)) return true;
            }
            if (root is Element el && el.TryGetResource(key, out value)) return true;
            value = null;
            var app = Application.Current?.ResourcesIfAny;
            return app != null && app.TryGetValue(key, out value);
        }

        // {ConstraintExpression Type=RelativeToParent, Property=Width, Factor=0.9, Constant=0}
        Constraint MakeConstraint(Markup m, XElement ctx, IXmlLineInfo li, Scope scope)
        {
            double Num(string k, double def) => m.Named.TryGetValue(k, out var v) ? double.Parse(Text(v, ctx, li, scope), NumberStyles.Float, CultureInfo.InvariantCulture) : def;
            string type = m.Named.TryGetValue("Type", out var t) ? Text(t, ctx, li, scope) : "RelativeToParent";
            double factor = Num("Factor", 1), constant = Num("Constant", 0);
            if (type == "Constant") return Constraint.Constant(constant);
            if (type != "RelativeToParent") throw Error(li, $"ConstraintExpression Type={type} is not supported");
            var prop = Text(m.Named.TryGetValue("Property", out var p) ? p : null, ctx, li, scope);
            if (!new[] { "X", "Y", "Width", "Height" }.Contains(prop)) throw Error(li, $"ConstraintExpression: unknown Property '{prop}'");
            return Constraint.RelativeToParent(parent => Convert.ToDouble(parent.GetType().GetProperty(prop)?.GetValue(parent) ?? 0.0, CultureInfo.InvariantCulture) * factor + constant);
        }
    }
}
