// Stand-in for Mono.Android (not served here): Java.*, Javax.* and Android.Runtime, acting on the stand-in device.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;

namespace Android.Runtime
{
    public interface IJavaObject { IntPtr Handle { get; } }
    public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1, TransferGlobalRef = 2 }
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property)]
    public sealed class GeneratedEnumAttribute : Attribute { }
    public static class ResourceIdManager
    {
        public static void UpdateIdValues() { } // the device loads no library resources whose ids would need renumbering
    }

    /// <summary>Handles are keys into one table of the objects (and fields) the JNI calls name.</summary>
    public static class JNIEnv
    {
        static readonly Dictionary<IntPtr, object> table = new Dictionary<IntPtr, object>();
        static long next;
        internal static IntPtr Register(object o) { lock (table) { var h = new IntPtr(++next); table[h] = o; return h; } }
        static object Get(IntPtr h) { lock (table) return table.TryGetValue(h, out var o) ? o : throw new ArgumentException("Invalid JNI handle"); }
        public static IntPtr FindClass(Type type) => Java.Lang.Class.FromType(type).Handle;
        public static IntPtr GetFieldID(IntPtr jclass, string name, string signature)
        {
            var type = ((Java.Lang.Class)Get(jclass)).type;
            var f = type.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?? throw new Java.Lang.NoSuchFieldError(name);
            return Register(f);
        }
        public static void SetField(IntPtr jobject, IntPtr jfieldID, int val) => ((FieldInfo)Get(jfieldID)).SetValue(Get(jobject), val);
    }
}

namespace Java.Interop { internal static class Marker { } }
namespace Java.Util { internal static class Marker { } }
namespace Java.Net { internal static class Marker { } }

namespace Java.Lang
{
    public class Object : Android.Runtime.IJavaObject
    {
        IntPtr handle;
        public IntPtr Handle => handle != IntPtr.Zero ? handle : (handle = Android.Runtime.JNIEnv.Register(this));
        public Class Class => Class.FromType(GetType());
        public static implicit operator Object(string value) => value == null ? null : new String(value);
        public static implicit operator Object(int value) => new Integer(value);
        internal static object Unwrap(Object o) => o is String s ? s.ToString() : o is Integer i ? (object)i.Value : o;
        internal static Object Wrap(object o) => o is Object j ? j : o is string s ? new String(s) : o is int i ? new Integer(i) : null;
    }
    public sealed class String : Object
    {
        readonly string value;
        public String(string value) { this.value = value; }
        public override string ToString() => value;
    }
    public abstract class Number : Object { }
    public sealed class Integer : Number
    {
        internal readonly int Value;
        public Integer(int value) { Value = value; }
        public static Class Type => Class.FromType(typeof(int));
        public override string ToString() => Value.ToString();
    }

