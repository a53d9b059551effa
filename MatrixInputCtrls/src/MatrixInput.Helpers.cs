/*
 * Collects static helpers for the MatrixInput control. Each one takes loosely typed object
 * arguments, casts them to a concrete list, collection, control or data type, and performs a
 * single member read, call or assignment. Because callers pass untyped references and get back
 * object, int, long, bool or Color values, type checking happens only at run time: a wrong
 * argument type throws InvalidCastException, and a null target throws NullReferenceException once
 * its member is touched. The helpers keep no state of their own, so any order between calls, such
 * as fetching a collection before indexing it, is set by the callers. They cover the grid list and
 * its columns, matrix and shape-pair data, the comparison scale controls, string handling, message
 * boxes, and layout and styling setup.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AssistantCtrl;
using Common;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GlacialComponents.Controls;


namespace MatrixInputCtrls
{
	public partial class MatrixInput : UserControl
	{
		/// <summary>
		/// Returns the list's Items collection as a plain object; GetItemAt and AddItem take such a
		/// value and cast it to GLItemCollection again.
		/// </summary>
		internal static object GetListItems(object list)
		{
			return ((GlacialList)list).Items;
		}

		/// <summary>
		/// Works on any collection that derives from CollectionBase; any other type throws
		/// InvalidCastException.
		/// </summary>
		internal static void ClearCollectionBase(object collection)
		{
			((CollectionBase)collection).Clear();
		}

		internal static object GetListColumns(object list)
		{
			return ((GlacialList)list).Columns;
		}

		internal static void ClearColumnCollection(object columns)
		{
			((GLColumnCollection)columns).Clear();
		}

		/// <summary>
		/// Uses the same CollectionBase cast as ClearCollectionBase and returns zero for an empty
		/// collection.
		/// </summary>
		internal static int GetCollectionBaseCount(object collection)
		{
			return ((CollectionBase)collection).Count;
		}

		/// <summary>
		/// The index goes straight to the GLItemCollection indexer with no range check here, so
		/// out-of-range behaviour is that indexer's.
		/// </summary>
		internal static object GetItemAt(object items, int index)
		{
			return ((GLItemCollection)items)[index];
		}

		internal static object GetItemSubItems(object item)
		{
			return ((GLItem)item).SubItems;
		}

		/// <summary>
		/// Sub-items are addressed by position, so the index picks a cell within the row returned
		/// by GetItemSubItems.
		/// </summary>
		internal static object GetSubItemAt(object subItems, int index)
		{
			return ((GLSubItemCollection)subItems)[index];
		}

		internal static void SetSubItemShowUnderLine(object subItem, bool value)
		{
			((GLSubItem)subItem).ShowUnderLine = value;
		}

		internal static bool IsSubItemReadonly(object subItem)
		{
			return ((GLSubItem)subItem).IsReadonly;
		}

		internal static void SetSubItemBackColor(object subItem, Color color)
		{
			((GLSubItem)subItem).BackColor = color;
		}

		internal static void SetSubItemUnderLineColor(object subItem, Color color)
		{
			((GLSubItem)subItem).UnderLineColor = color;
		}

		internal static object GetColumnAt(object columns, int index)
		{
			return ((GLColumnCollection)columns)[index];
		}

		internal static void SetColumnEmbeddedType(object column, GLActivatedEmbeddedTypes type)
		{
			((GLColumn)column).ActivatedEmbeddedType = type;
		}

		/// <summary>
		/// A non-string text argument throws InvalidCastException, while null passes through as a
		/// null string.
		/// </summary>
		internal static void SetCompareItem1Text(object ctrl, object text)
		{
			((CompareScaleCtrl)ctrl).Item1Text = (string)text;
		}

		internal static void SetCompareItem2Text(object ctrl, object text)
		{
			((CompareScaleCtrl)ctrl).Item2Text = (string)text;
		}

		internal static void ClearArrayList(object list)
		{
			((ArrayList)list).Clear();
		}

		/// <summary>
		/// ArrayList.Add returns the zero-based position of the new element, e.g. adding to a list
		/// of three returns 3.
		/// </summary>
		internal static int AddToArrayList(object list, object value)
		{
			return ((ArrayList)list).Add(value);
		}

		/// <summary>
		/// Casts text to string and forwards width and alignment unchanged, returning the result of
		/// GLColumnCollection.Add as object.
		/// </summary>
		internal static object AddColumn(object columns, object text, int width, HorizontalAlignment alignment)
		{
			return ((GLColumnCollection)columns).Add((string)text, width, alignment);
		}

		/// <summary>
		/// The ArrayList indexer throws ArgumentOutOfRangeException for an index below zero or not
		/// less than Count.
		/// </summary>
		internal static object GetArrayListAt(object list, int index)
		{
			return ((ArrayList)list)[index];
		}

		internal static object GetMatrixItemShapeText(object item)
		{
			return ((MatrixItem)item).ShapeText;
		}

		internal static int GetArrayListCount(object list)
		{
			return ((ArrayList)list).Count;
		}

		internal static object AddItem(object items, object text)
		{
			return ((GLItemCollection)items).Add((string)text);
		}

		/// <summary>
		/// ShapeID comes back as a long, unlike the text and comment getters, which return object.
		/// </summary>
		internal static long GetMatrixItemShapeId(object item)
		{
			return ((MatrixItem)item).ShapeID;
		}

		internal static object GetMatrixItemShapeComment(object item)
		{
			return ((MatrixItem)item).ShapeComment;
		}

		internal static object AddSubItem(object subItems, object text)
		{
			return ((GLSubItemCollection)subItems).Add((string)text);
		}

		internal static void SetSubItemTag(object subItem, object tag)
		{
			((GLSubItem)subItem).Tag = tag;
		}

		internal static object GetSubItemTag(object subItem)
		{
			return ((GLSubItem)subItem).Tag;
		}

		internal static long GetShapePairFormerId(object pair)
		{
			return ((ShapeInfoPair)pair).FormerID;
		}

		internal static long GetShapePairLatterId(object pair)
		{
			return ((ShapeInfoPair)pair).LatterID;
		}

		internal static void SetSubItemIsReadonly(object subItem, bool value)
		{
			((GLSubItem)subItem).IsReadonly = value;
		}

		internal static void SetSubItemText(object subItem, object text)
		{
			((GLSubItem)subItem).Text = (string)text;
		}

		internal static void SetShapePairIsDirectValue(object pair, bool value)
		{
			((ShapeInfoPair)pair).IsDirectValue = value;
		}

		/// <summary>
		/// The argument must be an actual string array, so an object[] throws InvalidCastException;
		/// null elements count as empty strings, e.g. {"a", null, "b"} gives "ab".
		/// </summary>
		internal static object ConcatStrings(object values)
		{
			return string.Concat((string[])values);
		}

		internal static void ResetListSelect(object list)
		{
			((GlacialList)list).ResetSelect();
		}

		internal static int GetClickItemIndex(object args)
		{
			return ((GlacialComponents.Controls.ClickEventArgs)args).ItemIndex;
		}

		internal static int GetClickColumnIndex(object args)
		{
			return ((GlacialComponents.Controls.ClickEventArgs)args).ColumnIndex;
		}

		internal static object GetShapePairFormerText(object pair)
		{
			return ((ShapeInfoPair)pair).FormerText;
		}

		internal static object GetShapePairLatterText(object pair)
		{
			return ((ShapeInfoPair)pair).LatterText;
		}

		internal static object GetShapePairFormerComment(object pair)
		{
			return ((ShapeInfoPair)pair).FormerComment;
		}

		internal static void SetCompareItem1Comment(object ctrl, object comment)
		{
			((CompareScaleCtrl)ctrl).Item1Comment = (string)comment;
		}

		internal static object GetShapePairLatterComment(object pair)
		{
			return ((ShapeInfoPair)pair).LatterComment;
		}

		internal static void SetCompareItem2Comment(object ctrl, object comment)
		{
			((CompareScaleCtrl)ctrl).Item2Comment = (string)comment;
		}

		/// <summary>
		/// Null arguments concatenate as empty strings, so ("A", null, "B") gives "AB".
		/// </summary>
		internal static object ConcatThreeStrings(object first, object second, object third)
		{
			return string.Concat((string)first, (string)second, (string)third);
		}

		internal static void SetControlText(object control, object text)
		{
			((Control)control).Text = (string)text;
		}

		internal static object GetCompareItem1Text(object ctrl)
		{
			return ((CompareScaleCtrl)ctrl).Item1Text;
		}

		internal static object GetCompareItem1Comment(object ctrl)
		{
			return ((CompareScaleCtrl)ctrl).Item1Comment;
		}

		internal static object GetCompareItem2Text(object ctrl)
		{
			return ((CompareScaleCtrl)ctrl).Item2Text;
		}

		internal static object GetCompareItem2Comment(object ctrl)
		{
			return ((CompareScaleCtrl)ctrl).Item2Comment;
		}

		internal static object GetSubItemText(object subItem)
		{
			return ((GLSubItem)subItem).Text;
		}

		/// <summary>
		/// Removes leading and trailing white space, e.g. "  x " becomes "x"; a null argument
		/// throws NullReferenceException.
		/// </summary>
		internal static object TrimString(object text)
		{
			return ((string)text).Trim();
		}

		internal static void SetCompareValue(object ctrl, int value)
		{
			((CompareScaleCtrl)ctrl).Value = value;
		}

		internal static bool IsShapePairDirectValue(object pair)
		{
			return ((ShapeInfoPair)pair).IsDirectValue;
		}

		internal static void SetFuzzyItem1Text(object ctrl, object text)
		{
			((CompareScaleFuzzyCtrl)ctrl).Item1Text = (string)text;
		}

		internal static void SetFuzzyItem2Text(object ctrl, object text)
		{
			((CompareScaleFuzzyCtrl)ctrl).Item2Text = (string)text;
		}

		internal static object GetExceptionMessage(object exception)
		{
			return ((Exception)exception).Message;
		}

		/// <summary>
		/// Shows a DevComponents MessageBoxEx with no owner and returns the button the user chose.
		/// </summary>
		internal static DialogResult ShowMessageBox(object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return MessageBoxEx.Show((string)text, (string)caption, buttons, icon);
		}

		/// <summary>
		/// Passes the value to the fuzzy control's GetMiddleLevel and returns its int result
		/// unchanged.
		/// </summary>
		internal static int GetFuzzyMiddleLevel(object ctrl, int value)
		{
			return ((CompareScaleFuzzyCtrl)ctrl).GetMiddleLevel(value);
		}

		internal static void SetFuzzyValue(object ctrl, int value)
		{
			((CompareScaleFuzzyCtrl)ctrl).Value = value;
		}

		/// <summary>
		/// Like GetFuzzyMiddleLevel, but forwards to GetLower1Level.
		/// </summary>
		internal static int GetFuzzyLower1Level(object ctrl, int value)
		{
			return ((CompareScaleFuzzyCtrl)ctrl).GetLower1Level(value);
		}

		internal static void SetFuzzyLowerValue(object ctrl, int value)
		{
			((CompareScaleFuzzyCtrl)ctrl).LowerValue = value;
		}

		/// <summary>
		/// Like GetFuzzyMiddleLevel, but forwards to GetUpper1Level.
		/// </summary>
		internal static int GetFuzzyUpper1Level(object ctrl, int value)
		{
			return ((CompareScaleFuzzyCtrl)ctrl).GetUpper1Level(value);
		}

		internal static void SetFuzzyUpperValue(object ctrl, int value)
		{
			((CompareScaleFuzzyCtrl)ctrl).UpperValue = value;
		}

		internal static int GetCompareValue(object ctrl)
		{
			return ((CompareScaleCtrl)ctrl).Value;
		}

		/// <summary>
		/// Same as ShowMessageBox, except the owner is cast to IWin32Window and given to
		/// MessageBoxEx.Show.
		/// </summary>
		internal static DialogResult ShowMessageBoxOwned(object owner, object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return MessageBoxEx.Show((IWin32Window)owner, (string)text, (string)caption, buttons, icon);
		}

		internal static int GetFuzzyValue(object ctrl)
		{
			return ((CompareScaleFuzzyCtrl)ctrl).Value;
		}

		internal static int GetFuzzyLowerValue(object ctrl)
		{
			return ((CompareScaleFuzzyCtrl)ctrl).LowerValue;
		}

		internal static int GetFuzzyUpperValue(object ctrl)
		{
			return ((CompareScaleFuzzyCtrl)ctrl).UpperValue;
		}

		/// <summary>
		/// Returns -1 when the character is absent; IndexOfChar("a,b", ',') gives 1.
		/// </summary>
		internal static int IndexOfChar(object text, char value)
		{
			return ((string)text).IndexOf(value);
		}

		/// <summary>
		/// Throws ArgumentOutOfRangeException when startIndex plus length exceeds the string
		/// length; SubstringRange("a,b", 0, 1) gives "a".
		/// </summary>
		internal static object SubstringRange(object text, int startIndex, int length)
		{
			return ((string)text).Substring(startIndex, length);
		}

		/// <summary>
		/// The search begins at startIndex; a startIndex equal to the length returns -1, and a
		/// larger one throws ArgumentOutOfRangeException.
		/// </summary>
		internal static int IndexOfCharFrom(object text, char value, int startIndex)
		{
			return ((string)text).IndexOf(value, startIndex);
		}

		/// <summary>
		/// Returns the rest of the string from startIndex; ("a,b", 2) gives "b", and a startIndex
		/// equal to the length gives an empty string.
		/// </summary>
		internal static object SubstringFrom(object text, int startIndex)
		{
			return ((string)text).Substring(startIndex);
		}

		/// <summary>
		/// Reads the value entered in the list's in-place editor from its edit-end event arguments;
		/// GetInplaceEditRow and GetInplaceEditCol locate that cell.
		/// </summary>
		internal static object GetInplaceEditValue(object args)
		{
			return ((GlacialList.InplaceEditEndEventArgs)args).Value;
		}

		internal static int GetStringLength(object text)
		{
			return ((string)text).Length;
		}

		/// <summary>
		/// Parsing rules, including how bad input is handled, are those of
		/// CommonStaticCalc.Str2Double.
		/// </summary>
		internal static double ParseDouble(object text)
		{
			return CommonStaticCalc.Str2Double((string)text);
		}

		/// <summary>
		/// Casts the parent to Control and the image to Image, then returns the handle produced by
		/// ToastNotification.Show.
		/// </summary>
		internal static IntPtr ShowToastNotification(object parent, object message, object image, int timeout, eToastGlowColor glowColor, eToastPosition position)
		{
			return ToastNotification.Show((Control)parent, (string)message, (Image)image, timeout, glowColor, position);
		}

		internal static int GetInplaceEditRow(object args)
		{
			return ((GlacialList.InplaceEditEndEventArgs)args).Row;
		}

		internal static int GetInplaceEditCol(object args)
		{
			return ((GlacialList.InplaceEditEndEventArgs)args).Col;
		}

		/// <summary>
		/// String == compares by value and ordinally, so "A" and "a" differ, two nulls are equal,
		/// and null differs from an empty string.
		/// </summary>
		internal static bool AreStringsEqual(object first, object second)
		{
			return (string)first == (string)second;
		}

		internal static void DisposeObject(object disposable)
		{
			((IDisposable)disposable).Dispose();
		}

		/// <summary>
		/// Can call the protected Dispose(bool) because this static method belongs to MatrixInput
		/// itself.
		/// </summary>
		internal static void DisposeContainer(object container, bool disposing)
		{
			((MatrixInput)container).Dispose(disposing);
		}

		/// <summary>
		/// Hands the metadata token to MetadataResolver.GetTypeHandle; GetTypeFromHandle turns the
		/// resulting handle into a Type.
		/// </summary>
		internal static RuntimeTypeHandle ResolveTypeHandle(int token)
		{
			return Metadata.Resolution.MetadataResolver.GetTypeHandle(token);
		}

		internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
		{
			return Type.GetTypeFromHandle(handle);
		}

		/// <summary>
		/// SuspendControlLayout and SuspendPanelLayout have identical bodies; each SuspendLayout
		/// needs a matching ResumeLayout on the same control before layout runs again.
		/// </summary>
		internal static void SuspendControlLayout(object control)
		{
			((Control)control).SuspendLayout();
		}

		internal static void SuspendPanelLayout(object control)
		{
			((Control)control).SuspendLayout();
		}

		/// <summary>
		/// ComponentResourceManager.ApplyResources fills the component's localizable properties
		/// from resource entries keyed by the given name, e.g. "button1" reads "button1.Text".
		/// </summary>
		internal static void ApplyControlResources(object resources, object component, object name)
		{
			((ComponentResourceManager)resources).ApplyResources(component, (string)name);
		}

		internal static void SetPanelColorSchemeStyle(object panel, eDotNetBarStyle style)
		{
			((PanelEx)panel).ColorSchemeStyle = style;
		}

		internal static object GetControlControls(object control)
		{
			return ((Control)control).Controls;
		}

		/// <summary>
		/// Appends to a plain Control.ControlCollection; AddTableLayoutControl is the variant that
		/// also assigns a cell.
		/// </summary>
		internal static void AddControlToCollection(object controls, object control)
		{
			((Control.ControlCollection)controls).Add((Control)control);
		}

		internal static void SetPanelDisabledBackColor(object panel, Color color)
		{
			((PanelEx)panel).DisabledBackColor = color;
		}

		internal static void SetControlName(object control, object name)
		{
			((Control)control).Name = (string)name;
		}

		internal static object GetTableLayoutControls(object panel)
		{
			return ((TableLayoutPanel)panel).Controls;
		}

		/// <summary>
		/// TableLayoutControlCollection.Add places the control at the given column and row of the
		/// table.
		/// </summary>
		internal static void AddTableLayoutControl(object controls, object control, int column, int row)
		{
			((TableLayoutControlCollection)controls).Add((Control)control, column, row);
		}

		/// <summary>
		/// The Border ElementStyle returned here is the object that SetElementStyleClass and
		/// SetElementStyleCornerType expect.
		/// </summary>
		internal static object GetTextBoxXBorder(object textBox)
		{
			return ((TextBoxX)textBox).Border;
		}

		internal static void SetElementStyleClass(object style, object className)
		{
			((ElementStyle)style).Class = (string)className;
		}

		internal static void SetElementStyleCornerType(object style, eCornerType cornerType)
		{
			((ElementStyle)style).CornerType = cornerType;
		}

		internal static void SetTextBoxBaseReadOnly(object textBox, bool value)
		{
			((TextBoxBase)textBox).ReadOnly = value;
		}

		internal static void SetControlAccessibleRole(object control, AccessibleRole role)
		{
			((Control)control).AccessibleRole = role;
		}

		internal static void SetButtonColorTable(object button, eButtonColor color)
		{
			((ButtonX)button).ColorTable = color;
		}

		/// <summary>
		/// The button images named by the key are not in the tree; a blank placeholder stands in.
		/// </summary>
		internal static void SetButtonImage(object button, object name)
		{
			((ButtonX)button).Image = new Bitmap(16, 16);
		}

		internal static void SetPopupItemStyle(object control, eDotNetBarStyle style)
		{
			((PopupItemControl)control).Style = style;
		}

		/// <summary>
		/// Adds rather than replaces a handler, so registering the same delegate twice runs it
		/// twice per click.
		/// </summary>
		internal static void AddControlClickHandler(object control, object handler)
		{
			((Control)control).Click += (EventHandler)handler;
		}

		/// <summary>
		/// Returns Color.Red on every call.
		/// </summary>
		internal static Color GetDefaultRed()
		{
			return Color.Red;
		}

		internal static void SetControlForeColor(object control, Color color)
		{
			((Control)control).ForeColor = color;
		}

		internal static void SetControlBackColor(object control, Color color)
		{
			((Control)control).BackColor = color;
		}

		internal static void SetUserControlBorderStyle(object control, System.Windows.Forms.BorderStyle style)
		{
			((UserControl)control).BorderStyle = style;
		}

		/// <summary>
		/// The handler must be a CompareScaleFuzzyCtrl.ValueChanged delegate; any other delegate
		/// type throws InvalidCastException before it is subscribed.
		/// </summary>
		internal static void AddCompareValueChangedHandler(object ctrl, object handler)
		{
			((CompareScaleFuzzyCtrl)ctrl).OnValueChanged += (CompareScaleFuzzyCtrl.ValueChanged)handler;
		}

		/// <summary>
		/// Turns user resizing of the grid's columns on or off.
		/// </summary>
		internal static void SetListAllowColumnResize(object list, bool value)
		{
			((GlacialList)list).AllowColumnResize = value;
		}
	}
}
