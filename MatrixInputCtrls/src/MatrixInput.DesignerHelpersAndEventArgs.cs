/*
 * Static helpers that each cast an object argument to a concrete control type and then set one
 * property, read one fixed colour or subscribe one handler. The targets are a GlacialList, a
 * CompareScaleCtrl and general WinForms controls. The layout helpers resume or run layout on a
 * control passed in as object. The two delegates and their event-argument classes carry a value
 * change from the control to its subscribers. The value change is keyed by three shape IDs: an
 * upper shape and a pair of shapes.
 */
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
		/// Each GlacialList helper does its cast at the start. An object that is not a GlacialList
		/// throws InvalidCastException before any property changes. A null list passes the cast,
		/// then throws NullReferenceException when the property is accessed. NoInlining keeps every
		/// helper as its own call frame.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetAllowMultiselect(object list, bool value) { ((GlacialList)list).AllowMultiselect = value; }
		/// <summary>
		/// The colour getters take no arguments and return fixed framework colours, so callers can
		/// read a colour without touching Color or SystemColors.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)] internal static Color GetDarkGreenColor() { return Color.DarkGreen; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetAlternateBackground(object list, Color value) { ((GlacialList)list).AlternateBackground = value; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetAlternatingColors(object list, bool value) { ((GlacialList)list).AlternatingColors = value; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetAutoHeight(object list, bool value) { ((GlacialList)list).AutoHeight = value; }
		/// <summary>
		/// SystemColors.ControlLightLight follows the current Windows colour scheme. Unlike the
		/// fixed Color values, it can differ between machines.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)] internal static Color GetControlLightLightColor() { return SystemColors.ControlLightLight; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetBackgroundStretchToFit(object list, bool value) { ((GlacialList)list).BackgroundStretchToFit = value; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetControlStyle(object list, GLControlStyles value) { ((GlacialList)list).ControlStyle = value; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetFullRowSelect(object list, bool value) { ((GlacialList)list).FullRowSelect = value; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static Color GetLightGrayColor() { return Color.LightGray; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetGridColor(object list, Color value) { ((GlacialList)list).GridColor = value; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetGridLines(object list, GLGridLines value) { ((GlacialList)list).GridLines = value; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetGridLineStyle(object list, GLGridLineStyles value) { ((GlacialList)list).GridLineStyle = value; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetGridTypes(object list, GLGridTypes value) { ((GlacialList)list).GridTypes = value; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetHeaderHeight(object list, int value) { ((GlacialList)list).HeaderHeight = value; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetHeaderVisible(object list, bool value) { ((GlacialList)list).HeaderVisible = value; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetHeaderWordWrap(object list, bool value) { ((GlacialList)list).HeaderWordWrap = value; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetHotColumnTracking(object list, bool value) { ((GlacialList)list).HotColumnTracking = value; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetHotItemTracking(object list, bool value) { ((GlacialList)list).HotItemTracking = value; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetHotTrackingColor(object list, Color value) { ((GlacialList)list).HotTrackingColor = value; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetHoverEvents(object list, bool value) { ((GlacialList)list).HoverEvents = value; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetHoverTime(object list, int value) { ((GlacialList)list).HoverTime = value; }
		/// <summary>
		/// The value is cast to ImageList before assignment, so passing any other object type
		/// throws and leaves the list's ImageList unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetImageList(object list, object value) { ((GlacialList)list).ImageList = (ImageList)value; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetInplaceEditType(object list, int value) { ((GlacialList)list).InplaceEditType = value; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetItemHeight(object list, int value) { ((GlacialList)list).ItemHeight = value; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetItemWordWrap(object list, bool value) { ((GlacialList)list).ItemWordWrap = value; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetSelectable(object list, bool value) { ((GlacialList)list).Selectable = value; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetSelectedTextColor(object list, Color value) { ((GlacialList)list).SelectedTextColor = value; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetShowBorder(object list, bool value) { ((GlacialList)list).ShowBorder = value; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetShowFocusRect(object list, bool value) { ((GlacialList)list).ShowFocusRect = value; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetSortType(object list, SortTypes value) { ((GlacialList)list).SortType = value; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetSuperFlatHeaderColor(object list, Color value) { ((GlacialList)list).SuperFlatHeaderColor = value; }
		/// <summary>
		/// Each handler must already be an instance of the exact delegate type named in the cast. A
		/// different delegate type throws InvalidCastException, even one with a matching signature,
		/// because C# does not convert between delegate types.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void AddInplaceEditEndHandler(object list, object handler) { ((GlacialList)list).OnInplaceEditEnd += (GlacialList.InplaceEditEnd)handler; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void AddInplaceEditBeginHandler(object list, object handler) { ((GlacialList)list).OnInplaceEditBegin += (GlacialList.InplaceEditBegin)handler; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void AddInplaceEditCancelHandler(object list, object handler) { ((GlacialList)list).OnInplaceEditCancel += (GlacialList.InplaceEditCancel)handler; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void AddSelectedIndexChangedHandler(object list, object handler) { ((GlacialList)list).SelectedIndexChanged += (GlacialList.ClickedEventHandler)handler; }
		/// <summary>
		/// These two helpers target a CompareScaleCtrl instead of a GlacialList, subscribing to its
		/// item-label and value events with the same cast-then-add pattern.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void AddItemLabelClickedHandler(object ctrl, object handler) { ((CompareScaleCtrl)ctrl).OnItemLableClicked += (CompareScaleCtrl.ItemLabelClicked)handler; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void AddValueChangedHandler(object ctrl, object handler) { ((CompareScaleCtrl)ctrl).OnValueChanged += (CompareScaleCtrl.ValueChanged)handler; }
		/// <summary>
		/// The target is cast to ContainerControl. UserControl derives from ContainerControl, so a
		/// MatrixInput instance itself is accepted here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetAutoScaleMode(object control, AutoScaleMode value) { ((ContainerControl)control).AutoScaleMode = value; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static Color GetTransparentColor() { return Color.Transparent; }
		/// <summary>
		/// The ControlCollection is returned typed as object. Callers must cast it back to
		/// Control.ControlCollection before adding or removing children.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)] internal static object GetControls(object control) { return ((System.Windows.Forms.Control)control).Controls; }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void SetName(object control, object name) { ((System.Windows.Forms.Control)control).Name = (string)name; }
		/// <summary>
		/// ResumeLayout(true) applies any pending layout at once. With false, layout stays deferred
		/// until a later PerformLayout call, such as the one PerformControlLayout makes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void ResumeControlLayout(object control, bool performLayout) { ((System.Windows.Forms.Control)control).ResumeLayout(performLayout); }
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void PerformControlLayout(object control) { ((System.Windows.Forms.Control)control).PerformLayout(); }
		/// <summary>
		/// ResumeSubLayout makes the same ResumeLayout call as ResumeControlLayout. Each resume
		/// only has effect after a matching SuspendLayout on that control.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void ResumeSubLayout(object control, bool performLayout) { ((System.Windows.Forms.Control)control).ResumeLayout(performLayout); }
		/// <summary>
		/// Delegates entirely to EmbeddedResources.ResourceLoader.EnsureInitialized and adds no
		/// logic of its own.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void InitializeDependencies() { EmbeddedResources.ResourceLoader.EnsureInitialized(); }
		/// <summary>
		/// Both delegates return bool. When several handlers are attached, invoking the delegate
		/// yields only the last handler's return value; earlier results are discarded.
		/// </summary>
		public delegate bool ValueChanged(object sender, MatrixInputValueChangedEventArgs e);
		public delegate bool InplaceEditValueChanged(object sender, MatrixInputInplaceEditValueChangedEventArgs e);
		/// <summary>
		/// Carries a numeric change for a pair of shapes under an upper shape. It adds optional
		/// lower and upper values to the integer relative value.
		/// </summary>
		public class MatrixInputValueChangedEventArgs : EventArgs
		{
			public long upperShapeID;
			public long shape1ID;
			public long shape2ID;
			public int relative;
			/// <summary>
			/// The -1 field initializers are always overwritten by the constructor. A field ends at
			/// -1 only when the caller omits that optional argument. For example, new
			/// MatrixInputValueChangedEventArgs(10, 1, 2, 3) leaves lowerValue and upperValue both
			/// at -1.
			/// </summary>
			public int lowerValue = -1;
			public int upperValue = -1;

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
		/// Same shape-ID layout as MatrixInputValueChangedEventArgs, but relative is a string taken
		/// from an inplace edit, with no lower or upper values.
		/// </summary>
		public class MatrixInputInplaceEditValueChangedEventArgs : EventArgs
		{
			public long upperShapeID;
			public long shape1ID;
			public long shape2ID;
			/// <summary>
			/// The empty-string default is replaced by the constructor argument on every
			/// construction, so a null argument leaves relative null.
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
