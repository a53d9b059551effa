using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using GlacialComponents.Controls;
using AssistantCtrl;
using System.Drawing.Drawing2D;

namespace MatrixInputCtrls
{
	public partial class MatrixInput : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Each helper takes the target as object and casts it inside, so passing anything other
		/// than a GlacialList throws InvalidCastException at call time, not at compile time.
		/// NoInlining keeps every helper a separate call rather than folding it into its caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetAllowMultiselect(object e, bool o) { ((GlacialList)e).AllowMultiselect = o; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static Color GetDarkGreenColor() { return Color.DarkGreen; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetAlternateBackground(object e, Color o) { ((GlacialList)e).AlternateBackground = o; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetAlternatingColors(object e, bool o) { ((GlacialList)e).AlternatingColors = o; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetAutoHeight(object e, bool o) { ((GlacialList)e).AutoHeight = o; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static Color GetControlLightLightColor() { return SystemColors.ControlLightLight; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetBackgroundStretchToFit(object e, bool o) { ((GlacialList)e).BackgroundStretchToFit = o; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetControlStyle(object e, GLControlStyles o) { ((GlacialList)e).ControlStyle = o; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetFullRowSelect(object e, bool o) { ((GlacialList)e).FullRowSelect = o; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static Color GetLightGrayColor() { return Color.LightGray; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetGridColor(object e, Color o) { ((GlacialList)e).GridColor = o; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetGridLines(object e, GLGridLines o) { ((GlacialList)e).GridLines = o; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetGridLineStyle(object e, GLGridLineStyles o) { ((GlacialList)e).GridLineStyle = o; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetGridTypes(object e, GLGridTypes o) { ((GlacialList)e).GridTypes = o; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetHeaderHeight(object e, int o) { ((GlacialList)e).HeaderHeight = o; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetHeaderVisible(object e, bool o) { ((GlacialList)e).HeaderVisible = o; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetHeaderWordWrap(object e, bool o) { ((GlacialList)e).HeaderWordWrap = o; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetHotColumnTracking(object e, bool o) { ((GlacialList)e).HotColumnTracking = o; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetHotItemTracking(object e, bool o) { ((GlacialList)e).HotItemTracking = o; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetHotTrackingColor(object e, Color o) { ((GlacialList)e).HotTrackingColor = o; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetHoverEvents(object e, bool o) { ((GlacialList)e).HoverEvents = o; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetHoverTime(object e, int o) { ((GlacialList)e).HoverTime = o; }
		/// <summary>
		/// A null value passes the ImageList cast, so null can be assigned through this helper. A
		/// non-null object of another type throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetImageList(object e, object o) { ((GlacialList)e).ImageList = (ImageList)o; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetInplaceEditType(object e, int o) { ((GlacialList)e).InplaceEditType = o; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetItemHeight(object e, int o) { ((GlacialList)e).ItemHeight = o; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetItemWordWrap(object e, bool o) { ((GlacialList)e).ItemWordWrap = o; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetSelectable(object e, bool o) { ((GlacialList)e).Selectable = o; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetSelectedTextColor(object e, Color o) { ((GlacialList)e).SelectedTextColor = o; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetShowBorder(object e, bool o) { ((GlacialList)e).ShowBorder = o; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetShowFocusRect(object e, bool o) { ((GlacialList)e).ShowFocusRect = o; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetSortType(object e, SortTypes o) { ((GlacialList)e).SortType = o; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetSuperFlatHeaderColor(object e, Color o) { ((GlacialList)e).SuperFlatHeaderColor = o; }
		/// <summary>
		/// The handler is cast to the exact GlacialList delegate type, so a delegate of any other
		/// type throws here. Handlers are only ever added in these helpers, never removed, so
		/// calling one twice subscribes the same handler twice and it then runs twice per event.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void AddInplaceEditEndHandler(object e, object o) { ((GlacialList)e).OnInplaceEditEnd += (GlacialList.InplaceEditEnd)o; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void AddInplaceEditBeginHandler(object e, object o) { ((GlacialList)e).OnInplaceEditBegin += (GlacialList.InplaceEditBegin)o; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void AddInplaceEditCancelHandler(object e, object o) { ((GlacialList)e).OnInplaceEditCancel += (GlacialList.InplaceEditCancel)o; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void AddSelectedIndexChangedHandler(object e, object o) { ((GlacialList)e).SelectedIndexChanged += (GlacialList.ClickedEventHandler)o; }
		/// <summary>
		/// The event name is spelled OnItemLableClicked on CompareScaleCtrl and must be used as it
		/// stands.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void AddItemLabelClickedHandler(object e, object o) { ((CompareScaleCtrl)e).OnItemLableClicked += (CompareScaleCtrl.ItemLabelClicked)o; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void AddValueChangedHandler(object e, object o) { ((CompareScaleCtrl)e).OnValueChanged += (CompareScaleCtrl.ValueChanged)o; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetAutoScaleMode(object e, AutoScaleMode o) { ((ContainerControl)e).AutoScaleMode = o; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static Color GetTransparentColor() { return Color.Transparent; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static object GetControls(object e) { return ((System.Windows.Forms.Control)e).Controls; }
		/// <summary>
		/// The string cast also lets null through to Name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetName(object e, object o) { ((System.Windows.Forms.Control)e).Name = (string)o; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void ResumeControlLayout(object e, bool o) { ((System.Windows.Forms.Control)e).ResumeLayout(o); }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void PerformControlLayout(object e) { ((System.Windows.Forms.Control)e).PerformLayout(); }
		/// <summary>
		/// This has the same body as ResumeControlLayout; both forward the flag to
		/// Control.ResumeLayout.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void ResumeSubLayout(object e, bool o) { ((System.Windows.Forms.Control)e).ResumeLayout(o); }
		/// <summary>
		/// This must run before anything that relies on the embedded resources, because it is the
		/// only call here that makes ResourceLoader initialise.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void InitializeDependencies() { EmbeddedResources.ResourceLoader.EnsureInitialized(); }
		public delegate bool ValueChanged(object sender, MatrixInputValueChangedEventArgs e);
		public delegate bool InplaceEditValueChanged(object sender, MatrixInputInplaceEditValueChangedEventArgs e);
		/// <summary>
		/// These are the arguments raised when a comparison value changes between two items under a
		/// common upper item. All fields are public and writable, so any handler can alter what
		/// later handlers see.
		/// </summary>
		public class MatrixInputValueChangedEventArgs : EventArgs
		{
			public long upperShapeID;
			public long shape1ID;
			public long shape2ID;
			public int relative;
			/// <summary>
			/// A value of -1 is what the constructor stores when the caller omits the bound, so a
			/// handler cannot tell an omitted bound from an explicit -1.
			/// </summary>
			public int lowerValue = -1;
			public int upperValue = -1;

			/// <summary>
			/// The IDs are stored exactly as given, and nothing here checks that id1 and id2 differ
			/// or that the upper ID is set.
			/// </summary>
			public MatrixInputValueChangedEventArgs(long upperID, long id1, long id2, int relative, int lowerValue = -1, int upperValue = -1)
			{
				upperShapeID = upperID;
				shape1ID = id1;
				shape2ID = id2;
				this.relative = relative;
				this.lowerValue = lowerValue;
				this.upperValue = upperValue;
			}
		}

		/// <summary>
		/// These are the arguments for an inline grid edit. The value is carried as raw text, not
		/// as the int used by the value-changed arguments.
		/// </summary>
		public class MatrixInputInplaceEditValueChangedEventArgs : EventArgs
		{
			public long upperShapeID;
			public long shape1ID;
			public long shape2ID;
			/// <summary>
			/// The empty-string initialiser is always overwritten by the constructor, so relative
			/// can still be null if a null string is passed in.
			/// </summary>
			public string relative = "";

			public MatrixInputInplaceEditValueChangedEventArgs(long upperID, long id1, long id2, string relative)
			{
				upperShapeID = upperID;
				shape1ID = id1;
				shape2ID = id2;
				this.relative = relative;
			}
		}
	}
}
