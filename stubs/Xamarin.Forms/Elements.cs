// Stand-in for Xamarin.Forms (not served here): the element tree, name scopes, resources, styles and templates.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public sealed class ContentPropertyAttribute : Attribute
    {
        public ContentPropertyAttribute(string name) { Name = name; }
        public string Name { get; }
    }

    public abstract class Element : BindableObject
    {
        Element parent;
        readonly List<Element> logicalChildren = new List<Element>();
        Dictionary<BindableProperty, string> dynamicResources;
        Style implicitStyle;

        public string StyleId { get; set; }

        public Element Parent
        {
            get => parent;
            set
            {
                if (parent == value) return;
                parent = value;
                SetInheritedBindingContext(this, value?.BindingContext);
                ResourcesChanged();
                OnParentSet();
            }
        }

        // Platform hook: the logical children (content, layout children, items' views, cells, spans ...).
        public IReadOnlyList<Element> LogicalChildren => logicalChildren;

        internal void AddLogicalChild(Element child)
        {
            if (child == null) return;
            if (child.parent != null && child.parent != this) child.parent.logicalChildren.Remove(child);
            if (!logicalChildren.Contains(child)) logicalChildren.Add(child);
            child.Parent = this;
        }

        internal void RemoveLogicalChild(Element child)
        {
            if (child == null || !logicalChildren.Remove(child)) return;
            if (child.parent == this) child.Parent = null;
        }

        protected virtual void OnParentSet() { }

        protected override void OnBindingContextChanged()
        {
            foreach (var c in logicalChildren.ToArray()) SetInheritedBindingContext(c, BindingContext);
            base.OnBindingContextChanged();
        }

        public object FindByName(string name) => NameScope.FindNearest(this)?.FindByName(name);

        public void SetDynamicResource(BindableProperty property, string key)
        {
            (dynamicResources ??= new Dictionary<BindableProperty, string>())[property] = key;
            if (TryGetResource(key, out var v)) SetValue(property, v);
        }

        // Looks a key up in this element's and its parents' Resources, then in the application's.
        public bool TryGetResource(string key, out object value)
        {
            for (Element e = this; e != null; e = e.Parent)
            {
                var rd = e is VisualElement ve ? ve.ResourcesIfAny : (e as Application)?.ResourcesIfAny;
                if (rd != null && rd.TryGetValue(key, out value)) return true;
            }
            var app = Application.Current;
            if (app?.ResourcesIfAny != null && app.ResourcesIfAny.TryGetValue(key, out value)) return true;
            value = null;
            return false;
        }

        internal void ResourcesChanged()
        {
            if (dynamicResources != null)
                foreach (var kv in dynamicResources.ToArray())
                    if (TryGetResource(kv.Value, out var v)) SetValue(kv.Key, v);
            if (this is NavigableElement ne && !ne.IsSet(NavigableElement.StyleProperty))
            {
                TryGetResource(GetType().FullName, out var s);
                var style = s as Style;
                if (style != implicitStyle) { implicitStyle?.Unapply(this); implicitStyle = style; style?.Apply(this); }
            }
            foreach (var c in logicalChildren.ToArray()) c.ResourcesChanged();
        }

        internal IEnumerable<Element> Descendants()
        {
            foreach (var c in logicalChildren.ToArray())
            {
                yield return c;
                foreach (var d in c.Descendants()) yield return d;
            }
        }
    }

    public static class NameScopeExtensions
    {
        public static T FindByName<T>(this Element element, string name) => (T)element.FindByName(name);
    }

    public class NavigableElement : Element
    {
        public static readonly BindableProperty StyleProperty = BindableProperty.Create(nameof(Style), typeof(Style), typeof(NavigableElement), null,
            propertyChanged: (b, o, n) => { (o as Style)?.Unapply(b); (n as Style)?.Apply(b); });

        public Style Style { get => (Style)GetValue(StyleProperty); set => SetValue(StyleProperty, value); }

        public INavigation Navigation
        {
            get
            {
                for (Element e = this; e != null; e = e.Parent)
                    if (e is Page p && p.NavigationProxy != null) return p.NavigationProxy;
                return (this as Page)?.OwnNavigation;
            }
        }
    }

    public class ResourceDictionary : IDictionary<string, object>
    {
        readonly Dictionary<string, object> inner = new Dictionary<string, object>();
        ICollection<ResourceDictionary> merged;

        public ICollection<ResourceDictionary> MergedDictionaries => merged ??= new List<ResourceDictionary>();

        public object this[string index]
        {
            get
            {
                if (TryGetValue(index, out var v)) return v;
                throw new KeyNotFoundException($"The resource '{index}' is not present in the dictionary.");
            }
            set => inner[index] = value;
        }

        public bool TryGetValue(string key, out object value)
        {
            if (inner.TryGetValue(key, out value)) return true;
            if (merged != null)
                foreach (var m in merged.Reverse()) if (m.TryGetValue(key, out value)) return true;
            return false;
        }

        public void Add(string key, object value)
        {
            if (inner.ContainsKey(key)) throw new ArgumentException($"A resource with the key '{key}' is already present in the ResourceDictionary.");
            inner.Add(key, value);
        }

        public void Add(Style style) => inner[style.TargetType.FullName] = style;
        public void Add(ResourceDictionary mergedResourceDictionary) => MergedDictionaries.Add(mergedResourceDictionary);
        public bool ContainsKey(string key) => inner.ContainsKey(key);
        public bool Remove(string key) => inner.Remove(key);
        public void Clear() => inner.Clear();
        public int Count => inner.Count;
        public ICollection<string> Keys => inner.Keys;
        public ICollection<object> Values => inner.Values;
        public bool IsReadOnly => false;
        void ICollection<KeyValuePair<string, object>>.Add(KeyValuePair<string, object> item) => Add(item.Key, item.Value);
        bool ICollection<KeyValuePair<string, object>>.Contains(KeyValuePair<string, object> item) => ((ICollection<KeyValuePair<string, object>>)inner).Contains(item);
        void ICollection<KeyValuePair<string, object>>.CopyTo(KeyValuePair<string, object>[] array, int arrayIndex) => ((ICollection<KeyValuePair<string, object>>)inner).CopyTo(array, arrayIndex);
        bool ICollection<KeyValuePair<string, object>>.Remove(KeyValuePair<string, object> item) => ((ICollection<KeyValuePair<string, object>>)inner).Remove(item);
        public IEnumerator<KeyValuePair<string, object>> GetEnumerator() => inner.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => inner.GetEnumerator();
    }

    [ContentProperty("Setters")]
    public sealed class Style
    {
        public Style(Type targetType) { TargetType = targetType ?? throw new ArgumentNullException(nameof(targetType)); }
        public Type TargetType { get; }
        public Style BasedOn { get; set; }
        public IList<Setter> Setters { get; } = new List<Setter>();

        IEnumerable<Setter> All() => (BasedOn?.All() ?? Enumerable.Empty<Setter>()).Concat(Setters);

        internal void Apply(BindableObject target)
        {
            foreach (var s in All()) if (s.Property != null) target.SetValueCore(s.Property, s.Value, true, false);
        }

        internal void Unapply(BindableObject target)
        {
            foreach (var s in All()) if (s.Property != null) target.ClearStyleValue(s.Property);
        }
    }

    [ContentProperty("Value")]
    public sealed class Setter
    {
        public BindableProperty Property { get; set; }
        public object Value { get; set; }
    }

    public class ElementTemplate
    {
        public ElementTemplate() { }
        public ElementTemplate(Type type) { if (type == null) throw new ArgumentNullException(nameof(type)); LoadTemplate = () => Activator.CreateInstance(type); }
        public ElementTemplate(Func<object> loadTemplate) { LoadTemplate = loadTemplate ?? throw new ArgumentNullException(nameof(loadTemplate)); }

        // Set by the XAML loader (deferred body of a <DataTemplate>) or by the constructors.
        public Func<object> LoadTemplate { get; set; }

        public object CreateContent()
        {
            if (LoadTemplate == null) throw new InvalidOperationException("LoadTemplate should not be null");
            return LoadTemplate();
        }
    }

    public class DataTemplate : ElementTemplate
    {
        public DataTemplate() { }
        public DataTemplate(Type type) : base(type) { }
        public DataTemplate(Func<object> loadTemplate) : base(loadTemplate) { }
    }
}

namespace Xamarin.Forms.Internals
{
    public class NameScope
    {
        public static readonly BindableProperty NameScopeProperty = BindableProperty.CreateAttached("NameScope", typeof(NameScope), typeof(NameScope), null);
        readonly Dictionary<string, object> names = new Dictionary<string, object>();

        public static NameScope GetNameScope(BindableObject bindable) => (NameScope)bindable.GetValue(NameScopeProperty);
        public static void SetNameScope(BindableObject bindable, NameScope value) => bindable.SetValue(NameScopeProperty, value);

        public void RegisterName(string name, object scopedElement)
        {
            if (names.ContainsKey(name)) throw new ArgumentException($"An element with the name \"{name}\" already exists in this NameScope");
            names[name] = scopedElement;
        }

        public void UnregisterName(string name) => names.Remove(name);

        public object FindByName(string name) => names.TryGetValue(name, out var o) ? o : null;

        internal static NameScope FindNearest(Element e)
        {
            for (; e != null; e = e.Parent) { var ns = GetNameScope(e); if (ns != null) return ns; }
            return null;
        }
    }
}
