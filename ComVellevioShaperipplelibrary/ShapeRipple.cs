/*
 * Exposes a Java Android view class to C# as a managed View subclass, forwarding each constructor,
 * property and method across JNI to the Java object held in Handle. Each member resolves a JNI
 * field or method ID on first use, caches it in a static IntPtr and calls through it. When the
 * runtime type is a managed subclass, calls go nonvirtually to the Java class, so the Java
 * implementation runs instead of looping back into the subclass. The reverse path, from Java to
 * C#, runs through the static Get…Handler and n_… pairs named in the Register attributes. The
 * class reference, all IDs and all delegates are static and shared by every instance.
 */
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Com.Vellevio.Shaperipplelibrary.Model;
using Java.Lang;

namespace Com.Vellevio.Shaperipplelibrary {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.vellevio.shaperipplelibrary']/class[@name='ShapeRipple']"
	[Register ("com/vellevio/shaperipplelibrary/ShapeRipple", DoNotGenerateAcw=true)]
	public class ShapeRipple : global::Android.Views.View {
		/// <summary>
		/// Cached JNI field ID of the Java shapePaint field. Zero means not yet resolved; both
		/// ShapePaint accessors fill it on first use and reuse it after that.
		/// </summary>
		static IntPtr shapePaint_jfieldId;
		/// <summary>
		/// Holds the Java class reference that JNIEnv.FindClass fills through its ref parameter, so
		/// class_ref resolves the class once and returns the stored handle afterwards. It is
		/// static, so every instance shares it.
		/// </summary>
		internal static IntPtr java_class_handle;

		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.vellevio.shaperipplelibrary']/class[@name='ShapeRipple']/field[@name='shapePaint']"
		[Register ("shapePaint")]
		protected global::Android.Graphics.Paint ShapePaint {
			// Reads the protected Java field directly through JNI rather than through a getter
			// method, so neither virtual dispatch nor a subclass override is involved.
			get {
				// The type string names android.graphics.Paint in JNI form. A lookup with a
				// different type string would not match the Java field.
				if (shapePaint_jfieldId == IntPtr.Zero)
					shapePaint_jfieldId = JNIEnv.GetFieldID (class_ref, "shapePaint", "Landroid/graphics/Paint;");
				// GetObjectField hands back a new local reference that this call owns.
				IntPtr __ret = JNIEnv.GetObjectField (Handle, shapePaint_jfieldId);
				// TransferLocalRef hands that local reference to the wrapper lookup, which takes
				// over its release, so the getter leaves no local reference behind.
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Paint> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// The setter mirrors the getter: it uses the same cached field ID, then writes the
			// field directly on this instance's Java object.
			set {
				// Either accessor may be the first to run, so both check for a zero ID and resolve
				// it if needed.
				if (shapePaint_jfieldId == IntPtr.Zero)
					shapePaint_jfieldId = JNIEnv.GetFieldID (class_ref, "shapePaint", "Landroid/graphics/Paint;");
				// ToLocalJniHandle creates a local reference for the value's Java peer, which this
				// setter then owns and must release.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					// The write targets the object referenced by Handle, so the instance must
					// already be bound to a Java object.
					JNIEnv.SetField (Handle, shapePaint_jfieldId, native_value);
				} finally {
					// Deleting the local reference in finally releases it even if SetField throws.
					// Local references are limited per JNI frame, so repeated sets made from one
					// frame would otherwise pile them up.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Resolves the Java class by its slash-separated JNI name. Every method-ID lookup, direct
		/// constructor path and static call in this class goes through this property.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/vellevio/shaperipplelibrary/ShapeRipple", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType mark the point where dispatch stops being virtual.
		/// Members compare GetType() with ThresholdType; for subclasses they call the Java method
		/// nonvirtually on ThresholdClass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Returning typeof(ShapeRipple) means only instances whose exact runtime type is
		/// ShapeRipple take the virtual JNI call. Any managed class deriving from it takes the
		/// nonvirtual branch.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (ShapeRipple); }
		}

		/// <summary>
		/// Builds a managed wrapper around an already existing Java object, as happens when the n_
		/// callbacks resolve native__this. The transfer value says whether the wrapper takes over
		/// the given JNI reference.
		/// </summary>
		protected ShapeRipple (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Constructor method ID for the (Context, AttributeSet, int) signature. It is resolved on
		/// the first direct ShapeRipple construction with these arguments and reused after that.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.vellevio.shaperipplelibrary']/class[@name='ShapeRipple']/constructor[@name='ShapeRipple' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet'] and parameter[3][@type='int']]"
		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", "")]
		public unsafe ShapeRipple (global::Android.Content.Context p0, global::Android.Util.IAttributeSet p1, int p2)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle right after the base call means the Java object already exists and
			// only its managed peer is being created. The early return avoids making a second Java
			// object.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Three JValue slots on the stack, filled in the order of the JNI signature: the
				// Context at index 0, the attribute set at index 1 and the int at index 2.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				// For a managed subclass, the Java object must be an instance of that subclass's
				// own Java peer type. The type is therefore taken from GetType() and not from
				// class_ref.
				if (GetType () != typeof (ShapeRipple)) {
					// StartCreateInstance makes the Java object. SetHandle then binds it to this
					// managed instance, taking ownership of the local reference, before the Java
					// constructor body runs.
					SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", __args),
						JniHandleOwnership.TransferLocalRef);
					// FinishCreateInstance runs the Java constructor with the same three
					// arguments. Because the handle is bound first, callbacks made while the Java
					// constructor runs can find this managed instance.
					JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", __args);
					// Returning here keeps the subclass path from also running the
					// ShapeRipple-only path below.
					return;
				}

				// This point is reached only when GetType() is exactly ShapeRipple, so the
				// constructor ID can be cached against class_ref without depending on any subclass
				// type.
				if (id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I == IntPtr.Zero)
					id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Landroid/util/AttributeSet;I)V");
				// Uses the same two-step creation as the subclass path, but with class_ref and the
				// cached constructor ID in place of the runtime type and signature string.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I, __args),
						JniHandleOwnership.TransferLocalRef);
				// Runs the constructor named by the cached ID on the handle that was just bound.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I, __args);
			} finally {
			}
		}

		/// <summary>
		/// ID for the two-argument (Context, AttributeSet) constructor. It is kept apart from the
		/// three-argument ID because JNI constructor IDs differ by signature.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.vellevio.shaperipplelibrary']/class[@name='ShapeRipple']/constructor[@name='ShapeRipple' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet']]"
		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
		public unsafe ShapeRipple (global::Android.Content.Context p0, global::Android.Util.IAttributeSet p1)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same early exit as the three-argument constructor: a Handle that is already set
			// means the runtime supplied the Java object.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Two slots: the Context at index 0 and the attribute set at index 1, matching the
				// signature string used below.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// On the subclass path, the Java object is made from the subclass's own Java type,
				// found through GetType().
				if (GetType () != typeof (ShapeRipple)) {
					SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;Landroid/util/AttributeSet;)V", __args),
						JniHandleOwnership.TransferLocalRef);
					// Runs the two-argument Java constructor only after SetHandle has bound the
					// new object.
					JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;Landroid/util/AttributeSet;)V", __args);
					return;
				}

				// A direct ShapeRipple construction resolves this constructor ID on first use and
				// caches it.
				if (id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_ == IntPtr.Zero)
					id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Landroid/util/AttributeSet;)V");
				// Creates and binds a Java object of exactly the ShapeRipple class.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_, __args);
			} finally {
			}
		}

		/// <summary>
		/// ID of the Context-only constructor, cached separately from the other two constructor
		/// IDs.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.vellevio.shaperipplelibrary']/class[@name='ShapeRipple']/constructor[@name='ShapeRipple' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe ShapeRipple (global::Android.Content.Context p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when the runtime already supplied the Java object.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A single JValue slot holds the Context, matching the
				// (Landroid/content/Context;)V signature.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// A subclass needs its own Java type, so it does not use the cached ID path below.
				if (GetType () != typeof (ShapeRipple)) {
					SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;)V", __args),
						JniHandleOwnership.TransferLocalRef);
					// The Java constructor runs only after the handle is bound, as in the other
					// constructors.
					JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;)V", __args);
					return;
				}

				// Cached on the first direct ShapeRipple construction that passes only a Context.
				if (id_ctor_Landroid_content_Context_ == IntPtr.Zero)
					id_ctor_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;)V");
				// Binds the newly created Java object to this instance with ownership of its local
				// reference.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_, __args);
			} finally {
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// The third argument of the Register attribute on the EnableColorTransition getter names
		/// this handler. The runtime calls it by that name when it registers native methods for a
		/// Java peer, so renaming it breaks the link even though no C# code calls it.
		/// </summary>
		static Delegate GetIsEnableColorTransitionHandler ()
		{
			// The delegate is built once and kept in a static field. Repeated registrations reuse
			// the same instance, and the field keeps it reachable while Java can still call it.
			if (cb_isEnableColorTransition == null)
				cb_isEnableColorTransition = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsEnableColorTransition);
			return cb_isEnableColorTransition;
		}

		/// <summary>
		/// Entry point Java uses for isEnableColorTransition on a subclass peer: jnienv is the
		/// calling thread's JNI environment and native__this is the Java object.
		/// </summary>
		static bool n_IsEnableColorTransition (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the reference to the Java object belongs to the JNI
			// caller. The lookup returns the managed wrapper bound to that object.
			global::Com.Vellevio.Shaperipplelibrary.ShapeRipple __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.ShapeRipple> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reading the virtual property reaches a managed override if the subclass has one.
			// Otherwise the base getter calls back into Java nonvirtually, so the round trip ends
			// there instead of looping.
			return __this.EnableColorTransition;
		}
		#pragma warning restore 0169

		/// <summary>
		/// Handler for the setter side; the Register attribute on the setter names it.
		/// </summary>
		static Delegate GetSetEnableColorTransition_ZHandler ()
		{
			// The Action's bool parameter matches the Z argument of setEnableColorTransition.
			if (cb_setEnableColorTransition_Z == null)
				cb_setEnableColorTransition_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetEnableColorTransition_Z);
			return cb_setEnableColorTransition_Z;
		}

		/// <summary>
		/// Java-to-managed setter path: the boolean from Java is assigned through the virtual
		/// property, so a subclass override of the setter receives it.
		/// </summary>
		static void n_SetEnableColorTransition_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Vellevio.Shaperipplelibrary.ShapeRipple __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.ShapeRipple> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.EnableColorTransition = p0;
		}

		/// <summary>
		/// Four statics back this property: two cached method IDs for C#-to-Java calls and two
		/// cached delegates for Java-to-C# calls.
		/// </summary>
		static IntPtr id_isEnableColorTransition;
		static Delegate cb_isEnableColorTransition;
		static Delegate cb_setEnableColorTransition_Z;
		static IntPtr id_setEnableColorTransition_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.vellevio.shaperipplelibrary']/class[@name='ShapeRipple']/method[@name='isEnableColorTransition' and count(parameter)=0]"
		public virtual unsafe bool EnableColorTransition {
			// Binds the getter to the Java method isEnableColorTransition with signature ()Z,
			// meaning no arguments and a boolean result.
			[Register ("isEnableColorTransition", "()Z", "GetIsEnableColorTransitionHandler")]
			get {
				// Resolves the virtual method ID against class_ref once, then reuses it.
				if (id_isEnableColorTransition == IntPtr.Zero)
					id_isEnableColorTransition = JNIEnv.GetMethodID (class_ref, "isEnableColorTransition", "()Z");
				try {

					// For an object made as new ShapeRipple(context), GetType() equals
					// ThresholdType and the call dispatches virtually. For an instance of a
					// managed subclass the two differ and the else branch runs.
					if (GetType () == ThresholdType)
						return  JNIEnv.CallBooleanMethod (Handle, id_isEnableColorTransition);
					else
						return  JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isEnableColorTransition", "()Z"));
				} finally {
				}
			}
			// Binds the setter separately to setEnableColorTransition with signature (Z)V.
			[Register ("setEnableColorTransition", "(Z)V", "GetSetEnableColorTransition_ZHandler")]
			set {
				// The setter keeps its own cached ID because it is a distinct Java method from the
				// getter.
				if (id_setEnableColorTransition_Z == IntPtr.Zero)
					id_setEnableColorTransition_Z = JNIEnv.GetMethodID (class_ref, "setEnableColorTransition", "(Z)V");
				try {
					// One stack slot carries the boolean argument.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);
					// Same dispatch rule as the getter. In the nonvirtual branch, the method ID is
					// looked up from ThresholdClass on each call rather than taken from the cache.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setEnableColorTransition_Z, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setEnableColorTransition", "(Z)V"), __args);
				} finally {
				}
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Handler named by the Register attribute on the EnableRandomColor getter and found by
		/// that name when native methods are registered.
		/// </summary>
		static Delegate GetIsEnableRandomColorHandler ()
		{
			// Built on the first request and reused after that.
			if (cb_isEnableRandomColor == null)
				cb_isEnableRandomColor = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsEnableRandomColor);
			return cb_isEnableRandomColor;
		}

		/// <summary>
		/// Called from Java on a subclass peer. It forwards to the managed EnableRandomColor
		/// getter.
		/// </summary>
		static bool n_IsEnableRandomColor (IntPtr jnienv, IntPtr native__this)
		{
			// The Java caller keeps ownership of native__this, hence DoNotTransfer.
			global::Com.Vellevio.Shaperipplelibrary.ShapeRipple __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.ShapeRipple> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.EnableRandomColor;
		}
		#pragma warning restore 0169

		/// <summary>
		/// Setter-side handler for setEnableRandomColor.
		/// </summary>
		static Delegate GetSetEnableRandomColor_ZHandler ()
		{
			if (cb_setEnableRandomColor_Z == null)
				cb_setEnableRandomColor_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetEnableRandomColor_Z);
			return cb_setEnableRandomColor_Z;
		}

		/// <summary>
		/// Java-to-C# setter path: assigns the incoming boolean through the virtual property.
		/// </summary>
		static void n_SetEnableRandomColor_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Vellevio.Shaperipplelibrary.ShapeRipple __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.ShapeRipple> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.EnableRandomColor = p0;
		}

		/// <summary>
		/// Cached IDs and delegates for the EnableRandomColor pair, shared by all instances.
		/// </summary>
		static IntPtr id_isEnableRandomColor;
		static Delegate cb_isEnableRandomColor;
		static Delegate cb_setEnableRandomColor_Z;
		static IntPtr id_setEnableRandomColor_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.vellevio.shaperipplelibrary']/class[@name='ShapeRipple']/method[@name='isEnableRandomColor' and count(parameter)=0]"
		public virtual unsafe bool EnableRandomColor {
			// Maps to Java isEnableRandomColor, signature ()Z.
			[Register ("isEnableRandomColor", "()Z", "GetIsEnableRandomColorHandler")]
			get {
				// Resolved on first use only.
				if (id_isEnableRandomColor == IntPtr.Zero)
					id_isEnableRandomColor = JNIEnv.GetMethodID (class_ref, "isEnableRandomColor", "()Z");
				try {

					// Virtual call for exact ShapeRipple instances; nonvirtual call on
					// ThresholdClass for subclasses, so a subclass's base call does not re-enter
					// its own override.
					if (GetType () == ThresholdType)
						return  JNIEnv.CallBooleanMethod (Handle, id_isEnableRandomColor);
					else
						return  JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isEnableRandomColor", "()Z"));
				} finally {
				}
			}
			// Maps to Java setEnableRandomColor, signature (Z)V.
			[Register ("setEnableRandomColor", "(Z)V", "GetSetEnableRandomColor_ZHandler")]
			set {
				if (id_setEnableRandomColor_Z == IntPtr.Zero)
					id_setEnableRandomColor_Z = JNIEnv.GetMethodID (class_ref, "setEnableRandomColor", "(Z)V");
				try {
					// The boolean goes in the single argument slot.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);
					// Same exact-type test as the getter decides between a virtual and a
					// nonvirtual call.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setEnableRandomColor_Z, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setEnableRandomColor", "(Z)V"), __args);
				} finally {
				}
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Handler named by the EnableRandomPosition getter's Register attribute.
		/// </summary>
		static Delegate GetIsEnableRandomPositionHandler ()
		{
			// Cached delegate, created on first request.
			if (cb_isEnableRandomPosition == null)
				cb_isEnableRandomPosition = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsEnableRandomPosition);
			return cb_isEnableRandomPosition;
		}

		/// <summary>
		/// Java-side entry that reads the managed EnableRandomPosition property.
		/// </summary>
		static bool n_IsEnableRandomPosition (IntPtr jnienv, IntPtr native__this)
		{
			// Wraps the Java object without taking over the caller's reference.
			global::Com.Vellevio.Shaperipplelibrary.ShapeRipple __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.ShapeRipple> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.EnableRandomPosition;
		}
		#pragma warning restore 0169

		/// <summary>
		/// Setter handler for setEnableRandomPosition.
		/// </summary>
		static Delegate GetSetEnableRandomPosition_ZHandler ()
		{
			if (cb_setEnableRandomPosition_Z == null)
				cb_setEnableRandomPosition_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetEnableRandomPosition_Z);
			return cb_setEnableRandomPosition_Z;
		}

		/// <summary>
		/// Java calls this to assign EnableRandomPosition through the managed property, so
		/// overrides run.
		/// </summary>
		static void n_SetEnableRandomPosition_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Vellevio.Shaperipplelibrary.ShapeRipple __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.ShapeRipple> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.EnableRandomPosition = p0;
		}

		/// <summary>
		/// Backing statics for the EnableRandomPosition pair.
		/// </summary>
		static IntPtr id_isEnableRandomPosition;
		static Delegate cb_isEnableRandomPosition;
		static Delegate cb_setEnableRandomPosition_Z;
		static IntPtr id_setEnableRandomPosition_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.vellevio.shaperipplelibrary']/class[@name='ShapeRipple']/method[@name='isEnableRandomPosition' and count(parameter)=0]"
		public virtual unsafe bool EnableRandomPosition {
			// Bound to isEnableRandomPosition, ()Z.
			[Register ("isEnableRandomPosition", "()Z", "GetIsEnableRandomPositionHandler")]
			get {
				// The ID is looked up only while the cached field is zero.
				if (id_isEnableRandomPosition == IntPtr.Zero)
					id_isEnableRandomPosition = JNIEnv.GetMethodID (class_ref, "isEnableRandomPosition", "()Z");
				try {

					// The exact-type check picks virtual dispatch for ShapeRipple itself and a
					// nonvirtual call for managed subclasses.
					if (GetType () == ThresholdType)
						return  JNIEnv.CallBooleanMethod (Handle, id_isEnableRandomPosition);
					else
						return  JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isEnableRandomPosition", "()Z"));
				} finally {
				}
			}
			// Bound to setEnableRandomPosition, (Z)V.
			[Register ("setEnableRandomPosition", "(Z)V", "GetSetEnableRandomPosition_ZHandler")]
			set {
				if (id_setEnableRandomPosition_Z == IntPtr.Zero)
					id_setEnableRandomPosition_Z = JNIEnv.GetMethodID (class_ref, "setEnableRandomPosition", "(Z)V");
				try {
					// A single stack slot holds the boolean value.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);
					// Subclass calls go nonvirtually to ThresholdClass, and the method ID is
					// resolved again on each such call.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setEnableRandomPosition_Z, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setEnableRandomPosition", "(Z)V"), __args);
				} finally {
				}
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Handler named by the EnableSingleRipple getter's Register attribute.
		/// </summary>
		static Delegate GetIsEnableSingleRippleHandler ()
		{
			// Created once, then returned from the static field.
			if (cb_isEnableSingleRipple == null)
				cb_isEnableSingleRipple = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsEnableSingleRipple);
			return cb_isEnableSingleRipple;
		}

		/// <summary>
		/// Java-to-C# read of EnableSingleRipple.
		/// </summary>
		static bool n_IsEnableSingleRipple (IntPtr jnienv, IntPtr native__this)
		{
			// The managed wrapper for native__this is looked up without taking ownership of the
			// reference.
			global::Com.Vellevio.Shaperipplelibrary.ShapeRipple __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.ShapeRipple> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.EnableSingleRipple;
		}
		#pragma warning restore 0169

		/// <summary>
		/// Handler for the setEnableSingleRipple callback.
		/// </summary>
		static Delegate GetSetEnableSingleRipple_ZHandler ()
		{
			if (cb_setEnableSingleRipple_Z == null)
				cb_setEnableSingleRipple_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetEnableSingleRipple_Z);
			return cb_setEnableSingleRipple_Z;
		}

		/// <summary>
		/// Forwards a Java call of setEnableSingleRipple to the managed setter.
		/// </summary>
		static void n_SetEnableSingleRipple_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Vellevio.Shaperipplelibrary.ShapeRipple __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.ShapeRipple> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.EnableSingleRipple = p0;
		}

		/// <summary>
		/// Static IDs and delegates for the EnableSingleRipple pair.
		/// </summary>
		static IntPtr id_isEnableSingleRipple;
		static Delegate cb_isEnableSingleRipple;
		static Delegate cb_setEnableSingleRipple_Z;
		static IntPtr id_setEnableSingleRipple_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.vellevio.shaperipplelibrary']/class[@name='ShapeRipple']/method[@name='isEnableSingleRipple' and count(parameter)=0]"
		public virtual unsafe bool EnableSingleRipple {
			// Bound to isEnableSingleRipple, ()Z.
			[Register ("isEnableSingleRipple", "()Z", "GetIsEnableSingleRippleHandler")]
			get {
				// Cached after the first lookup against class_ref.
				if (id_isEnableSingleRipple == IntPtr.Zero)
					id_isEnableSingleRipple = JNIEnv.GetMethodID (class_ref, "isEnableSingleRipple", "()Z");
				try {

					// Exact ShapeRipple instances call virtually; subclasses take the nonvirtual
					// branch.
					if (GetType () == ThresholdType)
						return  JNIEnv.CallBooleanMethod (Handle, id_isEnableSingleRipple);
					else
						return  JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isEnableSingleRipple", "()Z"));
				} finally {
				}
			}
			// Bound to setEnableSingleRipple, (Z)V.
			[Register ("setEnableSingleRipple", "(Z)V", "GetSetEnableSingleRipple_ZHandler")]
			set {
				if (id_setEnableSingleRipple_Z == IntPtr.Zero)
					id_setEnableSingleRipple_Z = JNIEnv.GetMethodID (class_ref, "setEnableSingleRipple", "(Z)V");
				try {
					// One JValue for the boolean.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);
					// Same virtual or nonvirtual choice as the getter.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setEnableSingleRipple_Z, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setEnableSingleRipple", "(Z)V"), __args);
				} finally {
				}
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Handler named by the EnableStrokeStyle getter's Register attribute.
		/// </summary>
		static Delegate GetIsEnableStrokeStyleHandler ()
		{
			// Built once, then reused.
			if (cb_isEnableStrokeStyle == null)
				cb_isEnableStrokeStyle = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsEnableStrokeStyle);
			return cb_isEnableStrokeStyle;
		}

		/// <summary>
		/// Java-side read of EnableStrokeStyle, routed to the managed property.
		/// </summary>
		static bool n_IsEnableStrokeStyle (IntPtr jnienv, IntPtr native__this)
		{
			// The reference stays with the JNI caller, hence DoNotTransfer.
			global::Com.Vellevio.Shaperipplelibrary.ShapeRipple __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.ShapeRipple> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.EnableStrokeStyle;
		}
		#pragma warning restore 0169

		/// <summary>
		/// Handler for setEnableStrokeStyle calls from Java.
		/// </summary>
		static Delegate GetSetEnableStrokeStyle_ZHandler ()
		{
			if (cb_setEnableStrokeStyle_Z == null)
				cb_setEnableStrokeStyle_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetEnableStrokeStyle_Z);
			return cb_setEnableStrokeStyle_Z;
		}

		/// <summary>
		/// Assigns the Java boolean through the managed EnableStrokeStyle setter.
		/// </summary>
		static void n_SetEnableStrokeStyle_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Vellevio.Shaperipplelibrary.ShapeRipple __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.ShapeRipple> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.EnableStrokeStyle = p0;
		}

		/// <summary>
		/// Backing statics for the EnableStrokeStyle pair.
		/// </summary>
		static IntPtr id_isEnableStrokeStyle;
		static Delegate cb_isEnableStrokeStyle;
		static Delegate cb_setEnableStrokeStyle_Z;
		static IntPtr id_setEnableStrokeStyle_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.vellevio.shaperipplelibrary']/class[@name='ShapeRipple']/method[@name='isEnableStrokeStyle' and count(parameter)=0]"
		public virtual unsafe bool EnableStrokeStyle {
			// Bound to isEnableStrokeStyle, ()Z.
			[Register ("isEnableStrokeStyle", "()Z", "GetIsEnableStrokeStyleHandler")]
			get {
				// Lazily cached method ID.
				if (id_isEnableStrokeStyle == IntPtr.Zero)
					id_isEnableStrokeStyle = JNIEnv.GetMethodID (class_ref, "isEnableStrokeStyle", "()Z");
				try {

					// The exact-type test decides the dispatch kind.
					if (GetType () == ThresholdType)
						return  JNIEnv.CallBooleanMethod (Handle, id_isEnableStrokeStyle);
					else
						return  JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isEnableStrokeStyle", "()Z"));
				} finally {
				}
			}
			// Bound to setEnableStrokeStyle, (Z)V.
			[Register ("setEnableStrokeStyle", "(Z)V", "GetSetEnableStrokeStyle_ZHandler")]
			set {
				if (id_setEnableStrokeStyle_Z == IntPtr.Zero)
					id_setEnableStrokeStyle_Z = JNIEnv.GetMethodID (class_ref, "setEnableStrokeStyle", "(Z)V");
				try {
					// A single slot carries the boolean.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);
					// Virtual for ShapeRipple itself; nonvirtual with an uncached ID for
					// subclasses.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setEnableStrokeStyle_Z, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setEnableStrokeStyle", "(Z)V"), __args);
				} finally {
				}
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Handler named by the RippleColor getter's Register attribute. Unlike the boolean
		/// handlers, its delegate returns an int.
		/// </summary>
		static Delegate GetGetRippleColorHandler ()
		{
			if (cb_getRippleColor == null)
				cb_getRippleColor = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetRippleColor);
			return cb_getRippleColor;
		}

		/// <summary>
		/// Java-side read of RippleColor. The int is returned unchanged.
		/// </summary>
		static int n_GetRippleColor (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Vellevio.Shaperipplelibrary.ShapeRipple __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.ShapeRipple> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.RippleColor;
		}
		#pragma warning restore 0169

		/// <summary>
		/// Handler for setRippleColor with signature (I)V, distinct from the two-argument
		/// SetRippleColor handler further down.
		/// </summary>
		static Delegate GetSetRippleColor_IHandler ()
		{
			if (cb_setRippleColor_I == null)
				cb_setRippleColor_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetRippleColor_I);
			return cb_setRippleColor_I;
		}

		/// <summary>
		/// Passes the Java int straight to the managed RippleColor setter.
		/// </summary>
		static void n_SetRippleColor_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Vellevio.Shaperipplelibrary.ShapeRipple __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.ShapeRipple> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RippleColor = p0;
		}

		/// <summary>
		/// Statics for the RippleColor property. The two-argument SetRippleColor method keeps
		/// separate statics because its JNI signature differs.
		/// </summary>
		static IntPtr id_getRippleColor;
		static Delegate cb_getRippleColor;
		static Delegate cb_setRippleColor_I;
		static IntPtr id_setRippleColor_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.vellevio.shaperipplelibrary']/class[@name='ShapeRipple']/method[@name='getRippleColor' and count(parameter)=0]"
		public virtual unsafe int RippleColor {
			// Bound to getRippleColor, ()I.
			[Register ("getRippleColor", "()I", "GetGetRippleColorHandler")]
			get {
				// Resolved and cached on first use.
				if (id_getRippleColor == IntPtr.Zero)
					id_getRippleColor = JNIEnv.GetMethodID (class_ref, "getRippleColor", "()I");
				try {

					// CallIntMethod returns the Java int directly, so no reference handling is
					// needed.
					if (GetType () == ThresholdType)
						return  JNIEnv.CallIntMethod (Handle, id_getRippleColor);
					else
						return  JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRippleColor", "()I"));
				} finally {
				}
			}
			// Bound to setRippleColor with signature (I)V.
			[Register ("setRippleColor", "(I)V", "GetSetRippleColor_IHandler")]
			set {
				if (id_setRippleColor_I == IntPtr.Zero)
					id_setRippleColor_I = JNIEnv.GetMethodID (class_ref, "setRippleColor", "(I)V");
				try {
					// One slot holds the int value.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);
					// Chooses virtual or nonvirtual dispatch by exact runtime type.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setRippleColor_I, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRippleColor", "(I)V"), __args);
				} finally {
				}
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Handler named by the RippleCount getter's Register attribute.
		/// </summary>
		static Delegate GetGetRippleCountHandler ()
		{
			// Cached int-returning delegate.
			if (cb_getRippleCount == null)
				cb_getRippleCount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetRippleCount);
			return cb_getRippleCount;
		}

		/// <summary>
		/// Java-side read of RippleCount.
		/// </summary>
		static int n_GetRippleCount (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Vellevio.Shaperipplelibrary.ShapeRipple __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.ShapeRipple> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.RippleCount;
		}
		#pragma warning restore 0169

		/// <summary>
		/// Handler for setRippleCount from Java.
		/// </summary>
		static Delegate GetSetRippleCount_IHandler ()
		{
			if (cb_setRippleCount_I == null)
				cb_setRippleCount_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetRippleCount_I);
			return cb_setRippleCount_I;
		}

		/// <summary>
		/// Forwards the Java int to the managed RippleCount setter; no range check is made here.
		/// </summary>
		static void n_SetRippleCount_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Vellevio.Shaperipplelibrary.ShapeRipple __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.ShapeRipple> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RippleCount = p0;
		}

		/// <summary>
		/// Backing statics for the RippleCount pair.
		/// </summary>
		static IntPtr id_getRippleCount;
		static Delegate cb_getRippleCount;
		static Delegate cb_setRippleCount_I;
		static IntPtr id_setRippleCount_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.vellevio.shaperipplelibrary']/class[@name='ShapeRipple']/method[@name='getRippleCount' and count(parameter)=0]"
		public virtual unsafe int RippleCount {
			// Bound to getRippleCount, ()I.
			[Register ("getRippleCount", "()I", "GetGetRippleCountHandler")]
			get {
				// The ID is resolved only while the cached field is zero.
				if (id_getRippleCount == IntPtr.Zero)
					id_getRippleCount = JNIEnv.GetMethodID (class_ref, "getRippleCount", "()I");
				try {

					// The exact-type test selects CallIntMethod or its nonvirtual form.
					if (GetType () == ThresholdType)
						return  JNIEnv.CallIntMethod (Handle, id_getRippleCount);
					else
						return  JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRippleCount", "()I"));
				} finally {
				}
			}
			// Bound to setRippleCount, (I)V.
			[Register ("setRippleCount", "(I)V", "GetSetRippleCount_IHandler")]
			set {
				if (id_setRippleCount_I == IntPtr.Zero)
					id_setRippleCount_I = JNIEnv.GetMethodID (class_ref, "setRippleCount", "(I)V");
				try {
					// A single slot carries the int.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);
					// The nonvirtual branch resolves its method ID on each call.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setRippleCount_I, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRippleCount", "(I)V"), __args);
				} finally {
				}
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Handler named by the RippleDuration getter's Register attribute.
		/// </summary>
		static Delegate GetGetRippleDurationHandler ()
		{
			// Built on the first request.
			if (cb_getRippleDuration == null)
				cb_getRippleDuration = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetRippleDuration);
			return cb_getRippleDuration;
		}

		/// <summary>
		/// Java-side read of RippleDuration as an int.
		/// </summary>
		static int n_GetRippleDuration (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Vellevio.Shaperipplelibrary.ShapeRipple __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.ShapeRipple> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.RippleDuration;
		}
		#pragma warning restore 0169

		/// <summary>
		/// Handler for setRippleDuration.
		/// </summary>
		static Delegate GetSetRippleDuration_IHandler ()
		{
			if (cb_setRippleDuration_I == null)
				cb_setRippleDuration_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetRippleDuration_I);
			return cb_setRippleDuration_I;
		}

		/// <summary>
		/// Passes the Java int to the managed RippleDuration setter unchanged.
		/// </summary>
		static void n_SetRippleDuration_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Vellevio.Shaperipplelibrary.ShapeRipple __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.ShapeRipple> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RippleDuration = p0;
		}

		/// <summary>
		/// Backing statics for the RippleDuration pair.
		/// </summary>
		static IntPtr id_getRippleDuration;
		static Delegate cb_getRippleDuration;
		static Delegate cb_setRippleDuration_I;
		static IntPtr id_setRippleDuration_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.vellevio.shaperipplelibrary']/class[@name='ShapeRipple']/method[@name='getRippleDuration' and count(parameter)=0]"
		public virtual unsafe int RippleDuration {
			// Bound to getRippleDuration, ()I.
			[Register ("getRippleDuration", "()I", "GetGetRippleDurationHandler")]
			get {
				// Cached after the first lookup.
				if (id_getRippleDuration == IntPtr.Zero)
					id_getRippleDuration = JNIEnv.GetMethodID (class_ref, "getRippleDuration", "()I");
				try {

					// Exact ShapeRipple instances dispatch virtually; subclasses do not.
					if (GetType () == ThresholdType)
						return  JNIEnv.CallIntMethod (Handle, id_getRippleDuration);
					else
						return  JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRippleDuration", "()I"));
				} finally {
				}
			}
			// Bound to setRippleDuration, (I)V.
			[Register ("setRippleDuration", "(I)V", "GetSetRippleDuration_IHandler")]
			set {
				if (id_setRippleDuration_I == IntPtr.Zero)
					id_setRippleDuration_I = JNIEnv.GetMethodID (class_ref, "setRippleDuration", "(I)V");
				try {
					// One JValue holds the duration value.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);
					// The same exact-type rule applies to the setter.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setRippleDuration_I, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRippleDuration", "(I)V"), __args);
				} finally {
				}
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Handler named by the RippleFromColor getter's Register attribute.
		/// </summary>
		static Delegate GetGetRippleFromColorHandler ()
		{
			// Cached delegate returning an int.
			if (cb_getRippleFromColor == null)
				cb_getRippleFromColor = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetRippleFromColor);
			return cb_getRippleFromColor;
		}

		/// <summary>
		/// Java-side read of RippleFromColor.
		/// </summary>
		static int n_GetRippleFromColor (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Vellevio.Shaperipplelibrary.ShapeRipple __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.ShapeRipple> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.RippleFromColor;
		}
		#pragma warning restore 0169

		/// <summary>
		/// Handler for the one-argument setRippleFromColor. The (IZ) overload has its own handler
		/// below.
		/// </summary>
		static Delegate GetSetRippleFromColor_IHandler ()
		{
			if (cb_setRippleFromColor_I == null)
				cb_setRippleFromColor_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetRippleFromColor_I);
			return cb_setRippleFromColor_I;
		}

		/// <summary>
		/// Forwards the Java int to the managed RippleFromColor setter.
		/// </summary>
		static void n_SetRippleFromColor_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Vellevio.Shaperipplelibrary.ShapeRipple __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.ShapeRipple> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RippleFromColor = p0;
		}

		/// <summary>
		/// Backing statics for the RippleFromColor property.
		/// </summary>
		static IntPtr id_getRippleFromColor;
		static Delegate cb_getRippleFromColor;
		static Delegate cb_setRippleFromColor_I;
		static IntPtr id_setRippleFromColor_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.vellevio.shaperipplelibrary']/class[@name='ShapeRipple']/method[@name='getRippleFromColor' and count(parameter)=0]"
		public virtual unsafe int RippleFromColor {
			// Bound to getRippleFromColor, ()I.
			[Register ("getRippleFromColor", "()I", "GetGetRippleFromColorHandler")]
			get {
				// Resolved on first use.
				if (id_getRippleFromColor == IntPtr.Zero)
					id_getRippleFromColor = JNIEnv.GetMethodID (class_ref, "getRippleFromColor", "()I");
				try {

					// The exact-type test picks the call kind.
					if (GetType () == ThresholdType)
						return  JNIEnv.CallIntMethod (Handle, id_getRippleFromColor);
					else
						return  JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRippleFromColor", "()I"));
				} finally {
				}
			}
			// Bound to setRippleFromColor, (I)V.
			[Register ("setRippleFromColor", "(I)V", "GetSetRippleFromColor_IHandler")]
			set {
				if (id_setRippleFromColor_I == IntPtr.Zero)
					id_setRippleFromColor_I = JNIEnv.GetMethodID (class_ref, "setRippleFromColor", "(I)V");
				try {
					// One slot holds the int.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);
					// Subclasses take the nonvirtual path to the Java implementation.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setRippleFromColor_I, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRippleFromColor", "(I)V"), __args);
				} finally {
				}
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Handler named by the RippleInterpolator getter's Register attribute. Its delegate
		/// returns a JNI object reference rather than a primitive.
		/// </summary>
		static Delegate GetGetRippleInterpolatorHandler ()
		{
			// The IntPtr result matches the object return type of getRippleInterpolator.
			if (cb_getRippleInterpolator == null)
				cb_getRippleInterpolator = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRippleInterpolator);
			return cb_getRippleInterpolator;
		}

		/// <summary>
		/// Java-side read of RippleInterpolator that returns a Java reference to the managed
		/// property's value.
		/// </summary>
		static IntPtr n_GetRippleInterpolator (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Vellevio.Shaperipplelibrary.ShapeRipple __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.ShapeRipple> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle makes a new local reference to the interpolator's Java object and
			// returns it to the Java caller as the method result.
			return JNIEnv.ToLocalJniHandle (__this.RippleInterpolator);
		}
		#pragma warning restore 0169

		/// <summary>
		/// Handler for setRippleInterpolator calls coming from Java.
		/// </summary>
		static Delegate GetSetRippleInterpolator_Landroid_view_animation_Interpolator_Handler ()
		{
			if (cb_setRippleInterpolator_Landroid_view_animation_Interpolator_ == null)
				cb_setRippleInterpolator_Landroid_view_animation_Interpolator_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetRippleInterpolator_Landroid_view_animation_Interpolator_);
			return cb_setRippleInterpolator_Landroid_view_animation_Interpolator_;
		}

		/// <summary>
		/// native_p0 is the Java interpolator passed as the argument.
		/// </summary>
		static void n_SetRippleInterpolator_Landroid_view_animation_Interpolator_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Vellevio.Shaperipplelibrary.ShapeRipple __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.ShapeRipple> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the incoming Java interpolator as IInterpolator with DoNotTransfer, because
			// the argument reference belongs to the JNI caller.
			global::Android.Views.Animations.IInterpolator p0 = global::Java.Lang.Object.GetObject<global::Android.Views.Animations.IInterpolator> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RippleInterpolator = p0;
		}

		/// <summary>
		/// Backing statics for the RippleInterpolator pair.
		/// </summary>
		static IntPtr id_getRippleInterpolator;
		static Delegate cb_getRippleInterpolator;
		static Delegate cb_setRippleInterpolator_Landroid_view_animation_Interpolator_;
		static IntPtr id_setRippleInterpolator_Landroid_view_animation_Interpolator_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.vellevio.shaperipplelibrary']/class[@name='ShapeRipple']/method[@name='getRippleInterpolator' and count(parameter)=0]"
		public virtual unsafe global::Android.Views.Animations.IInterpolator RippleInterpolator {
			// Bound to getRippleInterpolator, which returns android.view.animation.Interpolator.
			[Register ("getRippleInterpolator", "()Landroid/view/animation/Interpolator;", "GetGetRippleInterpolatorHandler")]
			get {
				// The ID is cached after the first lookup.
				if (id_getRippleInterpolator == IntPtr.Zero)
					id_getRippleInterpolator = JNIEnv.GetMethodID (class_ref, "getRippleInterpolator", "()Landroid/view/animation/Interpolator;");
				try {

					// CallObjectMethod returns a local reference. TransferLocalRef lets the
					// wrapper lookup take it over, so the getter does not leak it.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Android.Views.Animations.IInterpolator> (JNIEnv.CallObjectMethod (Handle, id_getRippleInterpolator), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Android.Views.Animations.IInterpolator> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRippleInterpolator", "()Landroid/view/animation/Interpolator;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Bound to setRippleInterpolator, which takes one Interpolator argument.
			[Register ("setRippleInterpolator", "(Landroid/view/animation/Interpolator;)V", "GetSetRippleInterpolator_Landroid_view_animation_Interpolator_Handler")]
			set {
				if (id_setRippleInterpolator_Landroid_view_animation_Interpolator_ == IntPtr.Zero)
					id_setRippleInterpolator_Landroid_view_animation_Interpolator_ = JNIEnv.GetMethodID (class_ref, "setRippleInterpolator", "(Landroid/view/animation/Interpolator;)V");
				try {
					// One slot holds the object argument.
					JValue* __args = stackalloc JValue [1];
					// JValue takes the value's existing handle, so no new local reference is made
					// and the finally block has nothing to delete, unlike the list setter below.
					__args [0] = new JValue (value);
					// The exact-type test selects the call kind.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setRippleInterpolator_Landroid_view_animation_Interpolator_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRippleInterpolator", "(Landroid/view/animation/Interpolator;)V"), __args);
				} finally {
				}
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Handler named by the RippleMaximumRadius getter's Register attribute. Its delegate
		/// returns a float.
		/// </summary>
		static Delegate GetGetRippleMaximumRadiusHandler ()
		{
			// The float result matches the F return type in ()F.
			if (cb_getRippleMaximumRadius == null)
				cb_getRippleMaximumRadius = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetRippleMaximumRadius);
			return cb_getRippleMaximumRadius;
		}

		/// <summary>
		/// Java-side read of RippleMaximumRadius.
		/// </summary>
		static float n_GetRippleMaximumRadius (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Vellevio.Shaperipplelibrary.ShapeRipple __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.ShapeRipple> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.RippleMaximumRadius;
		}
		#pragma warning restore 0169

		/// <summary>
		/// Handler for setRippleMaximumRadius.
		/// </summary>
		static Delegate GetSetRippleMaximumRadius_FHandler ()
		{
			if (cb_setRippleMaximumRadius_F == null)
				cb_setRippleMaximumRadius_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_SetRippleMaximumRadius_F);
			return cb_setRippleMaximumRadius_F;
		}

		/// <summary>
		/// Passes the Java float to the managed RippleMaximumRadius setter.
		/// </summary>
		static void n_SetRippleMaximumRadius_F (IntPtr jnienv, IntPtr native__this, float p0)
		{
			global::Com.Vellevio.Shaperipplelibrary.ShapeRipple __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.ShapeRipple> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RippleMaximumRadius = p0;
		}

		/// <summary>
		/// Backing statics for the RippleMaximumRadius pair.
		/// </summary>
		static IntPtr id_getRippleMaximumRadius;
		static Delegate cb_getRippleMaximumRadius;
		static Delegate cb_setRippleMaximumRadius_F;
		static IntPtr id_setRippleMaximumRadius_F;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.vellevio.shaperipplelibrary']/class[@name='ShapeRipple']/method[@name='getRippleMaximumRadius' and count(parameter)=0]"
		public virtual unsafe float RippleMaximumRadius {
			// Bound to getRippleMaximumRadius, ()F.
			[Register ("getRippleMaximumRadius", "()F", "GetGetRippleMaximumRadiusHandler")]
			get {
				// Resolved on first use.
				if (id_getRippleMaximumRadius == IntPtr.Zero)
					id_getRippleMaximumRadius = JNIEnv.GetMethodID (class_ref, "getRippleMaximumRadius", "()F");
				try {

					// CallFloatMethod returns the Java float directly.
					if (GetType () == ThresholdType)
						return  JNIEnv.CallFloatMethod (Handle, id_getRippleMaximumRadius);
					else
						return  JNIEnv.CallNonvirtualFloatMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRippleMaximumRadius", "()F"));
				} finally {
				}
			}
			// Bound to setRippleMaximumRadius, (F)V.
			[Register ("setRippleMaximumRadius", "(F)V", "GetSetRippleMaximumRadius_FHandler")]
			set {
				if (id_setRippleMaximumRadius_F == IntPtr.Zero)
					id_setRippleMaximumRadius_F = JNIEnv.GetMethodID (class_ref, "setRippleMaximumRadius", "(F)V");
				try {
					// The float value goes in the single slot.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);
					// Virtual dispatch for ShapeRipple itself; nonvirtual dispatch for subclasses.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setRippleMaximumRadius_F, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRippleMaximumRadius", "(F)V"), __args);
				} finally {
				}
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Handler named by the RippleRandomColors getter's Register attribute. Its delegate
		/// returns a Java list reference.
		/// </summary>
		static Delegate GetGetRippleRandomColorsHandler ()
		{
			// Built once and cached.
			if (cb_getRippleRandomColors == null)
				cb_getRippleRandomColors = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRippleRandomColors);
			return cb_getRippleRandomColors;
		}

		/// <summary>
		/// Java-side read that turns the managed list back into a java.util.List reference.
		/// </summary>
		static IntPtr n_GetRippleRandomColors (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Vellevio.Shaperipplelibrary.ShapeRipple __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.ShapeRipple> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JavaList<Integer>.ToLocalJniHandle produces a local reference to a Java list for the
			// managed IList, which is returned to the Java caller.
			return JavaList<global::Java.Lang.Integer>.ToLocalJniHandle (__this.RippleRandomColors);
		}
		#pragma warning restore 0169

		/// <summary>
		/// Handler for setRippleRandomColors calls from Java.
		/// </summary>
		static Delegate GetSetRippleRandomColors_Ljava_util_List_Handler ()
		{
			if (cb_setRippleRandomColors_Ljava_util_List_ == null)
				cb_setRippleRandomColors_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetRippleRandomColors_Ljava_util_List_);
			return cb_setRippleRandomColors_Ljava_util_List_;
		}

		/// <summary>
		/// native_p0 refers to the java.util.List passed by Java.
		/// </summary>
		static void n_SetRippleRandomColors_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Vellevio.Shaperipplelibrary.ShapeRipple __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.ShapeRipple> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// FromJniHandle wraps the incoming Java list as an IList of Java Integer objects,
			// leaving the reference with the caller.
			global::System.Collections.Generic.IList<global::Java.Lang.Integer> p0 = JavaList<global::Java.Lang.Integer>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RippleRandomColors = p0;
		}

		/// <summary>
		/// Backing statics for the RippleRandomColors pair.
		/// </summary>
		static IntPtr id_getRippleRandomColors;
		static Delegate cb_getRippleRandomColors;
		static Delegate cb_setRippleRandomColors_Ljava_util_List_;
		static IntPtr id_setRippleRandomColors_Ljava_util_List_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.vellevio.shaperipplelibrary']/class[@name='ShapeRipple']/method[@name='getRippleRandomColors' and count(parameter)=0]"
		public virtual unsafe global::System.Collections.Generic.IList<global::Java.Lang.Integer> RippleRandomColors {
			// Bound to getRippleRandomColors, which returns java.util.List.
			[Register ("getRippleRandomColors", "()Ljava/util/List;", "GetGetRippleRandomColorsHandler")]
			get {
				// Cached on the first get.
				if (id_getRippleRandomColors == IntPtr.Zero)
					id_getRippleRandomColors = JNIEnv.GetMethodID (class_ref, "getRippleRandomColors", "()Ljava/util/List;");
				try {

					// The returned Java list is wrapped as an IList whose elements are Java
					// Integer objects rather than C# ints. TransferLocalRef hands over the call's
					// local reference.
					if (GetType () == ThresholdType)
						return global::Android.Runtime.JavaList<global::Java.Lang.Integer>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getRippleRandomColors), JniHandleOwnership.TransferLocalRef);
					else
						return global::Android.Runtime.JavaList<global::Java.Lang.Integer>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRippleRandomColors", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Bound to setRippleRandomColors, which takes one java.util.List.
			[Register ("setRippleRandomColors", "(Ljava/util/List;)V", "GetSetRippleRandomColors_Ljava_util_List_Handler")]
			set {
				if (id_setRippleRandomColors_Ljava_util_List_ == IntPtr.Zero)
					id_setRippleRandomColors_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "setRippleRandomColors", "(Ljava/util/List;)V");
				// The managed list is turned into a local Java reference before the try, so the
				// finally block only deletes a reference that was actually made.
				IntPtr native_value = JavaList<global::Java.Lang.Integer>.ToLocalJniHandle (value);
				try {
					JValue* __args = stackalloc JValue [1];
					// The JValue carries the converted list reference, not the managed IList
					// itself.
					__args [0] = new JValue (native_value);
					// The exact-type test picks the call kind.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setRippleRandomColors_Ljava_util_List_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRippleRandomColors", "(Ljava/util/List;)V"), __args);
				} finally {
					// Releases the local list reference even if the Java call throws.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Handler named by the RippleShape getter's Register attribute.
		/// </summary>
		static Delegate GetGetRippleShapeHandler ()
		{
			// Cached delegate returning an object reference.
			if (cb_getRippleShape == null)
				cb_getRippleShape = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRippleShape);
			return cb_getRippleShape;
		}

		/// <summary>
		/// Java-side read of RippleShape.
		/// </summary>
		static IntPtr n_GetRippleShape (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Vellevio.Shaperipplelibrary.ShapeRipple __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.ShapeRipple> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns a new local reference to the managed BaseShape's Java object.
			return JNIEnv.ToLocalJniHandle (__this.RippleShape);
		}
		#pragma warning restore 0169

		/// <summary>
		/// Handler for setRippleShape calls from Java.
		/// </summary>
		static Delegate GetSetRippleShape_Lcom_vellevio_shaperipplelibrary_model_BaseShape_Handler ()
		{
			if (cb_setRippleShape_Lcom_vellevio_shaperipplelibrary_model_BaseShape_ == null)
				cb_setRippleShape_Lcom_vellevio_shaperipplelibrary_model_BaseShape_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetRippleShape_Lcom_vellevio_shaperipplelibrary_model_BaseShape_);
			return cb_setRippleShape_Lcom_vellevio_shaperipplelibrary_model_BaseShape_;
		}

		/// <summary>
		/// native_p0 is the BaseShape object passed from Java.
		/// </summary>
		static void n_SetRippleShape_Lcom_vellevio_shaperipplelibrary_model_BaseShape_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Vellevio.Shaperipplelibrary.ShapeRipple __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.ShapeRipple> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the Java argument as the managed BaseShape type without taking its reference.
			global::Com.Vellevio.Shaperipplelibrary.Model.BaseShape p0 = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.Model.BaseShape> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RippleShape = p0;
		}

		/// <summary>
		/// Backing statics for the RippleShape pair.
		/// </summary>
		static IntPtr id_getRippleShape;
		static Delegate cb_getRippleShape;
		static Delegate cb_setRippleShape_Lcom_vellevio_shaperipplelibrary_model_BaseShape_;
		static IntPtr id_setRippleShape_Lcom_vellevio_shaperipplelibrary_model_BaseShape_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.vellevio.shaperipplelibrary']/class[@name='ShapeRipple']/method[@name='getRippleShape' and count(parameter)=0]"
		public virtual unsafe global::Com.Vellevio.Shaperipplelibrary.Model.BaseShape RippleShape {
			// Bound to getRippleShape, which returns the library's BaseShape model type.
			[Register ("getRippleShape", "()Lcom/vellevio/shaperipplelibrary/model/BaseShape;", "GetGetRippleShapeHandler")]
			get {
				// Resolved on first use.
				if (id_getRippleShape == IntPtr.Zero)
					id_getRippleShape = JNIEnv.GetMethodID (class_ref, "getRippleShape", "()Lcom/vellevio/shaperipplelibrary/model/BaseShape;");
				try {

					// The wrapper lookup takes over the local reference from CallObjectMethod.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.Model.BaseShape> (JNIEnv.CallObjectMethod (Handle, id_getRippleShape), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.Model.BaseShape> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRippleShape", "()Lcom/vellevio/shaperipplelibrary/model/BaseShape;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Bound to setRippleShape, which takes a BaseShape argument.
			[Register ("setRippleShape", "(Lcom/vellevio/shaperipplelibrary/model/BaseShape;)V", "GetSetRippleShape_Lcom_vellevio_shaperipplelibrary_model_BaseShape_Handler")]
			set {
				if (id_setRippleShape_Lcom_vellevio_shaperipplelibrary_model_BaseShape_ == IntPtr.Zero)
					id_setRippleShape_Lcom_vellevio_shaperipplelibrary_model_BaseShape_ = JNIEnv.GetMethodID (class_ref, "setRippleShape", "(Lcom/vellevio/shaperipplelibrary/model/BaseShape;)V");
				try {
					// One slot holds the shape object.
					JValue* __args = stackalloc JValue [1];
					// The shape's existing handle is passed, so no local reference has to be
					// released afterwards.
					__args [0] = new JValue (value);
					// The exact-type test selects the call kind.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setRippleShape_Lcom_vellevio_shaperipplelibrary_model_BaseShape_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRippleShape", "(Lcom/vellevio/shaperipplelibrary/model/BaseShape;)V"), __args);
				} finally {
				}
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Handler named by the RippleStrokeWidth getter's Register attribute.
		/// </summary>
		static Delegate GetGetRippleStrokeWidthHandler ()
		{
			// Cached int-returning delegate.
			if (cb_getRippleStrokeWidth == null)
				cb_getRippleStrokeWidth = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetRippleStrokeWidth);
			return cb_getRippleStrokeWidth;
		}

		/// <summary>
		/// Java-side read of RippleStrokeWidth.
		/// </summary>
		static int n_GetRippleStrokeWidth (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Vellevio.Shaperipplelibrary.ShapeRipple __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.ShapeRipple> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.RippleStrokeWidth;
		}
		#pragma warning restore 0169

		/// <summary>
		/// Handler for setRippleStrokeWidth.
		/// </summary>
		static Delegate GetSetRippleStrokeWidth_IHandler ()
		{
			if (cb_setRippleStrokeWidth_I == null)
				cb_setRippleStrokeWidth_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetRippleStrokeWidth_I);
			return cb_setRippleStrokeWidth_I;
		}

		/// <summary>
		/// Forwards the Java int to the managed RippleStrokeWidth setter.
		/// </summary>
		static void n_SetRippleStrokeWidth_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Vellevio.Shaperipplelibrary.ShapeRipple __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.ShapeRipple> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RippleStrokeWidth = p0;
		}

		/// <summary>
		/// Backing statics for the RippleStrokeWidth pair.
		/// </summary>
		static IntPtr id_getRippleStrokeWidth;
		static Delegate cb_getRippleStrokeWidth;
		static Delegate cb_setRippleStrokeWidth_I;
		static IntPtr id_setRippleStrokeWidth_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.vellevio.shaperipplelibrary']/class[@name='ShapeRipple']/method[@name='getRippleStrokeWidth' and count(parameter)=0]"
		public virtual unsafe int RippleStrokeWidth {
			// Bound to getRippleStrokeWidth, ()I, so the width crosses JNI as an int, not a float.
			[Register ("getRippleStrokeWidth", "()I", "GetGetRippleStrokeWidthHandler")]
			get {
				// Cached after the first lookup.
				if (id_getRippleStrokeWidth == IntPtr.Zero)
					id_getRippleStrokeWidth = JNIEnv.GetMethodID (class_ref, "getRippleStrokeWidth", "()I");
				try {

					// Virtual dispatch for exact ShapeRipple instances; nonvirtual for subclasses.
					if (GetType () == ThresholdType)
						return  JNIEnv.CallIntMethod (Handle, id_getRippleStrokeWidth);
					else
						return  JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRippleStrokeWidth", "()I"));
				} finally {
				}
			}
			// Bound to setRippleStrokeWidth, (I)V.
			[Register ("setRippleStrokeWidth", "(I)V", "GetSetRippleStrokeWidth_IHandler")]
			set {
				if (id_setRippleStrokeWidth_I == IntPtr.Zero)
					id_setRippleStrokeWidth_I = JNIEnv.GetMethodID (class_ref, "setRippleStrokeWidth", "(I)V");
				try {
					// A single slot holds the int width.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);
					// Same dispatch rule as the getter.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setRippleStrokeWidth_I, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRippleStrokeWidth", "(I)V"), __args);
				} finally {
				}
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Handler named by the RippleToColor getter's Register attribute.
		/// </summary>
		static Delegate GetGetRippleToColorHandler ()
		{
			// Built once and reused.
			if (cb_getRippleToColor == null)
				cb_getRippleToColor = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetRippleToColor);
			return cb_getRippleToColor;
		}

		/// <summary>
		/// Java-side read of RippleToColor.
		/// </summary>
		static int n_GetRippleToColor (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Vellevio.Shaperipplelibrary.ShapeRipple __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.ShapeRipple> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.RippleToColor;
		}
		#pragma warning restore 0169

		/// <summary>
		/// Handler for the one-argument setRippleToColor. The (IZ) overload has its own handler
		/// further down.
		/// </summary>
		static Delegate GetSetRippleToColor_IHandler ()
		{
			if (cb_setRippleToColor_I == null)
				cb_setRippleToColor_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetRippleToColor_I);
			return cb_setRippleToColor_I;
		}

		/// <summary>
		/// Forwards the Java int to the managed RippleToColor setter.
		/// </summary>
		static void n_SetRippleToColor_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Vellevio.Shaperipplelibrary.ShapeRipple __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.ShapeRipple> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RippleToColor = p0;
		}

		/// <summary>
		/// Backing statics for the RippleToColor property.
		/// </summary>
		static IntPtr id_getRippleToColor;
		static Delegate cb_getRippleToColor;
		static Delegate cb_setRippleToColor_I;
		static IntPtr id_setRippleToColor_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.vellevio.shaperipplelibrary']/class[@name='ShapeRipple']/method[@name='getRippleToColor' and count(parameter)=0]"
		public virtual unsafe int RippleToColor {
			// Bound to getRippleToColor, ()I.
			[Register ("getRippleToColor", "()I", "GetGetRippleToColorHandler")]
			get {
				// Resolved on first use.
				if (id_getRippleToColor == IntPtr.Zero)
					id_getRippleToColor = JNIEnv.GetMethodID (class_ref, "getRippleToColor", "()I");
				try {

					// The exact-type test picks the call kind.
					if (GetType () == ThresholdType)
						return  JNIEnv.CallIntMethod (Handle, id_getRippleToColor);
					else
						return  JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRippleToColor", "()I"));
				} finally {
				}
			}
			// Bound to setRippleToColor, (I)V.
			[Register ("setRippleToColor", "(I)V", "GetSetRippleToColor_IHandler")]
			set {
				if (id_setRippleToColor_I == IntPtr.Zero)
					id_setRippleToColor_I = JNIEnv.GetMethodID (class_ref, "setRippleToColor", "(I)V");
				try {
					// One slot holds the int.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);
					// Subclasses go nonvirtually to the Java implementation.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setRippleToColor_I, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRippleToColor", "(I)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached static-method ID for enableDebugging. No delegate is paired with it, because its
		/// Register attribute names no handler.
		/// </summary>
		static IntPtr id_enableDebugging;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.vellevio.shaperipplelibrary']/class[@name='ShapeRipple']/method[@name='enableDebugging' and count(parameter)=0]"
		[Register ("enableDebugging", "()V", "")]
		public static unsafe void EnableDebugging ()
		{
			// A static Java method needs GetStaticMethodID; an ID from GetMethodID would not be
			// valid for CallStaticVoidMethod.
			if (id_enableDebugging == IntPtr.Zero)
				id_enableDebugging = JNIEnv.GetStaticMethodID (class_ref, "enableDebugging", "()V");
			try {
				// There is no ThresholdType check here: a static call has no instance to dispatch
				// on, so it goes straight to class_ref.
				JNIEnv.CallStaticVoidMethod  (class_ref, id_enableDebugging);
			} finally {
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Handler named by the Register attribute on RestartRipple, so a subclass's Java peer can
		/// route restartRipple to a managed override.
		/// </summary>
		static Delegate GetRestartRippleHandler ()
		{
			// Created on the first request, then reused.
			if (cb_restartRipple == null)
				cb_restartRipple = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_RestartRipple);
			return cb_restartRipple;
		}

		/// <summary>
		/// Java calls this for restartRipple on a subclass peer. It invokes the virtual managed
		/// method.
		/// </summary>
		static void n_RestartRipple (IntPtr jnienv, IntPtr native__this)
		{
			// The Java caller keeps ownership of native__this, hence DoNotTransfer.
			global::Com.Vellevio.Shaperipplelibrary.ShapeRipple __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.ShapeRipple> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RestartRipple ();
		}
		#pragma warning restore 0169

		/// <summary>
		/// Cached ID and delegate for RestartRipple. This member is protected, so only subclasses
		/// call it from C#.
		/// </summary>
		static IntPtr id_restartRipple;
		static Delegate cb_restartRipple;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.vellevio.shaperipplelibrary']/class[@name='ShapeRipple']/method[@name='restartRipple' and count(parameter)=0]"
		[Register ("restartRipple", "()V", "GetRestartRippleHandler")]
		protected virtual unsafe void RestartRipple ()
		{
			// Resolved against class_ref on first use.
			if (id_restartRipple == IntPtr.Zero)
				id_restartRipple = JNIEnv.GetMethodID (class_ref, "restartRipple", "()V");
			try {

				// An exact ShapeRipple instance calls virtually. A subclass overriding
				// RestartRipple and calling the base method reaches the Java implementation
				// through the nonvirtual branch instead of re-entering its override.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_restartRipple);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "restartRipple", "()V"));
			} finally {
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Handler for the two-argument setRippleColor(int, boolean). It is a separate Java method
		/// from the RippleColor property setter because its signature is (IZ)V rather than (I)V.
		/// </summary>
		static Delegate GetSetRippleColor_IZHandler ()
		{
			if (cb_setRippleColor_IZ == null)
				cb_setRippleColor_IZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, bool>) n_SetRippleColor_IZ);
			return cb_setRippleColor_IZ;
		}

		/// <summary>
		/// Java-side entry for the two-argument setRippleColor, forwarding both values to the
		/// managed overload.
		/// </summary>
		static void n_SetRippleColor_IZ (IntPtr jnienv, IntPtr native__this, int p0, bool p1)
		{
			global::Com.Vellevio.Shaperipplelibrary.ShapeRipple __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.ShapeRipple> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetRippleColor (p0, p1);
		}
		#pragma warning restore 0169

		/// <summary>
		/// Kept apart from id_setRippleColor_I because JNI method IDs are specific to a signature.
		/// </summary>
		static IntPtr id_setRippleColor_IZ;
		static Delegate cb_setRippleColor_IZ;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.vellevio.shaperipplelibrary']/class[@name='ShapeRipple']/method[@name='setRippleColor' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='boolean']]"
		[Register ("setRippleColor", "(IZ)V", "GetSetRippleColor_IZHandler")]
		public virtual unsafe void SetRippleColor (int p0, bool p1)
		{
			// Looks up the (IZ)V overload, not the one-argument setter.
			if (id_setRippleColor_IZ == IntPtr.Zero)
				id_setRippleColor_IZ = JNIEnv.GetMethodID (class_ref, "setRippleColor", "(IZ)V");
			try {
				// Two slots: the int at index 0 and the boolean at index 1, in signature order.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// The exact-type test selects virtual or nonvirtual dispatch.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setRippleColor_IZ, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRippleColor", "(IZ)V"), __args);
			} finally {
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Handler for the two-argument setRippleFromColor(int, boolean).
		/// </summary>
		static Delegate GetSetRippleFromColor_IZHandler ()
		{
			// Cached on first request.
			if (cb_setRippleFromColor_IZ == null)
				cb_setRippleFromColor_IZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, bool>) n_SetRippleFromColor_IZ);
			return cb_setRippleFromColor_IZ;
		}

		/// <summary>
		/// Forwards both Java arguments to the managed SetRippleFromColor overload.
		/// </summary>
		static void n_SetRippleFromColor_IZ (IntPtr jnienv, IntPtr native__this, int p0, bool p1)
		{
			global::Com.Vellevio.Shaperipplelibrary.ShapeRipple __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.ShapeRipple> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetRippleFromColor (p0, p1);
		}
		#pragma warning restore 0169

		/// <summary>
		/// Separate from the one-argument setter's ID because the signatures differ.
		/// </summary>
		static IntPtr id_setRippleFromColor_IZ;
		static Delegate cb_setRippleFromColor_IZ;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.vellevio.shaperipplelibrary']/class[@name='ShapeRipple']/method[@name='setRippleFromColor' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='boolean']]"
		[Register ("setRippleFromColor", "(IZ)V", "GetSetRippleFromColor_IZHandler")]
		public virtual unsafe void SetRippleFromColor (int p0, bool p1)
		{
			// Resolves the (IZ)V form.
			if (id_setRippleFromColor_IZ == IntPtr.Zero)
				id_setRippleFromColor_IZ = JNIEnv.GetMethodID (class_ref, "setRippleFromColor", "(IZ)V");
			try {
				// The int goes at index 0 and the boolean at index 1.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// Subclasses take the nonvirtual branch.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setRippleFromColor_IZ, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRippleFromColor", "(IZ)V"), __args);
			} finally {
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Handler for the two-argument setRippleToColor(int, boolean).
		/// </summary>
		static Delegate GetSetRippleToColor_IZHandler ()
		{
			// Built once and kept.
			if (cb_setRippleToColor_IZ == null)
				cb_setRippleToColor_IZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, bool>) n_SetRippleToColor_IZ);
			return cb_setRippleToColor_IZ;
		}

		/// <summary>
		/// Forwards both Java arguments to the managed SetRippleToColor overload.
		/// </summary>
		static void n_SetRippleToColor_IZ (IntPtr jnienv, IntPtr native__this, int p0, bool p1)
		{
			global::Com.Vellevio.Shaperipplelibrary.ShapeRipple __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.ShapeRipple> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetRippleToColor (p0, p1);
		}
		#pragma warning restore 0169

		/// <summary>
		/// Separate from id_setRippleToColor_I, which belongs to the (I)V setter.
		/// </summary>
		static IntPtr id_setRippleToColor_IZ;
		static Delegate cb_setRippleToColor_IZ;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.vellevio.shaperipplelibrary']/class[@name='ShapeRipple']/method[@name='setRippleToColor' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='boolean']]"
		[Register ("setRippleToColor", "(IZ)V", "GetSetRippleToColor_IZHandler")]
		public virtual unsafe void SetRippleToColor (int p0, bool p1)
		{
			// Resolves the (IZ)V overload on first use.
			if (id_setRippleToColor_IZ == IntPtr.Zero)
				id_setRippleToColor_IZ = JNIEnv.GetMethodID (class_ref, "setRippleToColor", "(IZ)V");
			try {
				// Two slots, the int first and then the boolean, matching (IZ)V.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// The same exact-type rule decides the dispatch kind.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setRippleToColor_IZ, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRippleToColor", "(IZ)V"), __args);
			} finally {
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Handler named by StartRipple's Register attribute, letting Java reach a managed override
		/// of StartRipple.
		/// </summary>
		static Delegate GetStartRippleHandler ()
		{
			// Created on the first request and cached.
			if (cb_startRipple == null)
				cb_startRipple = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StartRipple);
			return cb_startRipple;
		}

		/// <summary>
		/// Java-side entry for startRipple on a subclass peer.
		/// </summary>
		static void n_StartRipple (IntPtr jnienv, IntPtr native__this)
		{
			// Finds the managed wrapper for the Java object without taking over the caller's
			// reference.
			global::Com.Vellevio.Shaperipplelibrary.ShapeRipple __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.ShapeRipple> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StartRipple ();
		}
		#pragma warning restore 0169

		/// <summary>
		/// Cached method ID and delegate for StartRipple.
		/// </summary>
		static IntPtr id_startRipple;
		static Delegate cb_startRipple;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.vellevio.shaperipplelibrary']/class[@name='ShapeRipple']/method[@name='startRipple' and count(parameter)=0]"
		[Register ("startRipple", "()V", "GetStartRippleHandler")]
		public virtual unsafe void StartRipple ()
		{
			// The ID is resolved only while the cached field is zero.
			if (id_startRipple == IntPtr.Zero)
				id_startRipple = JNIEnv.GetMethodID (class_ref, "startRipple", "()V");
			try {

				// Exact ShapeRipple instances call startRipple virtually. Subclasses call it
				// nonvirtually on ThresholdClass, so a base call from an override runs the Java
				// code.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_startRipple);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "startRipple", "()V"));
			} finally {
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Handler named by StopRipple's Register attribute.
		/// </summary>
		static Delegate GetStopRippleHandler ()
		{
			// Built once and reused for later registrations.
			if (cb_stopRipple == null)
				cb_stopRipple = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StopRipple);
			return cb_stopRipple;
		}

		/// <summary>
		/// Java-side entry for stopRipple on a subclass peer.
		/// </summary>
		static void n_StopRipple (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves the reference with the JNI caller.
			global::Com.Vellevio.Shaperipplelibrary.ShapeRipple __this = global::Java.Lang.Object.GetObject<global::Com.Vellevio.Shaperipplelibrary.ShapeRipple> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StopRipple ();
		}
		#pragma warning restore 0169

		/// <summary>
		/// Cached method ID and delegate for StopRipple.
		/// </summary>
		static IntPtr id_stopRipple;
		static Delegate cb_stopRipple;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.vellevio.shaperipplelibrary']/class[@name='ShapeRipple']/method[@name='stopRipple' and count(parameter)=0]"
		[Register ("stopRipple", "()V", "GetStopRippleHandler")]
		public virtual unsafe void StopRipple ()
		{
			// Resolved against class_ref on first use.
			if (id_stopRipple == IntPtr.Zero)
				id_stopRipple = JNIEnv.GetMethodID (class_ref, "stopRipple", "()V");
			try {

				// The same exact-type check as StartRipple decides between a virtual and a
				// nonvirtual call.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_stopRipple);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "stopRipple", "()V"));
			} finally {
			}
		}

	}
}
