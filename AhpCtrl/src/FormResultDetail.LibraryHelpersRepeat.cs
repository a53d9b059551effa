/*
 * Exposes single library operations as static helpers whose parameters are typed object. Most
 * helpers cast to one concrete type and make one property set or call. The types come from
 * iTextSharp PDF tables, NPOI HSSF (.xls) workbooks, WinForms ListViews and controls, DotNetBar
 * panels, tabs and styles, and the Netron GraphControl. Nothing is stored between calls, but
 * callers must follow each library's order: workbook, then font and style, then sheet, row and
 * cell, and for pictures, bytes, then picture index, then patriarch, then picture. An argument of
 * the wrong type raises InvalidCastException at the cast.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using Microsoft.VisualBasic;
using Netron.GraphLib;
using Netron.GraphLib.UI;
using NPOI.HSSF.UserModel;
using NPOI.SS.Util;
using NPOI.SS.UserModel;
using PriorityCtrl;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using Common;
using FCE;
using iTextSharp.text;
using iTextSharp.text.pdf;
using NPOI.POIFS.Properties;

namespace AhpCtrl
{
	public partial class FormResultDetail : MetroForm
	{
		/// <summary>
		/// Takes an iTextSharp Element alignment constant. A null cell passes the cast and then
		/// throws NullReferenceException; the other helpers here fail in the same way.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCellHorizontalAlignment(object cell, int alignment)
		{
			((iTextSharp.text.Cell)cell).HorizontalAlignment = alignment;
		}

		/// <summary>
		/// Sets how many columns the cell spans. In a five-column table, a colspan of 2 leaves
		/// three columns for the cells that follow in the row.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCellColspan(object cell, int colspan)
		{
			((iTextSharp.text.Cell)cell).Colspan = colspan;
		}

		/// <summary>
		/// Cells are placed left to right in the order added, so a cell's span and alignment must
		/// be set before it is passed here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddTableCell(object table, object cell)
		{
			((iTextSharp.text.Table)table).AddCell((iTextSharp.text.Cell)cell);
		}

		/// <summary>
		/// Sets a table-wide default, not the span of one particular cell.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTableDefaultColspan(object table, int colspan)
		{
			((iTextSharp.text.Table)table).DefaultColspan = colspan;
		}

		/// <summary>
		/// Width is in PDF units of 1/72 inch, so 1f draws a one-point border.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTableDefaultCellBorderWidth(object table, float width)
		{
			((iTextSharp.text.Table)table).DefaultCellBorderWidth = width;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTableDefaultHorizontalAlignment(object table, int alignment)
		{
			((iTextSharp.text.Table)table).DefaultHorizontalAlignment = alignment;
		}

		/// <summary>
		/// A default of 2 makes cells that take it cover two rows.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTableDefaultRowspan(object table, int rowspan)
		{
			((iTextSharp.text.Table)table).DefaultRowspan = rowspan;
		}

		/// <summary>
		/// Subitem 0 is the item's own first column. An index at or past the count throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSubItem(object subItems, int index)
		{
			return ((System.Windows.Forms.ListViewItem.ListViewSubItemCollection)subItems)[index];
		}

		/// <summary>
		/// Returned as object so it can be passed directly to SetCellStringValue or
		/// ConvertToDouble, both of which cast back to string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSubItemText(object subItem)
		{
			return ((System.Windows.Forms.ListViewItem.ListViewSubItem)subItem).Text;
		}

		/// <summary>
		/// Because an iTextSharp Cell is a Rectangle, this can color a single cell. The value must
		/// be an iTextSharp.text.Color; a boxed System.Drawing.Color throws at the cast.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRectangleBackgroundColor(object rectangle, object color)
		{
			((iTextSharp.text.Rectangle)rectangle).BackgroundColor = (iTextSharp.text.Color)color;
		}

		/// <summary>
		/// Zero for an empty list; indices run from 0 to Count - 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetListViewItemCount(object items)
		{
			return ((System.Windows.Forms.ListView.ListViewItemCollection)items).Count;
		}

		/// <summary>
		/// Counts groups only, and is independent of the item count.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetListViewGroupCount(object groups)
		{
			return ((System.Windows.Forms.ListViewGroupCollection)groups).Count;
		}

		/// <summary>
		/// Finishes the PDF; no content can be added afterwards, so close it only after the last
		/// element.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseDocument(object document)
		{
			((iTextSharp.text.Document)document).Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DeselectGraph(object graph)
		{
			((Netron.GraphLib.UI.GraphControl)graph).Deselect();
		}

		/// <summary>
		/// A non-string file name throws InvalidCastException. saveAll is passed through unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SaveGraphImage(object graph, object fileName, bool saveAll)
		{
			((Netron.GraphLib.UI.GraphControl)graph).SaveImage((string)fileName, saveAll);
		}

		/// <summary>
		/// Every call adds another font to the workbook. Reuse one font per look through
		/// SetCellStyleFont instead of creating one per cell.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateWorkbookFont(object workbook)
		{
			return ((NPOI.HSSF.UserModel.HSSFWorkbook)workbook).CreateFont();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFontName(object font, object name)
		{
			((NPOI.SS.UserModel.IFont)font).FontName = (string)name;
		}

		/// <summary>
		/// Whole points only, for example 10 for 10-point text.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFontHeightInPoints(object font, short height)
		{
			((NPOI.SS.UserModel.IFont)font).FontHeightInPoints = height;
		}

		/// <summary>
		/// On the .xls weight scale, 400 is normal and 700 is bold.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFontBoldweight(object font, short weight)
		{
			((NPOI.SS.UserModel.IFont)font).Boldweight = weight;
		}

		/// <summary>
		/// The color is a palette index rather than an RGB value, as it is for the fill colors.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFontColor(object font, short color)
		{
			((NPOI.SS.UserModel.IFont)font).Color = color;
		}

		/// <summary>
		/// Styles are stored in the workbook, and an .xls file allows about 4000 of them. Build
		/// each style once and share it among cells.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateWorkbookCellStyle(object workbook)
		{
			return ((NPOI.HSSF.UserModel.HSSFWorkbook)workbook).CreateCellStyle();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCellStyleAlignment(object style, NPOI.SS.UserModel.HorizontalAlignment alignment)
		{
			((NPOI.SS.UserModel.ICellStyle)style).Alignment = alignment;
		}

		/// <summary>
		/// Only visible when the row is taller than the text it holds, for example after
		/// SetRowHeightInPoints.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCellStyleVerticalAlignment(object style, NPOI.SS.UserModel.VerticalAlignment alignment)
		{
			((NPOI.SS.UserModel.ICellStyle)style).VerticalAlignment = alignment;
		}

		/// <summary>
		/// The font should have been created on the same workbook as this style.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCellStyleFont(object style, object font)
		{
			((NPOI.SS.UserModel.ICellStyle)style).SetFont((NPOI.SS.UserModel.IFont)font);
		}

		/// <summary>
		/// Locking is enforced only after ProtectSheet. Without protection, cells stay editable
		/// regardless of this flag.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCellStyleLocked(object style, bool locked)
		{
			((NPOI.SS.UserModel.ICellStyle)style).IsLocked = locked;
		}

		/// <summary>
		/// Has no visible effect until a fill pattern is set. Under FillPattern.SolidForeground
		/// this color covers the cell.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCellStyleFillForegroundColor(object style, short color)
		{
			((NPOI.SS.UserModel.ICellStyle)style).FillForegroundColor = color;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCellStyleFillPattern(object style, NPOI.SS.UserModel.FillPattern pattern)
		{
			((NPOI.SS.UserModel.ICellStyle)style).FillPattern = pattern;
		}

		/// <summary>
		/// Shows only in patterned fills, in the gaps between the marks drawn in the foreground
		/// color.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCellStyleFillBackgroundColor(object style, short color)
		{
			((NPOI.SS.UserModel.ICellStyle)style).FillBackgroundColor = color;
		}

		/// <summary>
		/// Each sheet name must be unique in the workbook and no longer than 31 characters;
		/// otherwise an exception is thrown.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateWorkbookSheet(object workbook, object sheetName)
		{
			return ((NPOI.HSSF.UserModel.HSSFWorkbook)workbook).CreateSheet((string)sheetName);
		}

		/// <summary>
		/// Protecting the sheet is what makes locked cell styles take effect.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ProtectSheet(object sheet, object password)
		{
			((NPOI.SS.UserModel.ISheet)sheet).ProtectSheet((string)password);
		}

		/// <summary>
		/// Zero-based: row 0 is the sheet's first row.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateSheetRow(object sheet, int rowIndex)
		{
			return ((NPOI.SS.UserModel.ISheet)sheet).CreateRow(rowIndex);
		}

		/// <summary>
		/// For example, 15f gives a row about 15/72 inch high.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRowHeightInPoints(object row, float height)
		{
			((NPOI.SS.UserModel.IRow)row).HeightInPoints = height;
		}

		/// <summary>
		/// Zero-based column: 0 is A and 2 is C.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateRowCell(object row, int columnIndex)
		{
			return ((NPOI.SS.UserModel.IRow)row).CreateCell(columnIndex);
		}

		/// <summary>
		/// Writes text, so digits written here are not numeric in Excel. Numbers belong in
		/// SetCellNumericValue after ConvertToDouble.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCellStringValue(object cell, object value)
		{
			((NPOI.SS.UserModel.ICell)cell).SetCellValue((string)value);
		}

		/// <summary>
		/// Styles are shared objects; a later change to one restyles every cell that uses it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCellStyle(object cell, object style)
		{
			((NPOI.SS.UserModel.ICell)cell).CellStyle = (NPOI.SS.UserModel.ICellStyle)style;
		}

		/// <summary>
		/// Reads the entire file into memory; if the file does not exist, FileNotFoundException is
		/// thrown.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReadFileBytes(object path)
		{
			return System.IO.File.ReadAllBytes((string)path);
		}

		/// <summary>
		/// data must be a byte[]. The index returned is the pictureIndex that CreateDrawingPicture
		/// needs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int AddWorkbookPicture(object workbook, object data, NPOI.SS.UserModel.PictureType pictureType)
		{
			return ((NPOI.HSSF.UserModel.HSSFWorkbook)workbook).AddPicture((byte[])data, pictureType);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateDrawingPatriarch(object sheet)
		{
			return ((NPOI.SS.UserModel.ISheet)sheet).CreateDrawingPatriarch();
		}

		/// <summary>
		/// Combines the sheet's drawing, an anchor for the position, and the index from
		/// AddWorkbookPicture.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateDrawingPicture(object drawing, object anchor, int pictureIndex)
		{
			return ((NPOI.SS.UserModel.IDrawing)drawing).CreatePicture((NPOI.SS.UserModel.IClientAnchor)anchor, pictureIndex);
		}

		/// <summary>
		/// Gives an anchor for the picture's natural size and leaves the picture itself where it
		/// is.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPicturePreferredSize(object picture)
		{
			return ((NPOI.SS.UserModel.IPicture)picture).GetPreferredSize();
		}

		/// <summary>
		/// Changes the picture's anchor to fit the image's natural size, so GetAnchorRow2 should be
		/// read after this call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ResizePicture(object picture)
		{
			((NPOI.SS.UserModel.IPicture)picture).Resize();
		}

		/// <summary>
		/// Zero-based row of the anchor's bottom edge. A picture ending in row 9 returns 9, so the
		/// next free row is 10.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetAnchorRow2(object anchor)
		{
			return ((NPOI.SS.UserModel.IClientAnchor)anchor).Row2;
		}

		/// <summary>
		/// Uses the current culture: under comma-decimal cultures "2.5" is read with the dot as a
		/// group separator and gives 25. Null gives 0, and other non-numeric text throws
		/// FormatException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double ConvertToDouble(object value)
		{
			return System.Convert.ToDouble((string)value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCellNumericValue(object cell, double value)
		{
			((NPOI.SS.UserModel.ICell)cell).SetCellValue(value);
		}

		/// <summary>
		/// HSSFWorkbook is a POIDocument, so the whole workbook is written. The stream is left for
		/// CloseStream to close.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteDocument(object document, object stream)
		{
			((NPOI.POIDocument)document).Write((System.IO.Stream)stream);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseStream(object stream)
		{
			((System.IO.Stream)stream).Close();
		}

		/// <summary>
		/// new CellRangeAddress(1, 2, 0, 1) merges A2:B3, with arguments in the order first row,
		/// last row, first column, last column. The region's index in the sheet is returned.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int AddSheetMergedRegion(object sheet, object region)
		{
			return ((NPOI.SS.UserModel.ISheet)sheet).AddMergedRegion((NPOI.SS.Util.CellRangeAddress)region);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteTextLine(object writer, object line)
		{
			((System.IO.TextWriter)writer).WriteLine((string)line);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetListViewItemText(object item)
		{
			return ((System.Windows.Forms.ListViewItem)item).Text;
		}

		/// <summary>
		/// A handle whose Value is zero yields null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static System.Type GetTypeFromHandle(System.RuntimeTypeHandle handle)
		{
			return System.Type.GetTypeFromHandle(handle);
		}

		/// <summary>
		/// Must be paired with ResumeLayout on the same control, or its layout stays suspended.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SuspendControlLayout(object control)
		{
			((System.Windows.Forms.Control)control).SuspendLayout();
		}

		/// <summary>
		/// Pair with EndInit after the component's properties are set.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void BeginInitComponent(object component)
		{
			((System.ComponentModel.ISupportInitialize)component).BeginInit();
		}

		/// <summary>
		/// Same SuspendLayout call as SuspendControlLayout under another name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SuspendChildLayout(object control)
		{
			((System.Windows.Forms.Control)control).SuspendLayout();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static System.Drawing.Color GetWhiteColor()
		{
			return System.Drawing.Color.White;
		}

		/// <summary>
		/// Takes System.Drawing.Color, unlike SetRectangleBackgroundColor, which needs an
		/// iTextSharp color.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlBackColor(object control, System.Drawing.Color color)
		{
			((System.Windows.Forms.Control)control).BackColor = color;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetListViewColumns(object listView)
		{
			return ((System.Windows.Forms.ListView)listView).Columns;
		}

		/// <summary>
		/// headers must be a ColumnHeader[], appended in array order after any existing columns.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddColumnHeaders(object columns, object headers)
		{
			((System.Windows.Forms.ListView.ColumnHeaderCollection)columns).AddRange((System.Windows.Forms.ColumnHeader[])headers);
		}

		/// <summary>
		/// Applies every resource named objectName, a dot and a property name, for example
		/// "panel1.Location" for objectName "panel1", to the matching property of value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ApplyResources(object resources, object value, object objectName)
		{
			((System.ComponentModel.ComponentResourceManager)resources).ApplyResources(value, (string)objectName);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static System.Drawing.Color GetBlackColor()
		{
			return System.Drawing.Color.Black;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlForeColor(object control, System.Drawing.Color color)
		{
			((System.Windows.Forms.Control)control).ForeColor = color;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetListViewFullRowSelect(object listView, bool value)
		{
			((System.Windows.Forms.ListView)listView).FullRowSelect = value;
		}

		/// <summary>
		/// Grid lines appear only in View.Details.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetListViewGridLines(object listView, bool value)
		{
			((System.Windows.Forms.ListView)listView).GridLines = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetListViewHeaderStyle(object listView, System.Windows.Forms.ColumnHeaderStyle style)
		{
			((System.Windows.Forms.ListView)listView).HeaderStyle = style;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetListViewMultiSelect(object listView, bool value)
		{
			((System.Windows.Forms.ListView)listView).MultiSelect = value;
		}

		/// <summary>
		/// The name becomes the key for string lookups in the parent's Controls collection.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlName(object control, object name)
		{
			((System.Windows.Forms.Control)control).Name = (string)name;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetListViewUseCompatibleStateImageBehavior(object listView, bool value)
		{
			((System.Windows.Forms.ListView)listView).UseCompatibleStateImageBehavior = value;
		}

		/// <summary>
		/// View.Details is required for columns, grid lines and header style to show.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetListViewView(object listView, System.Windows.Forms.View view)
		{
			((System.Windows.Forms.ListView)listView).View = view;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static System.Drawing.Color GetTransparentColor()
		{
			return System.Drawing.Color.Transparent;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPanelCanvasColor(object panel, System.Drawing.Color color)
		{
			((DevComponents.DotNetBar.PanelEx)panel).CanvasColor = color;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPanelColorSchemeStyle(object panel, DevComponents.DotNetBar.eDotNetBarStyle style)
		{
			((DevComponents.DotNetBar.PanelEx)panel).ColorSchemeStyle = style;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControlControls(object control)
		{
			return ((System.Windows.Forms.Control)control).Controls;
		}

		/// <summary>
		/// The collection's owner becomes the control's parent, and a control with another parent
		/// is moved.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddControl(object controls, object control)
		{
			((System.Windows.Forms.Control.ControlCollection)controls).Add((System.Windows.Forms.Control)control);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPanelDisabledBackColor(object panel, System.Drawing.Color color)
		{
			((DevComponents.DotNetBar.PanelEx)panel).DisabledBackColor = color;
		}

		/// <summary>
		/// The ItemStyle comes back as object, ready for the ItemStyle helpers below.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPanelStyle(object panel)
		{
			return ((DevComponents.DotNetBar.PanelEx)panel).Style;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetItemStyleAlignment(object style, System.Drawing.StringAlignment alignment)
		{
			((DevComponents.DotNetBar.ItemStyle)style).Alignment = alignment;
		}

		/// <summary>
		/// Hands back a ColorEx as object, the type that the two ColorEx setters cast to.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetItemStyleBackColor1(object style)
		{
			return ((DevComponents.DotNetBar.ItemStyle)style).BackColor1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetColorExColor(object colorEx, System.Drawing.Color color)
		{
			((DevComponents.DotNetBar.ColorEx)colorEx).Color = color;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetItemStyleBorder(object style, DevComponents.DotNetBar.eBorderType border)
		{
			((DevComponents.DotNetBar.ItemStyle)style).Border = border;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetItemStyleBorderColor(object style)
		{
			return ((DevComponents.DotNetBar.ItemStyle)style).BorderColor;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetColorExColorSchemePart(object colorEx, DevComponents.DotNetBar.eColorSchemePart part)
		{
			((DevComponents.DotNetBar.ColorEx)colorEx).ColorSchemePart = part;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetItemStyleForeColor(object style)
		{
			return ((DevComponents.DotNetBar.ItemStyle)style).ForeColor;
		}

		/// <summary>
		/// Degrees; 90 draws the gradient vertically.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetItemStyleGradientAngle(object style, int angle)
		{
			((DevComponents.DotNetBar.ItemStyle)style).GradientAngle = angle;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTabControlCanReorderTabs(object tabControl, bool value)
		{
			((DevComponents.DotNetBar.TabControl)tabControl).CanReorderTabs = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTabControlSelectedTabFont(object tabControl, object font)
		{
			((DevComponents.DotNetBar.TabControl)tabControl).SelectedTabFont = (System.Drawing.Font)font;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTabControlStyle(object tabControl, DevComponents.DotNetBar.eTabStripStyle style)
		{
			((DevComponents.DotNetBar.TabControl)tabControl).Style = style;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTabControlTabLayoutType(object tabControl, DevComponents.DotNetBar.eTabLayoutType layoutType)
		{
			((DevComponents.DotNetBar.TabControl)tabControl).TabLayoutType = layoutType;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTabControlTabs(object tabControl)
		{
			return ((DevComponents.DotNetBar.TabControl)tabControl).Tabs;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int AddTab(object tabs, object tabItem)
		{
			// Returns the tab's index in the collection.
			return ((DevComponents.DotNetBar.TabsCollection)tabs).Add((DevComponents.DotNetBar.TabItem)tabItem);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetItemStyleBorderSide(object style, DevComponents.DotNetBar.eBorderSide side)
		{
			((DevComponents.DotNetBar.ItemStyle)style).BorderSide = side;
		}

		/// <summary>
		/// Ties a panel to its tab once AddTab has added that tab.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTabControlPanelTabItem(object panel, object tabItem)
		{
			((DevComponents.DotNetBar.TabControlPanel)panel).TabItem = (DevComponents.DotNetBar.TabItem)tabItem;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetGraphAddShapeType(object graph, int shapeType)
		{
			((Netron.GraphLib.UI.GraphControl)graph).AddShapeType = shapeType;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetGraphAllowAddConnection(object graph, bool value)
		{
			((Netron.GraphLib.UI.GraphControl)graph).AllowAddConnection = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetGraphAllowAddShape(object graph, bool value)
		{
			((Netron.GraphLib.UI.GraphControl)graph).AllowAddShape = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetGraphAllowDeleteShape(object graph, bool value)
		{
			((Netron.GraphLib.UI.GraphControl)graph).AllowDeleteShape = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlAllowDrop(object control, bool value)
		{
			((System.Windows.Forms.Control)control).AllowDrop = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetGraphAllowMoveShape(object graph, bool value)
		{
			((Netron.GraphLib.UI.GraphControl)graph).AllowMoveShape = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetGraphAutomataPulse(object graph, int pulse)
		{
			((Netron.GraphLib.UI.GraphControl)graph).AutomataPulse = pulse;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetGraphBackgroundColor(object graph, System.Drawing.Color color)
		{
			((Netron.GraphLib.UI.GraphControl)graph).BackgroundColor = color;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetGraphBackgroundImagePath(object graph, object path)
		{
			((Netron.GraphLib.UI.GraphControl)graph).BackgroundImagePath = (string)path;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetGraphBackgroundType(object graph, Netron.GraphLib.CanvasBackgroundType backgroundType)
		{
			((Netron.GraphLib.UI.GraphControl)graph).BackgroundType = backgroundType;
		}

		/// <summary>
		/// Must be an ArrayList; null passes the cast and is stored as null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetGraphConnectionsForMultiConn(object graph, object connections)
		{
			((Netron.GraphLib.UI.GraphControl)graph).ConnectionsForMultiConn = (System.Collections.ArrayList)connections;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetGraphDefaultConnectionEnd(object graph, Netron.GraphLib.ConnectionEnd connectionEnd)
		{
			((Netron.GraphLib.UI.GraphControl)graph).DefaultConnectionEnd = connectionEnd;
		}
	}
}
