/*
 * Adds item click and long-click callbacks to RecyclerView, and wraps .NET objects so they can be
 * passed where a Java object is required. AttachChangeStateListener subscribes to each child view
 * as it is attached and unsubscribes on detach, so a recycled view holds at most one handler from
 * each listener. ToJavaObject and ToNetObject work as a pair, and the second disposes the wrapper
 * the first created.
 */
using System;
using Android.Support.V7.Widget;
using Android.Views;
using TalteTor.Helpers;

namespace TalteTor.UIHelpers
{
	public static class UIExtensions
	{
		public static void SetItemClickListener(this RecyclerView recyclerView, Action<RecyclerView, int, View> action)
		{
			// Each call adds another listener, so calling it twice runs the action twice per
			// click.
			recyclerView.AddOnChildAttachStateChangeListener(new AttachChangeStateListener(recyclerView, action));
		}

		public static void SetItemLongClickListener(this RecyclerView recyclerView, Action<RecyclerView, int, View> action)
		{
			recyclerView.AddOnChildAttachStateChangeListener(new AttachChangeStateListener(recyclerView, action, true));
		}
	}

	public class AttachChangeStateListener : Java.Lang.Object, RecyclerView.IOnChildAttachStateChangeListener
	{
		private RecyclerView recyclerView;
		private Action<RecyclerView, int, View> action;
		private readonly bool longClick;

        public AttachChangeStateListener(RecyclerView recyclerView, Action<RecyclerView, int, View> action, bool longClick = false)
        {
			this.recyclerView = recyclerView;
			this.action = action;
			this.longClick = longClick;
        }

		public void OnChildViewAttachedToWindow(View view)
		{
			if (longClick)
			{
				view.LongClick += View_Click;
			}
			else
			{
				view.Click += View_Click;
			}
		}

		public void OnChildViewDetachedFromWindow(View view)
		{
			if (longClick)
			{
				view.LongClick -= View_Click;
			}
			else
			{
				view.Click -= View_Click;
			}
		}

		void View_Click (object sender, System.EventArgs e)
		{
			// The adapter position is looked up at click time, so it follows items that moved
			// after binding. RecyclerView reports NoPosition (-1) while an update is pending.
			var holder = recyclerView.GetChildViewHolder((View)sender);
			action.Invoke(recyclerView, holder.AdapterPosition, (View)sender);
		}
	}

	public class JavaHolder : Java.Lang.Object
	{
		public readonly object Instance;
		public JavaHolder(object instance)
		{
			Instance = instance;
		}
	}

	public static class ObjectExtensions
	{
		public static TObject ToNetObject<TObject>(this Java.Lang.Object value)
		{
			if (value == null)
			{
				return default(TObject);
			}

			if (!(value is JavaHolder))
			{
				throw new InvalidOperationException("Unable to convert to .NET object. Only Java.Lang.Object created with .ToJavaObject() can be converted.");
			}

			try
			{
				return (TObject)((JavaHolder)value).Instance;
			}
			finally
			{
				// The wrapper is disposed even when the cast fails, so each wrapper can be
				// unwrapped only once.
				value.Dispose();
			}
		}

		public static Java.Lang.Object ToJavaObject<TObject>(this TObject value)
		{
			// Only a null reference yields null; a value-type default such as 0 is still wrapped.
			if (object.Equals(value, default(TObject)) && !typeof(TObject).IsValueType)
			{
				return null;
			}

			return new JavaHolder(value);
		}
	}
}
