// Stand-in for Xamarin.Forms (not served here): Device, DependencyService, Registrar, platform configuration.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Device
    {
        public const string iOS = "iOS";
        public const string Android = "Android";
        public const string UWP = "UWP";

        public static IPlatformServices PlatformServices { get; set; } = new HeadlessPlatformServices();
        public static DeviceInfo Info { get; set; } = new HeadlessDeviceInfo();
        public static string RuntimePlatform => PlatformServices.RuntimePlatform;

        public static void BeginInvokeOnMainThread(Action action) => PlatformServices.BeginInvokeOnMainThread(action);
        public static void StartTimer(TimeSpan interval, Func<bool> callback) => PlatformServices.StartTimer(interval, callback);
        public static void OpenUri(Uri uri) => PlatformServices.OpenUriAction(uri);
        public static double GetNamedSize(NamedSize size, Type targetElementType) => PlatformServices.GetNamedSize(size, targetElementType, false);
        public static double GetNamedSize(NamedSize size, Element targetElement) => GetNamedSize(size, targetElement.GetType());
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public class DependencyAttribute : Attribute
    {
        public DependencyAttribute(Type implementorType) { Implementor = implementorType; }
        internal Type Implementor { get; }
    }

    public static class DependencyService
    {
        sealed class Data { public Type Impl; public object Global; }
        static readonly object gate = new object();
        static readonly List<Type> types = new List<Type>();
        static readonly Dictionary<Type, Data> impls = new Dictionary<Type, Data>();
        static readonly HashSet<Assembly> scanned = new HashSet<Assembly>();

        public static T Get<T>(DependencyFetchTarget fetchTarget = DependencyFetchTarget.GlobalInstance) where T : class
        {
            Data data;
            lock (gate)
            {
                if (!impls.TryGetValue(typeof(T), out data))
                {
                    Initialize(AppDomain.CurrentDomain.GetAssemblies());
                    var t = types.FirstOrDefault(x => typeof(T).IsAssignableFrom(x));
                    if (t == null) return null;
                    impls[typeof(T)] = data = new Data { Impl = t };
                }
                if (fetchTarget == DependencyFetchTarget.GlobalInstance)
                    return (T)(data.Global ??= Activator.CreateInstance(data.Impl));
            }
            return (T)Activator.CreateInstance(data.Impl);
        }

        public static void Register<T>() where T : class
        {
            lock (gate) { if (!types.Contains(typeof(T))) types.Add(typeof(T)); }
        }

        public static void Register<T, TImpl>() where T : class where TImpl : class, T
        {
            lock (gate) impls[typeof(T)] = new Data { Impl = typeof(TImpl) };
        }

        public static void RegisterSingleton<T>(T instance) where T : class
        {
            lock (gate) impls[typeof(T)] = new Data { Impl = instance.GetType(), Global = instance };
        }

        // Reads [assembly: Dependency(typeof(X))] from assemblies not read yet.
        public static void Initialize(Assembly[] assemblies)
        {
            lock (gate)
                foreach (var a in assemblies)
                {
                    if (a.IsDynamic || !scanned.Add(a)) continue;
                    DependencyAttribute[] attrs;
                    try { attrs = a.GetCustomAttributes<DependencyAttribute>().ToArray(); } catch (Exception) { continue; }
                    foreach (var d in attrs) if (d.Implementor != null && !types.Contains(d.Implementor)) types.Add(d.Implementor);
                }
        }
    }

    // Headless start-up. The Android side calls Init(activity, bundle); anything else may call Init().
    public interface IConfigPlatform { }
    public interface IConfigElement<out T> where T : Element { T Element { get; } }
    public interface IPlatformElementConfiguration<out TPlatform, out TElement> : IConfigElement<TElement>
        where TPlatform : IConfigPlatform where TElement : Element { }

    sealed class PlatformConfigurationRegistry
    {
        readonly Element element;
        readonly Dictionary<Type, object> configs = new Dictionary<Type, object>();
        public PlatformConfigurationRegistry(Element element) { this.element = element; }
        public IPlatformElementConfiguration<TP, TE> On<TP, TE>() where TP : IConfigPlatform where TE : Element
            => (IPlatformElementConfiguration<TP, TE>)(configs.TryGetValue(typeof(TP), out var c) ? c : configs[typeof(TP)] = Configuration<TP, TE>.Create((TE)element));
    }

    public class Configuration<TPlatform, TElement> : IPlatformElementConfiguration<TPlatform, TElement>
        where TPlatform : IConfigPlatform where TElement : Element
    {
        public Configuration(TElement element) { Element = element; }
        public TElement Element { get; }
        public static Configuration<TPlatform, TElement> Create(TElement element) => new Configuration<TPlatform, TElement>(element);
    }
}

