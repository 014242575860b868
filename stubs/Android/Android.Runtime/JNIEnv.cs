// Stands in for Android.Runtime.JNIEnv, JValue, JNINativeWrapper and JavaList of the Xamarin.Android runtime.
// There is no Java VM: a handle names a plain state object, a bound "setX" call stores its argument and the
// matching "getX"/"isX" call reads it back, so a binding's setter value is what its getter returns.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Android.Runtime
{
    [StructLayout(LayoutKind.Explicit)]
    public struct JValue
    {
        [FieldOffset(0)] internal bool z;
        [FieldOffset(0)] internal int i;
        [FieldOffset(0)] internal long j;
        [FieldOffset(0)] internal float f;
        [FieldOffset(0)] internal double d;
        [FieldOffset(0)] internal IntPtr l;

        public JValue(bool value) : this() { z = value; }
        public JValue(int value) : this() { i = value; }
        public JValue(long value) : this() { j = value; }
        public JValue(float value) : this() { f = value; }
        public JValue(double value) : this() { d = value; }
        public JValue(IntPtr value) : this() { l = value; }
        public JValue(IJavaObject value) : this() { l = value == null ? IntPtr.Zero : value.Handle; }
    }

    public static class JNINativeWrapper
    {
        /// <summary>
        /// Returns the delegate unchanged, while Xamarin.Android wraps it so that an exception
        /// thrown in managed code is passed to the runtime's handler.
        /// </summary>
        public static Delegate CreateDelegate(Delegate dlg) => dlg;
    }

    public static unsafe class JNIEnv
    {
        sealed class Peer
        {
            public string Class;
            public object Managed;
            public readonly Dictionary<string, object> State = new Dictionary<string, object>();
        }

        static readonly object sync = new object();
        static readonly Dictionary<IntPtr, Peer> peers = new Dictionary<IntPtr, Peer>();
        static readonly Dictionary<string, IntPtr> classes = new Dictionary<string, IntPtr>();
        static readonly List<(string Name, string Signature)> members = new List<(string, string)> { (null, null) };
        static long next;

        internal static IntPtr NewPeer(string className)
        {
            lock (sync)
            {
                var handle = new IntPtr(++next);
                peers[handle] = new Peer { Class = className };
                return handle;
            }
        }

        internal static void Attach(IntPtr handle, object managed)
        {
            lock (sync)
            {
                if (!peers.TryGetValue(handle, out var peer))
                    peers[handle] = peer = new Peer();
                peer.Managed = managed;
            }
        }

        internal static object GetPeer(IntPtr handle)
        {
            lock (sync)
                return handle != IntPtr.Zero && peers.TryGetValue(handle, out var peer) ? peer.Managed : null;
        }

        static Peer Get(IntPtr handle)
        {
            lock (sync)
                return peers.TryGetValue(handle, out var peer) ? peer : throw new ArgumentException("Invalid JNI handle " + handle);
        }

        public static IntPtr FindClass(string className)
        {
            lock (sync)
            {
                if (!classes.TryGetValue(className, out var handle))
                    classes[className] = handle = NewPeer("java/lang/Class:" + className);
                return handle;
            }
        }

        public static IntPtr FindClass(string className, ref IntPtr cachedJniClassHandle)
        {
            if (cachedJniClassHandle == IntPtr.Zero)
                cachedJniClassHandle = FindClass(className);
            return cachedJniClassHandle;
        }

        static IntPtr Member(string name, string signature)
        {
            lock (sync)
            {
                int index = members.IndexOf((name, signature));
                if (index < 0)
                {
                    members.Add((name, signature));
                    index = members.Count - 1;
                }
                return new IntPtr(index);
            }
        }

        /// <summary>
        /// The class is ignored, so an id is only the index of the name and signature pair in
        /// members, the same on every class; JNI looks the member up in the given class.
        /// </summary>
        public static IntPtr GetMethodID(IntPtr kls, string name, string signature) => Member(name, signature);
        public static IntPtr GetStaticMethodID(IntPtr kls, string name, string signature) => Member(name, signature);
        public static IntPtr GetFieldID(IntPtr kls, string name, string signature) => Member(name, signature);

        public static IntPtr StartCreateInstance(IntPtr kls, IntPtr constructorId, JValue* args) => NewPeer(Get(kls).Class);
        public static IntPtr StartCreateInstance(Type type, string signature, JValue* args) => NewPeer(type.FullName);
        /// <summary>
        /// Empty: no Java constructor runs with the arguments, unlike JNI.
        /// </summary>
        public static void FinishCreateInstance(IntPtr instance, IntPtr kls, IntPtr constructorId, JValue* args) { }
        public static void FinishCreateInstance(IntPtr instance, string signature, JValue* args) { }

        /// <summary>
        /// Returns the object's own handle, where JNI makes a new local reference.
        /// </summary>
        public static IntPtr ToLocalJniHandle(IJavaObject value) => value == null ? IntPtr.Zero : value.Handle;
        /// <summary>
        /// Empty, where JNI frees the local reference.
        /// </summary>
        public static void DeleteLocalRef(IntPtr handle) { }

        /// <summary>The property a bound accessor works on: "setRippleColor" and "getRippleColor" both name "RippleColor".</summary>
        static string Property(string method)
        {
            foreach (var prefix in new[] { "set", "get", "is" })
                if (method.StartsWith(prefix) && method.Length > prefix.Length && char.IsUpper(method[prefix.Length]))
                    return method.Substring(prefix.Length);
            return null;
        }

        static void Invoke(IntPtr instance, IntPtr methodId, JValue* args)
        {
            var (name, signature) = members[(int)methodId];
            var property = Property(name);
            var peer = Get(instance);
            // No Java code runs. A setter with arguments stores its first argument, read by the
            // signature's first type character: "(I)V" gives 'I', so args[0].i is stored; other
            // calls only add one to a count.
            if (property == null || !name.StartsWith("set") || args == null)
            {
                // A call that is not a setter is kept as the object's last call of that name.
                lock (sync)
                    peer.State["()" + name] = peer.State.TryGetValue("()" + name, out var n) ? (int)n + 1 : 1;
                return;
            }
            object value;
            switch (signature[1])
            {
                case 'Z': value = args[0].z; break;
                case 'I': value = args[0].i; break;
                case 'J': value = args[0].j; break;
                case 'F': value = args[0].f; break;
                case 'D': value = args[0].d; break;
                default: value = args[0].l; break;
            }
            lock (sync)
                peer.State[property] = value;
        }

        /// <summary>
        /// A getter gives what the matching setter stored, or the type's default (0, false,
        /// IntPtr.Zero) if nothing was stored, rather than a value from Java.
        /// </summary>
        static T Read<T>(IntPtr instance, IntPtr methodId)
        {
            var property = Property(members[(int)methodId].Name);
            var peer = Get(instance);
            lock (sync)
                return property != null && peer.State.TryGetValue(property, out var value) ? (T)value : default;
        }

        public static void CallVoidMethod(IntPtr instance, IntPtr methodId) => Invoke(instance, methodId, null);
        public static void CallVoidMethod(IntPtr instance, IntPtr methodId, JValue* args) => Invoke(instance, methodId, args);
        public static void CallNonvirtualVoidMethod(IntPtr instance, IntPtr kls, IntPtr methodId) => Invoke(instance, methodId, null);
        public static void CallNonvirtualVoidMethod(IntPtr instance, IntPtr kls, IntPtr methodId, JValue* args) => Invoke(instance, methodId, args);
        public static void CallStaticVoidMethod(IntPtr kls, IntPtr methodId) => Invoke(kls, methodId, null);

        public static bool CallBooleanMethod(IntPtr instance, IntPtr methodId) => Read<bool>(instance, methodId);
        public static bool CallNonvirtualBooleanMethod(IntPtr instance, IntPtr kls, IntPtr methodId) => Read<bool>(instance, methodId);
        public static int CallIntMethod(IntPtr instance, IntPtr methodId) => Read<int>(instance, methodId);
        public static int CallNonvirtualIntMethod(IntPtr instance, IntPtr kls, IntPtr methodId) => Read<int>(instance, methodId);
        public static float CallFloatMethod(IntPtr instance, IntPtr methodId) => Read<float>(instance, methodId);
        public static float CallNonvirtualFloatMethod(IntPtr instance, IntPtr kls, IntPtr methodId) => Read<float>(instance, methodId);
        public static IntPtr CallObjectMethod(IntPtr instance, IntPtr methodId) => Read<IntPtr>(instance, methodId);
        public static IntPtr CallNonvirtualObjectMethod(IntPtr instance, IntPtr kls, IntPtr methodId) => Read<IntPtr>(instance, methodId);

        public static IntPtr GetObjectField(IntPtr instance, IntPtr fieldId)
        {
            var peer = Get(instance);
            lock (sync)
                return peer.State.TryGetValue(members[(int)fieldId].Name, out var value) ? (IntPtr)value : IntPtr.Zero;
        }

        public static void SetField(IntPtr instance, IntPtr fieldId, IntPtr value)
        {
            var peer = Get(instance);
            lock (sync)
                peer.State[members[(int)fieldId].Name] = value;
        }
    }

    /// <summary>A java.util.List peer; its items are kept on the managed side.</summary>
    public class JavaList<T> : Java.Lang.Object
    {
        readonly List<T> items;

        JavaList(IEnumerable<T> items)
        {
            this.items = new List<T>(items);
        }

        public static IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            return GetObject<JavaList<T>>(handle, transfer)?.items;
        }

        public static IntPtr ToLocalJniHandle(IList<T> items)
        {
            return items == null ? IntPtr.Zero : new JavaList<T>(items).Handle;
        }
    }
}