    public sealed class Class : Object
    {
        static readonly ConcurrentDictionary<System.Type, Class> classes = new ConcurrentDictionary<System.Type, Class>();
        internal readonly System.Type type;
        Class(System.Type type) { this.type = type; }
        public static Class FromType(System.Type type) => classes.GetOrAdd(type, t => new Class(t));
        /// <summary>Java name of a bound type: lower-case namespace + type name (int, java.lang.String, android.telephony.TelephonyManager).</summary>
        public string Name => type == typeof(int) ? "int" : type.Namespace.ToLowerInvariant() + "." + type.Name;
        public static Class ForName(string className)
        {
            var t = Android.App.StandInDevice.LoadedTypes().FirstOrDefault(x => x.Namespace != null && x.Namespace.ToLowerInvariant() + "." + x.Name == className);
            return t != null ? FromType(t) : throw new ClassNotFoundException(className);
        }
        public Reflect.Method GetMethod(string name, params Class[] parameterTypes) => GetDeclaredMethod(name, parameterTypes);
        public Reflect.Method GetDeclaredMethod(string name, params Class[] parameterTypes)
        {
            var clr = char.ToUpperInvariant(name[0]) + name.Substring(1);
            var m = type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static)
                .FirstOrDefault(x => x.Name == clr && x.GetParameters().Length == parameterTypes.Length);
            return m != null ? new Reflect.Method(m) : throw new NoSuchMethodException(name);
        }
    }

    public class Throwable : System.Exception { public Throwable() { } public Throwable(string message) : base(message) { } }
    public class Exception : Throwable { public Exception() { } public Exception(string message) : base(message) { } }
    public class ClassNotFoundException : Exception { public ClassNotFoundException(string m) : base(m) { } }
    public class NoSuchMethodException : Exception { public NoSuchMethodException(string m) : base(m) { } }
    public class NoSuchFieldError : Throwable { public NoSuchFieldError(string m) : base(m) { } }
    public class IllegalArgumentException : Exception { public IllegalArgumentException(string m) : base(m) { } }

    public class Thread : Object { public static void Sleep(long millis) => System.Threading.Thread.Sleep((int)millis); }

    public static class JavaSystem
    {
        public static string GetProperty(string key) => Android.App.StandInDevice.SystemProperties.TryGetValue(key, out var v) ? v : null;
    }

    public class Runtime : Object
    {
        static readonly Runtime runtime = new Runtime();
        public static Runtime GetRuntime() => runtime;
        /// <summary>Runs a program of the device's file system; the plain phone has none, so it usually fails as Java does.</summary>
        public Process Exec(string[] progArray)
        {
            var path = Android.App.StandInDevice.MapPath(progArray[0]);
            if (!System.IO.File.Exists(path)) throw new Java.IO.IOException("Cannot run program \"" + progArray[0] + "\": error=2, No such file or directory");
            var psi = new System.Diagnostics.ProcessStartInfo(path) { RedirectStandardOutput = true, UseShellExecute = false };
            foreach (var a in progArray.Skip(1)) psi.ArgumentList.Add(a);
            return new Process(System.Diagnostics.Process.Start(psi));
        }
    }
    public class Process : Object
    {
        readonly System.Diagnostics.Process process;
        internal Process(System.Diagnostics.Process process) { this.process = process; }
        public System.IO.Stream InputStream => process.StandardOutput.BaseStream;
        public void Destroy() { if (!process.HasExited) process.Kill(); process.Dispose(); }
    }
}

namespace Java.Lang.Reflect
{
    public class AccessibleObject : Object { public bool Accessible { get; set; } }
    public sealed class Method : AccessibleObject
    {
        readonly MethodInfo method;
        internal Method(MethodInfo method) { this.method = method; }
        public Object Invoke(Object receiver, params Object[] args)
        {
            if (!method.IsPublic && !Accessible) throw new IllegalArgumentException("Method " + method.Name + " is not accessible");
            return Object.Wrap(method.Invoke(method.IsStatic ? null : Object.Unwrap(receiver), (args ?? new Object[0]).Select(Object.Unwrap).ToArray()));
        }
    }
}

namespace Java.IO
{
    public class IOException : Java.Lang.Exception { public IOException(string message) : base(message) { } }
    /// <summary>A path of the device's file system (see StandInDevice.MapPath).</summary>
    public class File : Java.Lang.Object
    {
        public File(string pathname) { Path = pathname; }
        public string Path { get; }
        public string AbsolutePath => System.IO.Path.IsPathRooted(Path) ? Path : "/" + Path; // an app's working directory is /
        public bool Exists() { var p = Android.App.StandInDevice.MapPath(AbsolutePath); return System.IO.File.Exists(p) || System.IO.Directory.Exists(p); }
    }
    public abstract class OutputStream : Java.Lang.Object { }
    public class FileOutputStream : OutputStream { }
    public class Reader : Java.Lang.Object
    {
        internal readonly System.IO.TextReader reader;
        internal Reader(System.IO.TextReader reader) { this.reader = reader; }
    }
    public class InputStreamReader : Reader { public InputStreamReader(System.IO.Stream stream) : base(new System.IO.StreamReader(stream)) { } }
    public class BufferedReader : Reader
    {
        public BufferedReader(Reader reader) : base(reader.reader) { }
        public string ReadLine() => reader.ReadLine();
    }
}