namespace Xamarin.Forms.PlatformConfiguration
{
    public sealed class iOS : IConfigPlatform { }
}

namespace Xamarin.Forms.PlatformConfiguration.iOSSpecific
{
    using FormsElement = Xamarin.Forms.Page;

    public static class Page
    {
        public static readonly BindableProperty UseSafeAreaProperty = BindableProperty.CreateAttached("UseSafeArea", typeof(bool), typeof(Page), false);
        public static bool GetUseSafeArea(BindableObject element) => (bool)element.GetValue(UseSafeAreaProperty);
        public static void SetUseSafeArea(BindableObject element, bool value) => element.SetValue(UseSafeAreaProperty, value);
        public static IPlatformElementConfiguration<iOS, FormsElement> SetUseSafeArea(this IPlatformElementConfiguration<iOS, FormsElement> config, bool value)
        {
            SetUseSafeArea(config.Element, value);
            return config;
        }
        public static bool UsingSafeArea(this IPlatformElementConfiguration<iOS, FormsElement> config) => GetUseSafeArea(config.Element);
    }
}

namespace Xamarin.Forms.PlatformConfiguration.AndroidSpecific
{
    // Imported by the app, nothing used from it.
    static class Placeholder { }
}

namespace Xamarin.Forms.Helpers
{
    // Not a real XF namespace; the app imports it and uses nothing from it.
    static class Placeholder { }
}

namespace Xamarin.Forms.Internals
{
    public interface IPlatformServices
    {
        string RuntimePlatform { get; }
        void BeginInvokeOnMainThread(Action action);
        void StartTimer(TimeSpan interval, Func<bool> callback);
        void OpenUriAction(Uri uri);
        double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes);
    }

    // Platform services of the headless device: the UI thread is the synchronization context Registrar.RegisterAll (Forms.Init) ran on
    // (if none, work runs at once); timers are real; opened URIs are recorded for the platform to show.
    public class HeadlessPlatformServices : IPlatformServices
    {
        SynchronizationContext main;
        readonly List<Uri> opened = new List<Uri>();
        public string RuntimePlatform => Device.Android;
        public IReadOnlyList<Uri> OpenedUris { get { lock (opened) return opened.ToArray(); } }
        public event EventHandler<Uri> UriOpened;

        internal void Capture() => main = SynchronizationContext.Current ?? main;

        public void BeginInvokeOnMainThread(Action action)
        {
            if (main != null) main.Post(_ => action(), null); else action();
        }

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => BeginInvokeOnMainThread(() =>
            {
                if (callback()) timer.Change(interval, Timeout.InfiniteTimeSpan); else timer.Dispose();
            }), null, interval, Timeout.InfiniteTimeSpan);
        }

        public void OpenUriAction(Uri uri)
        {
            lock (opened) opened.Add(uri);
            UriOpened?.Invoke(this, uri);
        }

        // Android's sizes.
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Header: return 96;
                case NamedSize.Title: return 24;
                case NamedSize.Subtitle: return 16;
                case NamedSize.Caption: return 12;
                default: return 14;
            }
        }
    }

    public abstract class DeviceInfo
    {
        public abstract Size PixelScreenSize { get; }
        public abstract Size ScaledScreenSize { get; }
        public abstract double ScalingFactor { get; }
    }

    sealed class HeadlessDeviceInfo : DeviceInfo
    {
        public override Size PixelScreenSize => new Size(1080, 1920);
        public override Size ScaledScreenSize => new Size(360, 640);
        public override double ScalingFactor => 3;
    }

    public static class Registrar
    {
        // Reads the [assembly: Dependency] registrations of every loaded assembly (renderer attributes are not kept).
        // The platform's Forms.Init calls it on the UI thread, whose synchronization context becomes the main thread.
        public static void RegisterAll(Type[] attrTypes)
        {
            if (Device.PlatformServices is HeadlessPlatformServices h) h.Capture();
            DependencyService.Initialize(AppDomain.CurrentDomain.GetAssemblies());
        }
    }

    public static class ResourceLoader { }
}
