// Stand-in for Xamarin.Forms (not served here): XAML attributes and the XAML error type.
using System;

namespace Xamarin.Forms.Xaml
{
    [Flags]
    public enum XamlCompilationOptions { Skip = 1 << 0, Compile = 1 << 1 }

    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Module | AttributeTargets.Class, Inherited = false)]
    public sealed class XamlCompilationAttribute : Attribute
    {
        public XamlCompilationAttribute(XamlCompilationOptions xamlCompilationOptions) { XamlCompilationOptions = xamlCompilationOptions; }
        public XamlCompilationOptions XamlCompilationOptions { get; set; }
    }

    // Emitted by the build step (build/Xamarin.Forms.targets) for each compiled .xaml: which embedded resource holds a type's XAML.
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class XamlResourceIdAttribute : Attribute
    {
        public XamlResourceIdAttribute(string resourceId, string path, Type type) { ResourceId = resourceId; Path = path; Type = type; }
        public string ResourceId { get; set; }
        public string Path { get; set; }
        public Type Type { get; set; }
    }

    // Message: "<file>(<line>,<col>): <what>".
    public class XamlParseException : Exception
    {
        public XamlParseException(string message, Exception innerException = null) : base(message, innerException) { }
    }
}

namespace Xamarin.Forms.Xaml.Internals
{
    // The app imports this namespace but uses nothing of it.
    public class XamlServiceProvider { }
}
