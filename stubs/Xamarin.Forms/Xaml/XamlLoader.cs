// Stand-in for Xamarin.Forms (not served here): the runtime XAML loader behind InitializeComponent (LoadFromXaml).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Xml;
using System.Xml.Linq;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Xaml
{
    public static class Extensions
    {
        public static TXaml LoadFromXaml<TXaml>(this TXaml view, Type callingType)
        {
            var asm = callingType.Assembly;
            var id = asm.GetCustomAttributes<XamlResourceIdAttribute>().FirstOrDefault(a => a.Type == callingType)
                ?? throw new XamlParseException($"No XAML resource for {callingType.FullName}: is its .xaml compiled with Xamarin.Forms.targets?");
            XDocument doc;
            using (var s = asm.GetManifestResourceStream(id.ResourceId) ?? throw new XamlParseException($"{id.Path}: resource '{id.ResourceId}' is missing"))
                try { doc = XDocument.Load(s, LoadOptions.SetLineInfo); }
                catch (XmlException e) { throw new XamlParseException($"{id.Path}({e.LineNumber},{e.LinePosition}): {e.Message}", e); }
            new XamlLoader(id.Path, callingType).Load(view, doc.Root);
            return view;
        }
    }

    sealed partial class XamlLoader
    {
        internal const string XF = "http://xamarin.com/schemas/2014/forms", X = "http://schemas.microsoft.com/winfx/2009/xaml";
        const string MC = "http://schemas.openxmlformats.org/markup-compatibility/2006", Design = "http://xamarin.com/schemas/2014/forms/design";
        static readonly Dictionary<string, string[]> UriNamespaces = new Dictionary<string, string[]>
        {
            { XF, new[] { "Xamarin.Forms" } },
            { "http://xamarin.com/schemas/2020/toolkit", new[] { "Xamarin.CommunityToolkit.Effects", "Xamarin.CommunityToolkit.UI.Views" } },
            { "http://rotorgames.com", new[] { "Rg.Plugins.Popup.Pages", "Rg.Plugins.Popup.Animations" } },
        };
        // The assemblies that declare those URIs (XmlnsDefinition), loaded by name when no code of the app names them.
        static readonly Dictionary<string, string> UriAssemblies = new Dictionary<string, string>
        {
            { "http://xamarin.com/schemas/2020/toolkit", "Xamarin.CommunityToolkit" }, { "http://rotorgames.com", "Rg.Plugins.Popup" },
        };
        static readonly Dictionary<string, Type> XTypes = new Dictionary<string, Type>
        {
            { "String", typeof(string) }, { "Double", typeof(double) }, { "Int32", typeof(int) }, { "Boolean", typeof(bool) },
            { "Single", typeof(float) }, { "Int64", typeof(long) }, { "Char", typeof(char) }, { "Object", typeof(object) },
        };
        static readonly Dictionary<string, Type> typeCache = new Dictionary<string, Type>();

        readonly string file;
        readonly Type callingType;
        object root;
        List<object> ancestors = new List<object>();
        // Named elements of the page's own scope, made before any property is set, as compiled XAML does.
        readonly Dictionary<XElement, object> made = new Dictionary<XElement, object>();
        readonly HashSet<string> ignorable = new HashSet<string> { MC, Design };

        // A name scope of the tree being built; a DataTemplate body's scope falls back to the page's.
        sealed class Scope
        {
            public readonly NameScope Names = new NameScope();
            public readonly Scope Parent;
            public readonly List<Action> Pending = new List<Action>();
            public bool Final;
            public Scope(Scope parent) { Parent = parent; }
            public object Find(string name) => Names.FindByName(name) ?? Parent?.Find(name);
        }

        // Thrown while a referenced name is not declared yet; the assignment is retried at the end of the scope.
        sealed class PendingReference : Exception { }

        internal XamlLoader(string file, Type callingType) { this.file = file; this.callingType = callingType; }

        internal void Load(object view, XElement e)
        {
            root = view;
            foreach (var p in ((string)e.Attribute(XName.Get("Ignorable", MC)) ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                if (e.GetNamespaceOfPrefix(p) is XNamespace ns) ignorable.Add(ns.NamespaceName);
            var scope = new Scope(null);
            if (view is BindableObject bo) NameScope.SetNameScope(bo, scope.Names);
            MakeNamed(e, scope);
            Fill(view, e, scope);
            Flush(scope);
        }

        // Makes and registers every named element outside DataTemplates first, so that the code-behind's fields are set
        // before an event that a property raises while loading reads them.
        void MakeNamed(XElement root, Scope scope)
        {
            foreach (var n in root.Descendants())
            {
                var name = (string)n.Attribute(XName.Get("Name", X));
                if (name == null || n.Name.NamespaceName == X || n.AncestorsAndSelf().Any(a => Ignored(a) || a.Name == XName.Get("DataTemplate", XF))) continue;
                if (n.Name.NamespaceName == XF && n.Name.LocalName == "OnPlatform") continue;
                var type = ResolveType(n.Name, n);
                if (type == typeof(Style) || type.IsValueType || type.GetConstructor(Type.EmptyTypes) == null) continue;
                object obj;
                try { obj = Activator.CreateInstance(type); }
                catch (TargetInvocationException t) { ExceptionDispatchInfo.Capture(t.InnerException).Throw(); throw; }
                made[n] = obj;
                Register(scope, name, obj, n);
            }
        }

        void Flush(Scope scope)
        {
            scope.Final = true;
            foreach (var a in scope.Pending.ToArray()) a();
            scope.Pending.Clear();
        }

        internal XamlParseException Error(IXmlLineInfo li, string what, Exception inner = null)
            => new XamlParseException(li != null && li.HasLineInfo() ? $"{file}({li.LineNumber},{li.LinePosition}): {what}" : $"{file}: {what}", inner);

        bool Ignored(XElement e) => ignorable.Contains(e.Name.NamespaceName);

        bool Ignored(XAttribute a) => a.IsNamespaceDeclaration || a.Name.NamespaceName == X || ignorable.Contains(a.Name.NamespaceName);

        // Creates the object of an element (with its attributes and children applied).
        object Create(XElement e, Scope scope)
        {
            string ns = e.Name.NamespaceName, local = e.Name.LocalName;
            if (ns == X && local == "Array") return MakeArray(e, scope);
            if (ns == XF && local == "DataTemplate") return MakeTemplate(e, scope);
            if (ns == XF && local == "OnPlatform") return MakeOnPlatform(e, scope);
            var type = ResolveType(e.Name, e);
            if (ns == X || (!e.HasElements && !string.IsNullOrWhiteSpace(e.Value) && ContentPropertyName(type) == null))
                return type == typeof(string) ? e.Value : ConvertString(e.Value.Trim(), type, null, e, scope);
            if (made.TryGetValue(e, out var named)) { Fill(named, e, scope); return named; }
            object obj;
            if (type == typeof(Style))
                obj = new Style(TypeFromText((string)e.Attribute("TargetType") ?? throw Error(e, "Style needs a TargetType"), e, scope));
            else
            {
                if (!type.IsValueType && type.GetConstructor(Type.EmptyTypes) == null) throw Error(e, $"{type.FullName} has no public parameterless constructor");
                try { obj = Activator.CreateInstance(type); }
                catch (TargetInvocationException t) { ExceptionDispatchInfo.Capture(t.InnerException).Throw(); throw; }
            }
            Fill(obj, e, scope);
            return obj;
        }

        // Applies x:Name, attributes, property elements and content of an element to obj.
        void Fill(object obj, XElement e, Scope scope)
        {
            var name = (string)e.Attribute(XName.Get("Name", X));
            if (name != null && !made.ContainsKey(e)) Register(scope, name, obj, e);
            ancestors.Add(obj);
            try
            {
                foreach (var a in e.Attributes().Where(a => !Ignored(a)).OrderBy(a => obj is Setter && a.Name.LocalName == "Property" ? 0 : 1))
                    ApplyAttribute(obj, e, a, scope);
                bool contentSet = false;
                foreach (var c in e.Elements())
                {
                    if (Ignored(c)) continue;
                    if (c.Name.LocalName.Contains('.')) ApplyPropertyElement(obj, c, scope);
                    else AddContent(obj, c, Create(c, scope), ref contentSet);
                }
                if (!e.HasElements && !string.IsNullOrWhiteSpace(e.Value))
                {
                    var cp = ContentPropertyName(obj.GetType()) ?? throw Error(e, $"{obj.GetType().Name} takes no text content");
                    SetFromText(obj, null, cp, e.Value.Trim(), e, e, scope);
                }
            }
            finally { ancestors.RemoveAt(ancestors.Count - 1); }
        }

        void Register(Scope scope, string name, object obj, IXmlLineInfo li)
        {
            try { scope.Names.RegisterName(name, obj); }
            catch (ArgumentException ex) { throw Error(li, $"x:Name '{name}' is declared twice", ex); }
            if (obj is Element el && el.StyleId == null) el.StyleId = name;
            // As compiled XAML does, the code-behind's field is set as soon as its element exists.
            if (scope.Parent == null)
            {
                var f = callingType.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (f != null && f.FieldType.IsInstanceOfType(obj)) f.SetValue(root, obj);
            }
        }

        static string ContentPropertyName(Type t) => t.GetCustomAttribute<ContentPropertyAttribute>(true)?.Name;

        void ApplyAttribute(object obj, XElement e, XAttribute a, Scope scope)
        {
            string local = a.Name.LocalName;
            if (obj is Style && local == "TargetType") return;
            Type owner = null;
            int dot = local.LastIndexOf('.');
            if (dot > 0)
            {
                var ns = a.Name.Namespace == XNamespace.None ? e.GetDefaultNamespace() : a.Name.Namespace;
                owner = ResolveType(ns + local.Substring(0, dot), a);
                local = local.Substring(dot + 1);
                if (owner.IsInstanceOfType(obj)) owner = null;
            }
            if (obj is Setter setter && owner == null && local == "Property") { setter.Property = SetterProperty(a.Value, e, a); return; }
            if (obj is Setter st && owner == null && local == "Value" && !IsMarkup(a.Value))
            {
                st.Value = ConvertString(a.Value, st.Property?.ReturnType ?? typeof(object), null, a, scope);
                return;
            }
            SetFromText(obj, owner, local, a.Value, e, a, scope);
        }

        BindableProperty SetterProperty(string text, XElement e, IXmlLineInfo li)
        {
            var style = ancestors.OfType<Style>().LastOrDefault() ?? throw Error(li, "Setter outside a Style");
            Type owner = style.TargetType;
            int dot = text.LastIndexOf('.');
            if (dot > 0) { owner = TypeFromText(text.Substring(0, dot), e, null); text = text.Substring(dot + 1); }
            return FindProperty(owner, text) ?? throw Error(li, $"No bindable property '{text}' on {owner.Name}");
        }

        static bool IsMarkup(string s) => s.StartsWith("{") && !s.StartsWith("{}");

        // Sets a member from attribute text: a markup extension or a literal converted to the member's type.
        void SetFromText(object obj, Type owner, string name, string text, XElement ctx, IXmlLineInfo li, Scope scope)
        {
            try
            {
                object value = IsMarkup(text) ? Evaluate(ParseMarkup(text, li), ctx, obj, li, scope) : text.StartsWith("{}") ? text.Substring(2) : text;
                SetMember(obj, owner, name, value, li, scope);
            }
            catch (PendingReference) when (!scope.Final)
            {
                var saved = ancestors.ToList();
                scope.Pending.Add(() => WithAncestors(saved, () => { SetFromText(obj, owner, name, text, ctx, li, scope); return null; }));
            }
        }

        object WithAncestors(List<object> list, Func<object> f)
        {
            var saved = ancestors;
            ancestors = new List<object>(list);
            try { return f(); } finally { ancestors = saved; }
        }

        void ApplyPropertyElement(object obj, XElement pe, Scope scope)
        {
            var local = pe.Name.LocalName;
            int dot = local.LastIndexOf('.');
            var owner = ResolveType(pe.Name.Namespace + local.Substring(0, dot), pe);
            var name = local.Substring(dot + 1);
            if (owner.IsInstanceOfType(obj)) owner = null;
            var children = pe.Elements().Where(c => !Ignored(c)).ToList();
            if (children.Count == 0)
            {
                if (!string.IsNullOrWhiteSpace(pe.Value)) SetFromText(obj, owner, name, pe.Value.Trim(), pe, pe, scope);
                return;
            }
            object collection = null;
            foreach (var c in children)
            {
                var v = Create(c, scope);
                if (children.Count == 1 && (owner != null || (CanSet(obj.GetType(), name) && (v == null || MemberType(obj.GetType(), name).IsInstanceOfType(v)))))
                {
                    SetMember(obj, owner, name, v, c, scope);
                    return;
                }
                collection = collection ?? GetCollection(obj, name, pe);
                Add(collection, v, c);
            }
        }

        object GetCollection(object obj, string name, IXmlLineInfo li)
        {
            var t = obj.GetType();
            var bp = FindProperty(t, name);
            var pi = FindClrProperty(t, name);
            object v = bp != null && obj is BindableObject bo ? bo.GetValue(bp) : pi?.GetValue(obj);
            if (v == null)
            {
                var vt = MemberType(t, name);
                if (vt == null || vt.IsAbstract || vt.IsInterface || !CanSet(t, name)) throw Error(li, $"'{name}' of {t.Name} is not a collection that can take items");
                v = Activator.CreateInstance(vt);
                SetMember(obj, null, name, v, li, null);
            }
            return v;
        }

        void AddContent(object obj, XElement c, object value, ref bool contentSet)
        {
            var t = obj.GetType();
            var cp = ContentPropertyName(t);
            if (cp == null)
            {
                if (obj is IEnumerable && !(obj is string)) { Add(obj, value, c); return; }
                throw Error(c, $"{t.Name} has no content property for <{c.Name.LocalName}>");
            }
            var mt = MemberType(t, cp);
            if (CanSet(t, cp) && (value == null || mt.IsInstanceOfType(value) || value is string))
            {
                if (contentSet) throw Error(c, $"The content property '{cp}' of {t.Name} is set more than once");
                SetMember(obj, null, cp, value, c, null);
                contentSet = true;
            }
            else Add(GetCollection(obj, cp, c), value, c);
        }

        void Add(object collection, object item, XElement c)
        {
            var key = (string)c.Attribute(XName.Get("Key", X));
            try
            {
                if (collection is ResourceDictionary rd)
                {
                    if (key != null) rd.Add(key, item);
                    else if (item is Style s) rd.Add(s);
                    else if (item is ResourceDictionary m) rd.MergedDictionaries.Add(m);
                    else throw Error(c, $"A resource <{c.Name.LocalName}> needs an x:Key");
                    return;
                }
                var ifaces = collection.GetType().GetInterfaces();
                var dict = ifaces.FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IDictionary<,>));
                if (key != null && dict != null)
                {
                    dict.GetMethod("Add").Invoke(collection, new[] { ConvertValue(key, dict.GetGenericArguments()[0], null, c, null), ConvertValue(item, dict.GetGenericArguments()[1], null, c, null) });
                    return;
                }
                var coll = ifaces.FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(ICollection<>));
                if (coll != null) { coll.GetMethod("Add").Invoke(collection, new[] { ConvertValue(item, coll.GetGenericArguments()[0], null, c, null) }); return; }
                if (collection is IList list) { list.Add(item); return; }
                if (key != null && collection is IDictionary d) { d.Add(key, item); return; }
            }
            catch (TargetInvocationException t) when (!(t.InnerException is ArgumentException)) { ExceptionDispatchInfo.Capture(t.InnerException).Throw(); }
            catch (Exception ex) when (ex is ArgumentException || ex is TargetInvocationException) { throw Error(c, $"Cannot add <{c.Name.LocalName}>: {(ex.InnerException ?? ex).Message}", ex); }
            throw Error(c, $"Cannot add <{c.Name.LocalName}> to a {collection.GetType().Name}");
        }

        // x:Name / bindable / CLR / attached members.
        internal static BindableProperty FindProperty(Type t, string name)
            => t.GetField(name + "Property", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)?.GetValue(null) as BindableProperty;

        static PropertyInfo FindClrProperty(Type t, string name)
        {
            for (; t != null; t = t.BaseType)
            {
                var p = t.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (p != null && p.GetIndexParameters().Length == 0) return p;
            }
            return null;
        }

        static Type MemberType(Type t, string name) => FindClrProperty(t, name)?.PropertyType ?? FindProperty(t, name)?.ReturnType;

        static bool CanSet(Type t, string name)
        {
            var bp = FindProperty(t, name);
            var pi = FindClrProperty(t, name);
            return pi?.SetMethod?.IsPublic == true || (bp != null && pi == null);
        }

        void SetMember(object obj, Type owner, string name, object value, IXmlLineInfo li, Scope scope)
        {
            var t = owner ?? obj.GetType();
            var bo = obj as BindableObject;
            if (owner == null && value is string handler && t.GetEvent(name) is EventInfo ev) { WireEvent(obj, ev, handler, li); return; }
            var bp = FindProperty(t, name);
            if (value is DynamicResourceRef dr)
            {
                if (bp != null && obj is Element el) { el.SetDynamicResource(bp, dr.Key); return; }
                value = StaticResource(dr.Key, li);
            }
            if (value is BindingBase binding)
            {
                if (bp == null || bo == null) throw Error(li, $"Cannot bind '{name}' of {t.Name}: no bindable property {name}Property");
                bo.SetBinding(bp, binding);
                return;
            }
            if (owner != null)
            {
                var get = owner.GetMethod("Get" + name, BindingFlags.Public | BindingFlags.Static);
                if (bp != null && bo != null) { bo.SetValue(bp, ConvertValue(value, get?.ReturnType ?? bp.ReturnType, obj, li, scope)); return; }
                var set = owner.GetMethod("Set" + name, BindingFlags.Public | BindingFlags.Static);
                if (set != null && set.GetParameters().Length == 2)
                {
                    Invoke(set, null, obj, ConvertValue(value, set.GetParameters()[1].ParameterType, obj, li, scope));
                    return;
                }
                throw Error(li, $"No attached property '{name}' on {owner.Name}");
            }
            var pi = FindClrProperty(t, name);
            if (bp != null && bo != null)
            {
                var vt = pi != null && bp.ReturnType == typeof(object) ? pi.PropertyType : bp.ReturnType;
                bo.SetValue(bp, ConvertValue(value, vt, obj, li, scope));
                return;
            }
            if (pi?.SetMethod?.IsPublic == true) { Invoke(pi.SetMethod, obj, ConvertValue(value, pi.PropertyType, obj, li, scope)); return; }
            throw Error(li, pi != null ? $"Property '{name}' of {t.Name} is read-only" : $"No property, bindable property, or event found for '{name}' on {t.Name}");
        }

        static void Invoke(MethodInfo m, object target, params object[] args)
        {
            try { m.Invoke(target, args); }
            catch (TargetInvocationException t) { ExceptionDispatchInfo.Capture(t.InnerException).Throw(); }
        }

        // An event is wired to the root's (code-behind's) instance method of that name, public or not.
        void WireEvent(object obj, EventInfo ev, string handler, IXmlLineInfo li)
        {
            for (var t = root.GetType(); t != null; t = t.BaseType)
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != handler) continue;
                    var d = Delegate.CreateDelegate(ev.EventHandlerType, root, m, false);
                    if (d != null) { ev.AddEventHandler(obj, d); return; }
                }
            throw Error(li, $"No method {handler} with a signature matching {ev.Name} ({ev.EventHandlerType.Name}) on {root.GetType().FullName}");
        }

        object MakeArray(XElement e, Scope scope)
        {
            var ta = e.Attribute("Type") ?? throw Error(e, "x:Array needs a Type");
            var type = TypeFromText(ta.Value, e, scope);
            var items = e.Elements().Where(c => !Ignored(c)).Select(c => ConvertValue(Create(c, scope), type, null, c, scope)).ToList();
            var arr = Array.CreateInstance(type, items.Count);
            for (int i = 0; i < items.Count; i++) arr.SetValue(items[i], i);
            return arr;
        }

        // <DataTemplate>: its body is built anew on each CreateContent, in a child name scope of this one.
        object MakeTemplate(XElement e, Scope scope)
        {
            var body = e.Elements().Where(c => !Ignored(c) && !c.Name.LocalName.Contains('.')).ToList();
            if (body.Count > 1) throw Error(body[1], "A DataTemplate has more than one root element");
            var template = new DataTemplate();
            var snapshot = ancestors.ToList();
            if (body.Count == 1)
                template.LoadTemplate = () => WithAncestors(snapshot, () =>
                {
                    var s = new Scope(scope);
                    var content = Create(body[0], s);
                    if (content is BindableObject b) NameScope.SetNameScope(b, s.Names);
                    Flush(s);
                    return content;
                });
            return template;
        }

        // <OnPlatform x:TypeArguments="x:Double" Android="55" iOS="55"/>: the value for Android, else Default.
        object MakeOnPlatform(XElement e, Scope scope)
        {
            var targs = (string)e.Attribute(XName.Get("TypeArguments", X));
            var type = targs == null ? typeof(object) : TypeFromText(targs, e, scope);
            var a = e.Attribute("Android") ?? e.Attribute("Default");
            if (a == null)
            {
                var on = e.Elements(XName.Get("On", XF)).FirstOrDefault(o => ((string)o.Attribute("Platform") ?? "").Split(',').Any(p => p.Trim() == "Android"));
                a = on?.Attribute("Value");
            }
            if (a == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
            var v = IsMarkup(a.Value) ? Evaluate(ParseMarkup(a.Value, a), e, null, a, scope) : a.Value;
            return ConvertValue(v, type, null, a, scope);
        }

        // Type by XML name: Forms types, x: primitives, clr-namespace types of any loaded (or loadable) assembly.
        internal Type ResolveType(XName name, IXmlLineInfo li)
        {
            string ns = name.NamespaceName, local = name.LocalName;
            if (ns == X) return XTypes.TryGetValue(local, out var xt) ? xt : throw Error(li, $"Unknown type x:{local}");
            var key = ns + "|" + local + (ns.StartsWith("clr-namespace:") && !ns.Contains("assembly=") ? "|" + callingType.Assembly.FullName : "");
            lock (typeCache) if (typeCache.TryGetValue(key, out var cached)) return cached;
            string[] clrNamespaces; string asmName = null;
            if (ns.StartsWith("clr-namespace:"))
            {
                var parts = ns.Substring(14).Split(';');
                clrNamespaces = new[] { parts[0].Trim() };
                asmName = parts.Skip(1).Select(p => p.Trim()).Where(p => p.StartsWith("assembly=")).Select(p => p.Substring(9)).FirstOrDefault();
            }
            else if (!UriNamespaces.TryGetValue(ns, out clrNamespaces)) throw Error(li, $"Unknown XML namespace '{ns}' of <{local}>");
            else UriAssemblies.TryGetValue(ns, out asmName);
            Type found = null;
            foreach (var asm in Candidates(asmName))
            {
                found = clrNamespaces.Select(n => asm.GetType(n + "." + local, false)).FirstOrDefault(t => t != null && t.IsPublic);
                if (found != null) break;
            }
            if (found == null) throw Error(li, $"Type {local} not found in xmlns {ns}");
            lock (typeCache) typeCache[key] = found;
            return found;
        }

        IEnumerable<Assembly> Candidates(string asmName)
        {
            if (asmName != null)
            {
                Assembly named = null;
                try { named = Assembly.Load(new AssemblyName(asmName)); } catch (Exception) { }
                if (named != null) yield return named;
            }
            yield return callingType.Assembly;
            yield return typeof(Element).Assembly;
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies()) yield return a;
            foreach (var r in callingType.Assembly.GetReferencedAssemblies())
            {
                Assembly a = null;
                try { a = Assembly.Load(r); } catch (Exception) { }
                if (a != null) yield return a;
            }
        }

        // "x:String", "Label", "local:Foo" or "{x:Type ...}".
        Type TypeFromText(string text, XElement ctx, Scope scope)
        {
            if (IsMarkup(text)) return Evaluate(ParseMarkup(text, ctx), ctx, null, ctx, scope) as Type ?? throw Error(ctx, $"'{text}' is not a type");
            int colon = text.IndexOf(':');
            var ns = colon < 0 ? ctx.GetDefaultNamespace() : ctx.GetNamespaceOfPrefix(text.Substring(0, colon)) ?? throw Error(ctx, $"Undeclared prefix in '{text}'");
            return ResolveType(ns + text.Substring(colon + 1), ctx);
        }
    }
}