namespace Java.Security
{
    public interface IKey : Android.Runtime.IJavaObject { }
    public class MessageDigest : Java.Lang.Object
    {
        readonly HashAlgorithm algorithm;
        readonly List<byte> input = new List<byte>();
        MessageDigest(HashAlgorithm algorithm) { this.algorithm = algorithm; }
        public static MessageDigest GetInstance(string algorithm)
        {
            switch (algorithm.ToUpperInvariant())
            {
                case "SHA-256": return new MessageDigest(SHA256.Create());
                case "SHA-1": return new MessageDigest(SHA1.Create());
                case "SHA-512": return new MessageDigest(SHA512.Create());
                case "MD5": return new MessageDigest(MD5.Create());
                default: throw new NoSuchAlgorithmException(algorithm + " MessageDigest not available");
            }
        }
        public void Update(byte[] input) => this.input.AddRange(input);
        public byte[] Digest() { var r = algorithm.ComputeHash(input.ToArray()); input.Clear(); return r; }
    }
    public class NoSuchAlgorithmException : Java.Lang.Exception { public NoSuchAlgorithmException(string m) : base(m) { } }
}
namespace Java.Security.Spec { public interface IAlgorithmParameterSpec : Android.Runtime.IJavaObject { } }

namespace Javax.Crypto
{
    public enum CipherMode { EncryptMode = 1, DecryptMode = 2 }
    /// <summary>"ALG/MODE/PADDING" over .NET's symmetric algorithms (DESede, DES, AES; CBC/ECB; PKCS5Padding/NoPadding).</summary>
    public class Cipher : Java.Lang.Object
    {
        readonly SymmetricAlgorithm algorithm;
        ICryptoTransform transform;
        Cipher(SymmetricAlgorithm algorithm) { this.algorithm = algorithm; }
        public static Cipher GetInstance(string transformation)
        {
            var p = transformation.Split('/');
            SymmetricAlgorithm a;
            switch (p[0].ToUpperInvariant())
            {
                case "DESEDE": case "TRIPLEDES": a = TripleDES.Create(); break;
                case "DES": a = DES.Create(); break;
                case "AES": a = Aes.Create(); break;
                default: throw new Java.Security.NoSuchAlgorithmException("Cannot find any provider supporting " + transformation);
            }
            a.Mode = p.Length > 1 && p[1].ToUpperInvariant() == "CBC" ? System.Security.Cryptography.CipherMode.CBC : System.Security.Cryptography.CipherMode.ECB;
            a.Padding = p.Length > 2 && p[2].ToUpperInvariant() == "NOPADDING" ? PaddingMode.None : PaddingMode.PKCS7;
            return new Cipher(a);
        }
        public void Init(CipherMode opmode, Java.Security.IKey key, Java.Security.Spec.IAlgorithmParameterSpec @params)
        {
            var k = ((Spec.SecretKeySpec)key).key;
            var iv = (@params as Spec.IvParameterSpec)?.iv ?? new byte[algorithm.BlockSize / 8];
            transform = opmode == CipherMode.EncryptMode ? algorithm.CreateEncryptor(k, iv) : algorithm.CreateDecryptor(k, iv);
        }
        public byte[] DoFinal(byte[] input) => transform.TransformFinalBlock(input, 0, input.Length);
    }
}
namespace Javax.Crypto.Spec
{
    public class SecretKeySpec : Java.Lang.Object, Java.Security.IKey
    {
        internal readonly byte[] key;
        public SecretKeySpec(byte[] key, string algorithm) { this.key = (byte[])key.Clone(); Algorithm = algorithm; }
        public string Algorithm { get; }
    }
    public class IvParameterSpec : Java.Lang.Object, Java.Security.Spec.IAlgorithmParameterSpec
    {
        internal readonly byte[] iv;
        public IvParameterSpec(byte[] iv) { this.iv = (byte[])iv.Clone(); }
    }
}
