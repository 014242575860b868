/*
 * Exposes the Java class com/vellevio/shaperipplelibrary/data/ShapeRippleEntry to managed code
 * through JNI. The class keeps no data of its own apart from cached class and method handles. Each
 * managed property or method looks up its Java method ID once, stores it in a static field, and
 * forwards the call with any argument packed into a JValue. In the other direction, each member
 * has a static n_ callback and a handler factory named in its Register attribute, so Java calls on
 * a managed subclass reach the managed override. The public constructor creates a new Java object,
 * while the protected constructor wraps one that already exists.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.Vellevio.Shaperipplelibrary.Data;
using Com.Vellevio.Shaperipplelibrary.Model;

namespace Com.Vellevio.Shaperipplelibrary.Data {
    /// <summary>
    /// Binds this managed type to the Java class path given here. DoNotGenerateAcw=true means no
    /// Java callable wrapper is produced for this type, because the Java class itself already
    /// exists.
    /// </summary>
    [global::Android.Runtime.RegisterAttribute ("com/vellevio/shaperipplelibrary/data/ShapeRippleEntry", DoNotGenerateAcw=true)]
    public class ShapeRippleEntry : global::Java.Lang.Object {

        /// <summary>
        /// Holds the JNI class reference once class_ref has been read. It stays IntPtr.Zero until
        /// then, and `new` hides the field of the same name in the base type.
        /// </summary>
        internal static new IntPtr java_class_handle;
        /// <summary>
        /// FindClass receives java_class_handle by ref, so the class lookup happens only on the
        /// first read and later reads return the cached handle.
        /// </summary>
        internal static new IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/vellevio/shaperipplelibrary/data/ShapeRippleEntry", ref java_class_handle);
            }
        }

        /// <summary>
        /// Used together with ThresholdType by every member below. When the runtime type is exactly
        /// ShapeRippleEntry, calls go through the cached method IDs; otherwise they go
        /// non-virtually through this class.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (ShapeRippleEntry); }
        }

        /// <summary>
        /// Wraps an existing Java object instead of creating one. The transfer value says whether
        /// this wrapper takes over the given reference (TransferLocalRef) or leaves it with the
        /// caller (DoNotTransfer).
        /// </summary>
        protected ShapeRippleEntry (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <summary>
        /// Caches the method ID of the Java constructor that takes one BaseShape. It is filled only
        /// on the exact-type construction path.
        /// </summary>
        static IntPtr id_ctor_Lcom_vellevio_shaperipplelibrary_model_BaseShape_;


        /// <summary>
        /// The signature "(Lcom/vellevio/shaperipplelibrary/model/BaseShape;)V" means one object
        /// parameter of class BaseShape and a void return, which is how JNI describes every
        /// constructor.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute (".ctor", "(Lcom/vellevio/shaperipplelibrary/model/BaseShape;)V", "")]
        public unsafe ShapeRippleEntry (global::Com.Vellevio.Shaperipplelibrary.Model.BaseShape p0)
            : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // The base constructor runs with IntPtr.Zero, so Handle is normally still zero here. A
            // non-zero handle means a Java peer is already bound, and creating a second Java
            // object would leave the first one orphaned.
            if (Handle != IntPtr.Zero)
                return;

            try {
                // One slot matches the single constructor parameter. The buffer lives on the stack
                // only until the constructor returns, which is long enough because both JNI calls
                // below finish inside it.
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                // A managed subclass such as a hypothetical MyEntry : ShapeRippleEntry takes this
                // branch. The Java object is created from the class registered for GetType(), so
                // the subclass's Java overrides are used.
                if (GetType () != typeof (ShapeRippleEntry)) {
                    SetHandle (
                            JNIEnv.StartCreateInstance (GetType (), "(Lcom/vellevio/shaperipplelibrary/model/BaseShape;)V", __args),
                            JniHandleOwnership.TransferLocalRef);
                    // SetHandle runs between the start and finish calls. This binds the managed
                    // object to the Java object before the Java constructor body executes, so
                    // callbacks made during construction can reach this instance.
                    JNIEnv.FinishCreateInstance (Handle, "(Lcom/vellevio/shaperipplelibrary/model/BaseShape;)V", __args);
                    return;
                }

                // Looks up the constructor method ID lazily, the first time a plain
                // ShapeRippleEntry is created, and reuses it for every later instance.
                if (id_ctor_Lcom_vellevio_shaperipplelibrary_model_BaseShape_ == IntPtr.Zero)
                    id_ctor_Lcom_vellevio_shaperipplelibrary_model_BaseShape_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/vellevio/shaperipplelibrary/model/BaseShape;)V");
                // With TransferLocalRef, the wrapper takes ownership of the local reference
                // returned by StartCreateInstance, so the caller must not release it separately.
                SetHandle (
                        JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_vellevio_shaperipplelibrary_model_BaseShape_, __args),
                        JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_vellevio_shaperipplelibrary_model_BaseShape_, __args);
            } finally {
            }
        }

        /// <summary>
        /// Caches the delegate that Java uses to reach getBaseShape on a managed subclass. It stays
        /// null until the handler factory first runs.
        /// </summary>
        static Delegate cb_getBaseShape;
#pragma warning disable 0169
        static Delegate GetGetBaseShapeHandler ()
        {
            if (cb_getBaseShape == null)
                cb_getBaseShape = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBaseShape);
            return cb_getBaseShape;
        }

        /// <summary>
        /// Called from Java with the JNI environment and the Java `this` reference. DoNotTransfer
        /// leaves that reference with the JNI frame that passed it.
        /// </summary>
        static IntPtr n_GetBaseShape (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Vellevio.Shaperipplelibrary.Data.ShapeRippleEntry __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.Data.ShapeRippleEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Java expects a fresh local reference as the return value. ToLocalJniHandle makes one
            // from the managed BaseShape so the caller owns what it receives.
            return JNIEnv.ToLocalJniHandle (__this.BaseShape);
        }
#pragma warning restore 0169

#pragma warning disable 0169

        /// <summary>
        /// Caches the delegate for Java calls to setBaseShape. The handler factory fills it once
        /// and returns it on every later request.
        /// </summary>
        static Delegate cb_setBaseShape_Lcom_vellevio_shaperipplelibrary_model_BaseShape_;
        static Delegate GetSetBaseShape_Lcom_vellevio_shaperipplelibrary_model_BaseShape_Handler ()
        {
            if (cb_setBaseShape_Lcom_vellevio_shaperipplelibrary_model_BaseShape_ == null)
                cb_setBaseShape_Lcom_vellevio_shaperipplelibrary_model_BaseShape_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetBaseShape_Lcom_vellevio_shaperipplelibrary_model_BaseShape_);
            return cb_setBaseShape_Lcom_vellevio_shaperipplelibrary_model_BaseShape_;
        }

        /// <summary>
        /// Receives the new BaseShape as a raw JNI reference in native_p0 and assigns it through
        /// the managed property, so a managed override of the setter runs.
        /// </summary>
        static void n_SetBaseShape_Lcom_vellevio_shaperipplelibrary_model_BaseShape_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Vellevio.Shaperipplelibrary.Data.ShapeRippleEntry __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.Data.ShapeRippleEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The argument reference belongs to the JNI call frame, so it is wrapped with
            // DoNotTransfer rather than taken over.
            global::Com.Vellevio.Shaperipplelibrary.Model.BaseShape p0 = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.Model.BaseShape> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.BaseShape = p0;
        }
#pragma warning restore 0169

        /// <summary>
        /// Method IDs for the BaseShape getter and setter. Each is looked up on first use and then
        /// reused by every instance.
        /// </summary>
        static IntPtr id_getBaseShape;
        static IntPtr id_setBaseShape_Lcom_vellevio_shaperipplelibrary_model_BaseShape_;
        /// <summary>
        /// Reads and writes the BaseShape held by the Java object. Nothing is stored on the managed
        /// side, so every access crosses JNI.
        /// </summary>
        public virtual unsafe global::Com.Vellevio.Shaperipplelibrary.Model.BaseShape BaseShape {
            [global::Android.Runtime.RegisterAttribute ("getBaseShape", "()Lcom/vellevio/shaperipplelibrary/model/BaseShape;", "GetGetBaseShapeHandler")]
            get {
                // The getter's method ID is resolved against class_ref only on the first call;
                // later calls reuse it.
                if (id_getBaseShape == IntPtr.Zero)
                    id_getBaseShape = JNIEnv.GetMethodID (class_ref, "getBaseShape", "()Lcom/vellevio/shaperipplelibrary/model/BaseShape;");
                try {

                    // The exact-type path calls the Java method virtually. A subclass instance
                    // instead calls the ThresholdClass method non-virtually, because a virtual
                    // call would dispatch to the subclass's Java override and loop back into the
                    // managed override. On that path the method ID is looked up again on every
                    // call.
                    if (GetType () == ThresholdType)
                        return global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.Model.BaseShape> (JNIEnv.CallObjectMethod  (Handle, id_getBaseShape), JniHandleOwnership.TransferLocalRef);
                    else
                        return global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.Model.BaseShape> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBaseShape", "()Lcom/vellevio/shaperipplelibrary/model/BaseShape;")), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
            // The third Register argument names GetSetBaseShape_…Handler, which links Java's
            // setBaseShape on a subclass to n_SetBaseShape_….
            [global::Android.Runtime.RegisterAttribute ("setBaseShape", "(Lcom/vellevio/shaperipplelibrary/model/BaseShape;)V", "GetSetBaseShape_Lcom_vellevio_shaperipplelibrary_model_BaseShape_Handler")]
            set {
                // The setter's method ID is resolved lazily, in the same way as the getter's.
                if (id_setBaseShape_Lcom_vellevio_shaperipplelibrary_model_BaseShape_ == IntPtr.Zero)
                    id_setBaseShape_Lcom_vellevio_shaperipplelibrary_model_BaseShape_ = JNIEnv.GetMethodID (class_ref, "setBaseShape", "(Lcom/vellevio/shaperipplelibrary/model/BaseShape;)V");
                try {
                    // One JValue slot carries the single object argument. JValue wraps the managed
                    // BaseShape's Java handle for the call.
                    JValue* __args = stackalloc JValue [1];
                    __args [0] = new JValue (value);
                    // Uses the same dispatch choice as the getter: virtual for the exact type,
                    // non-virtual through ThresholdClass for subclasses, so a base call from an
                    // override reaches the Java implementation.
                    if (GetType () == ThresholdType)
                        JNIEnv.CallVoidMethod  (Handle, id_setBaseShape_Lcom_vellevio_shaperipplelibrary_model_BaseShape_, __args);
                    else
                        JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setBaseShape", "(Lcom/vellevio/shaperipplelibrary/model/BaseShape;)V"), __args);
                } finally {
                }
            }
        }

        /// <summary>
        /// Caches the delegate that turns Java calls to getChangingColorValue on a managed subclass
        /// into reads of ChangingColorValue.
        /// </summary>
        static Delegate cb_getChangingColorValue;
#pragma warning disable 0169
        static Delegate GetGetChangingColorValueHandler ()
        {
            if (cb_getChangingColorValue == null)
                cb_getChangingColorValue = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetChangingColorValue);
            return cb_getChangingColorValue;
        }

        /// <summary>
        /// Returns the managed property's int directly. Primitive values need no reference handling
        /// across JNI.
        /// </summary>
        static int n_GetChangingColorValue (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Vellevio.Shaperipplelibrary.Data.ShapeRippleEntry __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.Data.ShapeRippleEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.ChangingColorValue;
        }
#pragma warning restore 0169

#pragma warning disable 0169

        static Delegate cb_setChangingColorValue_I;
        static Delegate GetSetChangingColorValue_IHandler ()
        {
            if (cb_setChangingColorValue_I == null)
                cb_setChangingColorValue_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetChangingColorValue_I);
            return cb_setChangingColorValue_I;
        }

        /// <summary>
        /// Receives the Java int as p0 and assigns it through the managed property, so a subclass
        /// override of the setter sees the value.
        /// </summary>
        static void n_SetChangingColorValue_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            global::Com.Vellevio.Shaperipplelibrary.Data.ShapeRippleEntry __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.Data.ShapeRippleEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.ChangingColorValue = p0;
        }
#pragma warning restore 0169

        static IntPtr id_getChangingColorValue;
        static IntPtr id_setChangingColorValue_I;
        /// <summary>
        /// An int value held by the Java object. The signature "()I" is an int return with no
        /// arguments, and "(I)V" takes one int and returns nothing.
        /// </summary>
        public virtual unsafe int ChangingColorValue {
            [global::Android.Runtime.RegisterAttribute ("getChangingColorValue", "()I", "GetGetChangingColorValueHandler")]
            get {
                if (id_getChangingColorValue == IntPtr.Zero)
                    id_getChangingColorValue = JNIEnv.GetMethodID (class_ref, "getChangingColorValue", "()I");
                try {

                    // A subclass instance uses CallNonvirtualIntMethod, so an override calling
                    // base gets the Java value and does not recurse.
                    if (GetType () == ThresholdType)
                        return JNIEnv.CallIntMethod  (Handle, id_getChangingColorValue);
                    else
                        return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getChangingColorValue", "()I"));
                } finally {
                }
            }
            [global::Android.Runtime.RegisterAttribute ("setChangingColorValue", "(I)V", "GetSetChangingColorValue_IHandler")]
            set {
                if (id_setChangingColorValue_I == IntPtr.Zero)
                    id_setChangingColorValue_I = JNIEnv.GetMethodID (class_ref, "setChangingColorValue", "(I)V");
                try {
                    JValue* __args = stackalloc JValue [1];
                    __args [0] = new JValue (value);
                    if (GetType () == ThresholdType)
                        JNIEnv.CallVoidMethod  (Handle, id_setChangingColorValue_I, __args);
                    else
                        JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setChangingColorValue", "(I)V"), __args);
                } finally {
                }
            }
        }

        /// <summary>
        /// Caches the delegate for getMultiplierValue. Its Func returns float because the JNI
        /// signature is "()F".
        /// </summary>
        static Delegate cb_getMultiplierValue;
#pragma warning disable 0169
        static Delegate GetGetMultiplierValueHandler ()
        {
            if (cb_getMultiplierValue == null)
                cb_getMultiplierValue = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetMultiplierValue);
            return cb_getMultiplierValue;
        }

        /// <summary>
        /// Returns the managed MultiplierValue, which Java receives as its float result.
        /// </summary>
        static float n_GetMultiplierValue (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Vellevio.Shaperipplelibrary.Data.ShapeRippleEntry __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.Data.ShapeRippleEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.MultiplierValue;
        }
#pragma warning restore 0169

#pragma warning disable 0169

        static Delegate cb_setMultiplierValue_F;
        static Delegate GetSetMultiplierValue_FHandler ()
        {
            if (cb_setMultiplierValue_F == null)
                cb_setMultiplierValue_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_SetMultiplierValue_F);
            return cb_setMultiplierValue_F;
        }

        /// <summary>
        /// Assigns the float argument from Java through the managed property, so a subclass setter
        /// override runs.
        /// </summary>
        static void n_SetMultiplierValue_F (IntPtr jnienv, IntPtr native__this, float p0)
        {
            global::Com.Vellevio.Shaperipplelibrary.Data.ShapeRippleEntry __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.Data.ShapeRippleEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.MultiplierValue = p0;
        }
#pragma warning restore 0169

        static IntPtr id_getMultiplierValue;
        static IntPtr id_setMultiplierValue_F;
        /// <summary>
        /// A float value on the Java object. F in "()F" and "(F)V" is the JNI code for float, so
        /// each value passes across unchanged.
        /// </summary>
        public virtual unsafe float MultiplierValue {
            [global::Android.Runtime.RegisterAttribute ("getMultiplierValue", "()F", "GetGetMultiplierValueHandler")]
            get {
                if (id_getMultiplierValue == IntPtr.Zero)
                    id_getMultiplierValue = JNIEnv.GetMethodID (class_ref, "getMultiplierValue", "()F");
                try {

                    // Uses the same virtual or non-virtual choice as the other getters, with the
                    // float variants of the JNI calls.
                    if (GetType () == ThresholdType)
                        return JNIEnv.CallFloatMethod  (Handle, id_getMultiplierValue);
                    else
                        return JNIEnv.CallNonvirtualFloatMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMultiplierValue", "()F"));
                } finally {
                }
            }
            [global::Android.Runtime.RegisterAttribute ("setMultiplierValue", "(F)V", "GetSetMultiplierValue_FHandler")]
            set {
                if (id_setMultiplierValue_F == IntPtr.Zero)
                    id_setMultiplierValue_F = JNIEnv.GetMethodID (class_ref, "setMultiplierValue", "(F)V");
                try {
                    // A float goes into its JValue slot as a float, so no conversion to double
                    // happens on the way to setMultiplierValue.
                    JValue* __args = stackalloc JValue [1];
                    __args [0] = new JValue (value);
                    if (GetType () == ThresholdType)
                        JNIEnv.CallVoidMethod  (Handle, id_setMultiplierValue_F, __args);
                    else
                        JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMultiplierValue", "(F)V"), __args);
                } finally {
                }
            }
        }

        /// <summary>
        /// Caches the delegate for getOriginalColorValue on a managed subclass, created once by the
        /// handler factory below.
        /// </summary>
        static Delegate cb_getOriginalColorValue;
#pragma warning disable 0169
        static Delegate GetGetOriginalColorValueHandler ()
        {
            if (cb_getOriginalColorValue == null)
                cb_getOriginalColorValue = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetOriginalColorValue);
            return cb_getOriginalColorValue;
        }

        static int n_GetOriginalColorValue (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Vellevio.Shaperipplelibrary.Data.ShapeRippleEntry __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.Data.ShapeRippleEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.OriginalColorValue;
        }
#pragma warning restore 0169

#pragma warning disable 0169

        static Delegate cb_setOriginalColorValue_I;
        static Delegate GetSetOriginalColorValue_IHandler ()
        {
            if (cb_setOriginalColorValue_I == null)
                cb_setOriginalColorValue_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetOriginalColorValue_I);
            return cb_setOriginalColorValue_I;
        }

        /// <summary>
        /// Passes the Java int through to the managed OriginalColorValue setter.
        /// </summary>
        static void n_SetOriginalColorValue_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            global::Com.Vellevio.Shaperipplelibrary.Data.ShapeRippleEntry __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.Data.ShapeRippleEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.OriginalColorValue = p0;
        }
#pragma warning restore 0169

        static IntPtr id_getOriginalColorValue;
        static IntPtr id_setOriginalColorValue_I;
        /// <summary>
        /// A second int value alongside ChangingColorValue. The two have separate Java accessors
        /// and separate cached method IDs.
        /// </summary>
        public virtual unsafe int OriginalColorValue {
            [global::Android.Runtime.RegisterAttribute ("getOriginalColorValue", "()I", "GetGetOriginalColorValueHandler")]
            get {
                if (id_getOriginalColorValue == IntPtr.Zero)
                    id_getOriginalColorValue = JNIEnv.GetMethodID (class_ref, "getOriginalColorValue", "()I");
                try {

                    // A plain ShapeRippleEntry uses the cached ID; subclasses look the method up
                    // on ThresholdClass on each call.
                    if (GetType () == ThresholdType)
                        return JNIEnv.CallIntMethod  (Handle, id_getOriginalColorValue);
                    else
                        return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getOriginalColorValue", "()I"));
                } finally {
                }
            }
            [global::Android.Runtime.RegisterAttribute ("setOriginalColorValue", "(I)V", "GetSetOriginalColorValue_IHandler")]
            set {
                if (id_setOriginalColorValue_I == IntPtr.Zero)
                    id_setOriginalColorValue_I = JNIEnv.GetMethodID (class_ref, "setOriginalColorValue", "(I)V");
                try {
                    JValue* __args = stackalloc JValue [1];
                    __args [0] = new JValue (value);
                    if (GetType () == ThresholdType)
                        JNIEnv.CallVoidMethod  (Handle, id_setOriginalColorValue_I, __args);
                    else
                        JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOriginalColorValue", "(I)V"), __args);
                } finally {
                }
            }
        }

        /// <summary>
        /// Caches the delegate for getRadiusSize, typed as a float-returning Func to match "()F".
        /// </summary>
        static Delegate cb_getRadiusSize;
#pragma warning disable 0169
        static Delegate GetGetRadiusSizeHandler ()
        {
            if (cb_getRadiusSize == null)
                cb_getRadiusSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetRadiusSize);
            return cb_getRadiusSize;
        }

        static float n_GetRadiusSize (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Vellevio.Shaperipplelibrary.Data.ShapeRippleEntry __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.Data.ShapeRippleEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.RadiusSize;
        }
#pragma warning restore 0169

#pragma warning disable 0169

        static Delegate cb_setRadiusSize_F;
        static Delegate GetSetRadiusSize_FHandler ()
        {
            if (cb_setRadiusSize_F == null)
                cb_setRadiusSize_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_SetRadiusSize_F);
            return cb_setRadiusSize_F;
        }

        /// <summary>
        /// Writes the float that Java passed into the managed RadiusSize property.
        /// </summary>
        static void n_SetRadiusSize_F (IntPtr jnienv, IntPtr native__this, float p0)
        {
            global::Com.Vellevio.Shaperipplelibrary.Data.ShapeRippleEntry __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.Data.ShapeRippleEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.RadiusSize = p0;
        }
#pragma warning restore 0169

        static IntPtr id_getRadiusSize;
        static IntPtr id_setRadiusSize_F;
        /// <summary>
        /// A float value on the Java object, read and written through getRadiusSize and
        /// setRadiusSize.
        /// </summary>
        public virtual unsafe float RadiusSize {
            [global::Android.Runtime.RegisterAttribute ("getRadiusSize", "()F", "GetGetRadiusSizeHandler")]
            get {
                if (id_getRadiusSize == IntPtr.Zero)
                    id_getRadiusSize = JNIEnv.GetMethodID (class_ref, "getRadiusSize", "()F");
                try {

                    // Dispatch works as in MultiplierValue, with CallFloatMethod for the exact
                    // type and CallNonvirtualFloatMethod otherwise.
                    if (GetType () == ThresholdType)
                        return JNIEnv.CallFloatMethod  (Handle, id_getRadiusSize);
                    else
                        return JNIEnv.CallNonvirtualFloatMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRadiusSize", "()F"));
                } finally {
                }
            }
            [global::Android.Runtime.RegisterAttribute ("setRadiusSize", "(F)V", "GetSetRadiusSize_FHandler")]
            set {
                if (id_setRadiusSize_F == IntPtr.Zero)
                    id_setRadiusSize_F = JNIEnv.GetMethodID (class_ref, "setRadiusSize", "(F)V");
                try {
                    JValue* __args = stackalloc JValue [1];
                    __args [0] = new JValue (value);
                    if (GetType () == ThresholdType)
                        JNIEnv.CallVoidMethod  (Handle, id_setRadiusSize_F, __args);
                    else
                        JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRadiusSize", "(F)V"), __args);
                } finally {
                }
            }
        }

        /// <summary>
        /// Caches the delegate for isRender. Its Func returns bool, which JNI carries as its
        /// boolean type Z.
        /// </summary>
        static Delegate cb_isRender;
#pragma warning disable 0169
        static Delegate GetIsRenderHandler ()
        {
            if (cb_isRender == null)
                cb_isRender = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsRender);
            return cb_isRender;
        }

        /// <summary>
        /// Returns the managed Render value to a Java caller of isRender.
        /// </summary>
        static bool n_IsRender (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Vellevio.Shaperipplelibrary.Data.ShapeRippleEntry __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.Data.ShapeRippleEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.Render;
        }
#pragma warning restore 0169

#pragma warning disable 0169

        static Delegate cb_setRender_Z;
        static Delegate GetSetRender_ZHandler ()
        {
            if (cb_setRender_Z == null)
                cb_setRender_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetRender_Z);
            return cb_setRender_Z;
        }

        /// <summary>
        /// Receives the Java boolean as p0 and stores it through the managed Render setter.
        /// </summary>
        static void n_SetRender_Z (IntPtr jnienv, IntPtr native__this, bool p0)
        {
            global::Com.Vellevio.Shaperipplelibrary.Data.ShapeRippleEntry __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.Data.ShapeRippleEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.Render = p0;
        }
#pragma warning restore 0169

        static IntPtr id_isRender;
        static IntPtr id_setRender_Z;
        /// <summary>
        /// The Java getter is named isRender, not getRender, and the managed name drops the prefix.
        /// The Register attributes below keep the exact Java names, "isRender" and "setRender".
        /// </summary>
        public virtual unsafe bool Render {
            [global::Android.Runtime.RegisterAttribute ("isRender", "()Z", "GetIsRenderHandler")]
            get {
                if (id_isRender == IntPtr.Zero)
                    id_isRender = JNIEnv.GetMethodID (class_ref, "isRender", "()Z");
                try {

                    // CallBooleanMethod returns the JNI boolean as a C# bool on both the virtual
                    // and the non-virtual path.
                    if (GetType () == ThresholdType)
                        return JNIEnv.CallBooleanMethod  (Handle, id_isRender);
                    else
                        return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isRender", "()Z"));
                } finally {
                }
            }
            [global::Android.Runtime.RegisterAttribute ("setRender", "(Z)V", "GetSetRender_ZHandler")]
            set {
                if (id_setRender_Z == IntPtr.Zero)
                    id_setRender_Z = JNIEnv.GetMethodID (class_ref, "setRender", "(Z)V");
                try {
                    // A bool goes into a single JValue slot that matches the "(Z)V" signature.
                    JValue* __args = stackalloc JValue [1];
                    __args [0] = new JValue (value);
                    if (GetType () == ThresholdType)
                        JNIEnv.CallVoidMethod  (Handle, id_setRender_Z, __args);
                    else
                        JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRender", "(Z)V"), __args);
                } finally {
                }
            }
        }

        /// <summary>
        /// Caches the delegate for getRippleIndex on a managed subclass.
        /// </summary>
        static Delegate cb_getRippleIndex;
#pragma warning disable 0169
        static Delegate GetGetRippleIndexHandler ()
        {
            if (cb_getRippleIndex == null)
                cb_getRippleIndex = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetRippleIndex);
            return cb_getRippleIndex;
        }

        static int n_GetRippleIndex (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Vellevio.Shaperipplelibrary.Data.ShapeRippleEntry __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.Data.ShapeRippleEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.RippleIndex;
        }
#pragma warning restore 0169

#pragma warning disable 0169

        static Delegate cb_setRippleIndex_I;
        static Delegate GetSetRippleIndex_IHandler ()
        {
            if (cb_setRippleIndex_I == null)
                cb_setRippleIndex_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetRippleIndex_I);
            return cb_setRippleIndex_I;
        }

        /// <summary>
        /// Forwards the Java int argument to the managed RippleIndex setter.
        /// </summary>
        static void n_SetRippleIndex_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            global::Com.Vellevio.Shaperipplelibrary.Data.ShapeRippleEntry __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.Data.ShapeRippleEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.RippleIndex = p0;
        }
#pragma warning restore 0169

        static IntPtr id_getRippleIndex;
        static IntPtr id_setRippleIndex_I;
        /// <summary>
        /// An int index stored on the Java object. Nothing here checks its range, so any int passes
        /// through to setRippleIndex unchanged.
        /// </summary>
        public virtual unsafe int RippleIndex {
            [global::Android.Runtime.RegisterAttribute ("getRippleIndex", "()I", "GetGetRippleIndexHandler")]
            get {
                if (id_getRippleIndex == IntPtr.Zero)
                    id_getRippleIndex = JNIEnv.GetMethodID (class_ref, "getRippleIndex", "()I");
                try {

                    // Uses the usual split: a cached virtual call for the exact type and a
                    // non-virtual lookup through ThresholdClass for subclasses.
                    if (GetType () == ThresholdType)
                        return JNIEnv.CallIntMethod  (Handle, id_getRippleIndex);
                    else
                        return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRippleIndex", "()I"));
                } finally {
                }
            }
            [global::Android.Runtime.RegisterAttribute ("setRippleIndex", "(I)V", "GetSetRippleIndex_IHandler")]
            set {
                if (id_setRippleIndex_I == IntPtr.Zero)
                    id_setRippleIndex_I = JNIEnv.GetMethodID (class_ref, "setRippleIndex", "(I)V");
                try {
                    JValue* __args = stackalloc JValue [1];
                    __args [0] = new JValue (value);
                    if (GetType () == ThresholdType)
                        JNIEnv.CallVoidMethod  (Handle, id_setRippleIndex_I, __args);
                    else
                        JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRippleIndex", "(I)V"), __args);
                } finally {
                }
            }
        }

        /// <summary>
        /// Caches the delegate for Java calls to getX. Unlike the values above, X and Y are exposed
        /// as methods rather than a property.
        /// </summary>
        static Delegate cb_getX;
#pragma warning disable 0169
        static Delegate GetGetXHandler ()
        {
            if (cb_getX == null)
                cb_getX = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetX);
            return cb_getX;
        }

        /// <summary>
        /// Calls the managed GetX method, so a subclass that overrides GetX answers Java's getX.
        /// </summary>
        static int n_GetX (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Vellevio.Shaperipplelibrary.Data.ShapeRippleEntry __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.Data.ShapeRippleEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.GetX ();
        }
#pragma warning restore 0169

        static IntPtr id_getX;
        /// <summary>
        /// Returns the Java object's int X value. The signature "()I" means no arguments and an int
        /// result.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute ("getX", "()I", "GetGetXHandler")]
        public virtual int GetX ()
        {
            if (id_getX == IntPtr.Zero)
                id_getX = JNIEnv.GetMethodID (class_ref, "getX", "()I");
            try {

                // For a subclass instance the method ID is resolved on ThresholdClass at every
                // call and the call is non-virtual.
                if (GetType () == ThresholdType)
                    return JNIEnv.CallIntMethod  (Handle, id_getX);
                else
                    return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getX", "()I"));
            } finally {
            }
        }

        /// <summary>
        /// Caches the delegate for Java calls to getY, mirroring the getX pair.
        /// </summary>
        static Delegate cb_getY;
#pragma warning disable 0169
        static Delegate GetGetYHandler ()
        {
            if (cb_getY == null)
                cb_getY = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetY);
            return cb_getY;
        }

        /// <summary>
        /// Routes a Java call to getY into the managed GetY, so overrides apply.
        /// </summary>
        static int n_GetY (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Vellevio.Shaperipplelibrary.Data.ShapeRippleEntry __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.Data.ShapeRippleEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.GetY ();
        }
#pragma warning restore 0169

        static IntPtr id_getY;
        /// <summary>
        /// Returns the Java object's int Y value over JNI.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute ("getY", "()I", "GetGetYHandler")]
        public virtual int GetY ()
        {
            if (id_getY == IntPtr.Zero)
                id_getY = JNIEnv.GetMethodID (class_ref, "getY", "()I");
            try {

                // Same dispatch rule as GetX, using the separately cached id_getY.
                if (GetType () == ThresholdType)
                    return JNIEnv.CallIntMethod  (Handle, id_getY);
                else
                    return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getY", "()I"));
            } finally {
            }
        }

        /// <summary>
        /// Caches the delegate for Java calls to reset, typed as an Action because reset takes
        /// nothing and returns nothing.
        /// </summary>
        static Delegate cb_reset;
#pragma warning disable 0169
        static Delegate GetResetHandler ()
        {
            if (cb_reset == null)
                cb_reset = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Reset);
            return cb_reset;
        }

        /// <summary>
        /// Lets a Java call to reset on a managed subclass run the managed Reset override.
        /// </summary>
        static void n_Reset (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Vellevio.Shaperipplelibrary.Data.ShapeRippleEntry __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.Data.ShapeRippleEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.Reset ();
        }
#pragma warning restore 0169

        static IntPtr id_reset;
        /// <summary>
        /// Forwards to Java reset. With no arguments, no JValue buffer is needed, and the call
        /// returns nothing.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute ("reset", "()V", "GetResetHandler")]
        public virtual void Reset ()
        {
            if (id_reset == IntPtr.Zero)
                id_reset = JNIEnv.GetMethodID (class_ref, "reset", "()V");
            try {

                // A subclass override that calls base.Reset() takes the non-virtual branch, so the
                // Java reset runs once and does not re-enter the override.
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod  (Handle, id_reset);
                else
                    JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "reset", "()V"));
            } finally {
            }
        }

        /// <summary>
        /// Caches the delegate for Java calls to setX on a managed subclass.
        /// </summary>
        static Delegate cb_setX_I;
#pragma warning disable 0169
        static Delegate GetSetX_IHandler ()
        {
            if (cb_setX_I == null)
                cb_setX_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetX_I);
            return cb_setX_I;
        }

        /// <summary>
        /// Passes Java's int argument to the managed SetX method.
        /// </summary>
        static void n_SetX_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            global::Com.Vellevio.Shaperipplelibrary.Data.ShapeRippleEntry __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.Data.ShapeRippleEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetX (p0);
        }
#pragma warning restore 0169

        static IntPtr id_setX_I;
        /// <summary>
        /// Sets the Java object's int X value. For example, SetX(12) puts 12 into one JValue and
        /// calls setX with the signature "(I)V".
        /// </summary>
        [global::Android.Runtime.RegisterAttribute ("setX", "(I)V", "GetSetX_IHandler")]
        public virtual unsafe void SetX (int p0)
        {
            if (id_setX_I == IntPtr.Zero)
                id_setX_I = JNIEnv.GetMethodID (class_ref, "setX", "(I)V");
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                // The exact type calls setX virtually through the cached ID; subclasses call the
                // ThresholdClass method non-virtually.
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod  (Handle, id_setX_I, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setX", "(I)V"), __args);
            } finally {
            }
        }

        /// <summary>
        /// Caches the delegate for Java calls to setY, mirroring setX.
        /// </summary>
        static Delegate cb_setY_I;
#pragma warning disable 0169
        static Delegate GetSetY_IHandler ()
        {
            if (cb_setY_I == null)
                cb_setY_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetY_I);
            return cb_setY_I;
        }

        /// <summary>
        /// Routes Java's setY call and its int argument to the managed SetY method.
        /// </summary>
        static void n_SetY_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            global::Com.Vellevio.Shaperipplelibrary.Data.ShapeRippleEntry __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.Data.ShapeRippleEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetY (p0);
        }
#pragma warning restore 0169

        static IntPtr id_setY_I;
        /// <summary>
        /// Sets the Java object's int Y value through a single-slot JValue buffer, in the same way
        /// as SetX.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute ("setY", "(I)V", "GetSetY_IHandler")]
        public virtual unsafe void SetY (int p0)
        {
            if (id_setY_I == IntPtr.Zero)
                id_setY_I = JNIEnv.GetMethodID (class_ref, "setY", "(I)V");
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                // Same choice as SetX: the cached id_setY_I for the exact type, a fresh lookup on
                // ThresholdClass for subclasses.
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod  (Handle, id_setY_I, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setY", "(I)V"), __args);
            } finally {
            }
        }

    }
}
