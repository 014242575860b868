using System;
using Android.Runtime;

namespace Com.Vellevio.Shaperipplelibrary.Model {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.vellevio.shaperipplelibrary.model']/class[@name='BaseShape']"
	[Register ("com/vellevio/shaperipplelibrary/model/BaseShape", DoNotGenerateAcw=true)]
	public abstract class BaseShape : global::Java.Lang.Object {
		/// <summary>
		/// Global reference to the Java class, filled by class_ref on first use.
		/// </summary>
		internal static new IntPtr java_class_handle;

		/// <summary>
		/// Every method ID of this class resolves against this class reference.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/vellevio/shaperipplelibrary/model/BaseShape", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BaseShape); }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists.
		/// </summary>
		protected BaseShape (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.vellevio.shaperipplelibrary.model']/class[@name='BaseShape']/constructor[@name='BaseShape' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe BaseShape ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means the Java object exists; no second one is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass is created through its own Java class, found from GetType().
				if (GetType () != typeof (BaseShape)) {
					SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "()V", null),
						JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V", null);
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor, null),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor, null);
			} finally {
			}
		}
	}
}
