/*
 * Gives ResultDetailCtrl a flat set of internal static helpers. Each one takes its arguments as
 * object, casts them to one concrete UI, graph or AHP model type, and performs a single property
 * read, property write or method call. The casts are the only type checks: a wrong runtime type
 * throws InvalidCastException, and a null reference passes the cast but fails on member access.
 * Getters hand back model objects and texts typed as object, so one helper's result can be passed
 * straight into another helper's parameter. The static constructor runs the runtime loader before
 * any helper can be reached, and every helper is marked NoInlining, so the JIT keeps each one as a
 * real call.
 */
namespace AhpCtrl
{
    using global::AhpCtrl.Document;
    using Common;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.Windows.Forms.Layout;

    public partial class ResultDetailCtrl : SlidePanel
    {
        /// <summary>
        /// The class declares an explicit static constructor, so the runtime runs it exactly once,
        /// at the first access to any static member or the first instance. RunRuntimeInitializer
        /// has therefore finished before any helper below executes. If it throws, the type fails
        /// with TypeInitializationException and every later use of the class throws as well.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static ResultDetailCtrl()
        {
            RunRuntimeInitializer();
        }

        /// <summary>
        /// Casts to the DotNetBar Bar, which is a control. DotNetBar items are not controls, so
        /// SetItemVisible is the counterpart for them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBarVisible(object bar, bool visible)
        {
            ((Bar) bar).Visible = visible;
        }

        /// <summary>
        /// Returns a constant. Because of NoInlining the JIT cannot fold it into the caller, so a
        /// condition built on it is still evaluated as a call at run time. IsFalse is its mirror.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsTrue()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsFalse()
        {
            return false;
        }

        /// <summary>
        /// Delegates to RuntimeSupport.Loader.Initialize with no arguments. It is reached through
        /// the static constructor, but being internal it can also be called directly, and nothing
        /// here guards against a repeat call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RunRuntimeInitializer()
        {
            RuntimeSupport.Loader.Initialize();
        }

        /// <summary>
        /// Color.FromArgb with three components sets alpha to 255, so (255, 0, 0) yields opaque
        /// red. Any component outside 0–255 throws ArgumentException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color ColorFromRgb(int red, int green, int blue)
        {
            return Color.FromArgb(red, green, blue);
        }
        
        /// <summary>
        /// ImageList.ImageSize accepts widths and heights from 1 to 256. A Size such as (300, 16)
        /// throws ArgumentException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetImageListSize(object imageList, Size size)
        {
            ((ImageList) imageList).ImageSize = size;
        }

        /// <summary>
        /// Returns the shared WinForms wait cursor boxed as object. SetControlCursor casts it back
        /// to Cursor, and GetDefaultCursor supplies the arrow cursor for the same call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWaitCursor()
        {
            return Cursors.WaitCursor;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlCursor(object control, object cursor)
        {
            ((Control) control).Cursor = (Cursor) cursor;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDefaultCursor()
        {
            return Cursors.Default;
        }

        /// <summary>
        /// Forwards to DotNetBar's MessageBoxEx.Show and returns the DialogResult of the button
        /// pressed, so a caller passing YesNo can branch on DialogResult.Yes. text and caption must
        /// be strings or null; any other type fails the cast before the box appears.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowMessageBox(object owner, object text, object caption, MessageBoxButtons buttons,
            MessageBoxIcon icon)
        {
            return MessageBoxEx.Show((IWin32Window) owner, (string) text, (string) caption, buttons, icon);
        }

        /// <summary>
        /// The target is a DotNetBar ComboBoxItem, not a WinForms ComboBox. GetComboSelectedIndex
        /// is the matching read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetComboSelectedIndex(object combo, int index)
        {
            ((ComboBoxItem) combo).SelectedIndex = index;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemVisible(object item, bool visible)
        {
            ((BaseItem) item).Visible = visible;
        }

        /// <summary>
        /// The string cast accepts null. SetControlText below does the same for WinForms controls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemText(object item, object text)
        {
            ((BaseItem) item).Text = (string) text;
        }

        /// <summary>
        /// Indexes the CalRelative.JudgeMatrixs collection and returns the entry as object. The
        /// readers below that cast to CalRelative.JudgeMatrix need an entry of that type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetJudgeMatrixAt(object matrixs, int index)
        {
            return ((global::AhpCtrl.CalRelative.JudgeMatrixs) matrixs)[index];
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ScaleType GetMatrixScaleType(object matrix)
        {
            return ((global::AhpCtrl.CalRelative.JudgeMatrix) matrix).MatrixScaleType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlText(object control, object text)
        {
            ((Control) control).Text = (string) text;
        }

        /// <summary>
        /// Returns Doc.Matrixs untyped. This file has two collection families,
        /// CalRelative.JudgeMatrixs and JudgementMatrixs, and which helpers can take the value
        /// depends on its runtime type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDocMatrixs(object doc)
        {
            return ((Doc) doc).Matrixs;
        }

        /// <summary>
        /// Works on JudgementMatrixs, a type separate from CalRelative.JudgeMatrixs, so passing one
        /// family's object to the other's helpers fails at the cast. This family's size comes from
        /// MatrixsCount (GetMatrixsCount), while the CalRelative one uses Count
        /// (GetJudgeMatrixsCount).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetJudgementMatrixAt(object matrixs, int index)
        {
            return ((JudgementMatrixs) matrixs)[index];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsAdjustMatrix(object matrix)
        {
            return ((JudgementMatrix) matrix).IsAdjustMatrix;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetMatrixsCount(object matrixs)
        {
            return ((JudgementMatrixs) matrixs).MatrixsCount;
        }

        /// <summary>
        /// Returns a static text from ResultDetail as object. Like the other text getters here,
        /// including the ExpertRelative ones, it hands back the string itself. That string can be
        /// combined with the Concat helpers or passed to SetItemText and SetControlText, whose
        /// casts expect a string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTotalGroupHeader()
        {
            return ResultDetail.TotalGroupHeader;
        }

        /// <summary>
        /// Uses string + on the two casts, so "ab" and "cd" give "abcd". A null operand counts as
        /// empty, so null + null returns an empty string rather than null. Concat3 and Concat4
        /// follow the same rule.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object Concat2(object first, object second)
        {
            return ((string) first + ((string) second));
        }

        /// <summary>
        /// The Pre and Post texts are read separately. They fit Concat3 as its first and third
        /// arguments around a varying middle part.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMiddleGroupHeaderPre()
        {
            return ResultDetail.MiddleGroupHeaderPre;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMiddleGroupHeaderPost()
        {
            return ResultDetail.MiddleGroupHeaderPost;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object Concat3(object first, object second, object third)
        {
            return ((string) first + ((string) second) + ((string) third));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMiddleLay(object doc)
        {
            return ((Doc) doc).MiddleLay;
        }

        /// <summary>
        /// ArrayList.Count. Paired with GetArrayListItem, valid indexes run from 0 to Count − 1, so
        /// a list of 4 accepts 0 to 3.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetArrayListCount(object list)
        {
            return ((ArrayList) list).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetJudgeMatrixsCount(object matrixs)
        {
            return ((global::AhpCtrl.CalRelative.JudgeMatrixs) matrixs).Count;
        }

        /// <summary>
        /// Returns Doc.Experts untyped. GetArrayListCount and GetArrayListItem accept it only if it
        /// is an ArrayList at run time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExperts(object doc)
        {
            return ((Doc) doc).Experts;
        }

        /// <summary>
        /// An index below 0, or at or beyond Count, throws ArgumentOutOfRangeException. The item
        /// comes back as object for helpers such as IsExpertEnabled that cast it to Expert.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetArrayListItem(object list, int index)
        {
            return ((ArrayList) list)[index];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsExpertEnabled(object expert)
        {
            return ((Expert) expert).Enable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetExpertNumber(object doc)
        {
            return ((Doc) doc).ExpertNumber;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExpertMatrixCalculate(object expert)
        {
            return ((Expert) expert).MatrixCalculate;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGroupDecisionText()
        {
            return ExpertRelative.GroupDecisionText;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetItemText(object item)
        {
            return ((BaseItem) item).Text;
        }

        /// <summary>
        /// The six Agg texts are separate ExpertRelative statics: prefix, result Geo and Ari,
        /// matrix Geo and Ari, and unknown. Nothing in these getters chooses among them; that
        /// choice rests with the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAggPrefixText()
        {
            return ExpertRelative.TextInDetailPageAggPrefix;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAggResultGeoText()
        {
            return ExpertRelative.TextInDetailPageAggResultGeo;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAggResultAriText()
        {
            return ExpertRelative.TextInDetailPageAggResultAri;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAggMatrixGeoText()
        {
            return ExpertRelative.TextInDetailPageAggMatrixGeo;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAggMatrixAriText()
        {
            return ExpertRelative.TextInDetailPageAggMatrixAri;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAggUnknownText()
        {
            return ExpertRelative.TextInDetailPageAggUnknown;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExpertID(object expert)
        {
            return ((Expert) expert).ID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlWidth(object control, int width)
        {
            ((Control) control).Width = width;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlVisible(object control, bool visible)
        {
            ((Control) control).Visible = visible;
        }

        /// <summary>
        /// Returns ItemPanel.Items untyped. GetCollectionCount casts its argument to CollectionBase
        /// and GetSubItemAt casts to SubItemsCollection, so the value must be of those types for
        /// either helper to accept it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetItemPanelItems(object panel)
        {
            return ((ItemPanel) panel).Items;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCollectionCount(object collection)
        {
            return ((CollectionBase) collection).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSubItemAt(object items, int index)
        {
            return ((SubItemsCollection) items)[index];
        }

        /// <summary>
        /// Writes ButtonItem.Checked, which IsButtonChecked reads back. CheckBoxItem is a different
        /// type and is read through IsCheckBoxChecked instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonChecked(object button, bool isChecked)
        {
            ((ButtonItem) button).Checked = isChecked;
        }

        /// <summary>
        /// Tag is whatever object was stored on the item, and null if nothing was stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetItemTag(object item)
        {
            return ((BaseItem) item).Tag;
        }

        /// <summary>
        /// Fully qualified because both System.Windows.Forms and DevComponents.DotNetBar are
        /// imported and each defines TabControl. An unqualified name would be ambiguous and would
        /// not compile.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSelectedTabIndex(object tabControl, int index)
        {
            ((DevComponents.DotNetBar.TabControl) tabControl).SelectedTabIndex = index;
        }

        /// <summary>
        /// Control.Hide sets Visible to false, so HideControl(c) has the same effect as
        /// SetControlVisible(c, false).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void HideControl(object control)
        {
            ((Control) control).Hide();
        }

        /// <summary>
        /// DisposeComponent takes a Component, while DisposeObject further down accepts any
        /// IDisposable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeComponent(object component)
        {
            ((Component) component).Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetComboSelectedIndex(object combo)
        {
            return ((ComboBoxItem) combo).SelectedIndex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemEnabled(object item, bool enabled)
        {
            ((BaseItem) item).Enabled = enabled;
        }

        /// <summary>
        /// Zoom is a float that SetGraphZoom writes back. A caller can read 1.0 and write 1.25 to
        /// enlarge the graph view.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float GetGraphZoom(object graph)
        {
            return ((Netron.GraphLib.UI.GraphControl) graph).Zoom;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGraphZoom(object graph, float zoom)
        {
            ((Netron.GraphLib.UI.GraphControl) graph).Zoom = zoom;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsButtonChecked(object button)
        {
            return ((ButtonItem) button).Checked;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGraphShowGrid(object graph, bool showGrid)
        {
            ((Netron.GraphLib.UI.GraphControl) graph).ShowGrid = showGrid;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsCheckBoxChecked(object checkBox)
        {
            return ((CheckBoxItem) checkBox).Checked;
        }

        /// <summary>
        /// Returns SelectedShapes untyped. GetCollectionEnumerator accepts it only if it derives
        /// from CollectionBase.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSelectedShapes(object graph)
        {
            return ((Netron.GraphLib.UI.GraphControl) graph).SelectedShapes;
        }

        /// <summary>
        /// Together with EnumeratorMoveNext and GetEnumeratorCurrent, this splits a foreach into
        /// separate calls. MoveNext must return true before Current is read, and Current is re-read
        /// after each later MoveNext until it returns false. For ArrayList and CollectionBase
        /// enumerators, changing the collection in between makes the next MoveNext throw
        /// InvalidOperationException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCollectionEnumerator(object collection)
        {
            return ((CollectionBase) collection).GetEnumerator();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEnumeratorCurrent(object enumerator)
        {
            return ((IEnumerator) enumerator).Current;
        }

        /// <summary>
        /// ShapeID is a long, the same type taken by GetTextByShapeID and GetMatrixByShapeID.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetShapeID(object shape)
        {
            return ((Netron.GraphLib.Shape) shape).ShapeID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool EnumeratorMoveNext(object enumerator)
        {
            return ((IEnumerator) enumerator).MoveNext();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object disposable)
        {
            ((IDisposable) disposable).Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetExpertWeight(object expert)
        {
            return ((Expert) expert).Weight;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLambdaMaxText()
        {
            return ResultDetail.LambdaMax;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetMatrixLambdaMax(object matrix)
        {
            return ((global::AhpCtrl.CalRelative.JudgeMatrix) matrix).LambdaMax;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object Concat4(object first, object second, object third, object fourth)
        {
            return ((string) first + ((string) second) + ((string) third) + ((string) fourth));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExpertIDText()
        {
            return ExpertRelative.ExpertIDText;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExpertWeightText()
        {
            return ExpertRelative.ExpertWeightText;
        }

        /// <summary>
        /// UpperShapeID is a long shape ID. GetTextByShapeID on the Doc can turn it into that
        /// shape's text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetUpperShapeID(object matrix)
        {
            return ((global::AhpCtrl.CalRelative.JudgeMatrix) matrix).UpperShapeID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTextByShapeID(object doc, long shapeID)
        {
            return ((Doc) doc).GetTextByShapeID(shapeID);
        }

        /// <summary>
        /// String.Trim drops leading and trailing white space, so "  A \t" gives "A". A null string
        /// throws NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object TrimString(object text)
        {
            return ((string) text).Trim();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetConsistenceText()
        {
            return ResultDetail.Consistence;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWeightnessToGoalPart1()
        {
            return ResultDetail.WeightnessToGoalPart1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWeightnessToGoalPart2()
        {
            return ResultDetail.WeightnessToGoalPart2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetWeightinessToGoal(object matrix)
        {
            return ((global::AhpCtrl.CalRelative.JudgeMatrix) matrix).WeightinessToGoal;
        }

        /// <summary>
        /// string.Concat over a string[] treats null elements as empty, so {"a", null, "b"} gives
        /// "ab". A null array throws ArgumentNullException, and an array of another element type
        /// fails the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatArray(object values)
        {
            return (string.Concat((string[]) values));
        }

        /// <summary>
        /// ArrayList.Add appends the value and returns its index, so on a list of 3 items it
        /// returns 3.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddToArrayList(object list, object value)
        {
            return ((ArrayList) list).Add(value);
        }

        /// <summary>
        /// Takes a position index into the matrix's lower shapes. GetLowerShapeCount reads the
        /// matching LowerShapeCount.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetLowerShapeIDByIndex(object matrix, int index)
        {
            return ((global::AhpCtrl.CalRelative.JudgeMatrix) matrix).GetLowerShapeIDByIndex(index);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetLowerShapeCount(object matrix)
        {
            return ((global::AhpCtrl.CalRelative.JudgeMatrix) matrix).LowerShapeCount;
        }

        /// <summary>
        /// ArrayList.Clear sets Count to 0 but keeps the existing capacity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearArrayList(object list)
        {
            ((ArrayList) list).Clear();
        }

        /// <summary>
        /// Reads a cell by row and column through JudgeMatrix's own method.
        /// GetNoAdjustedMatrixValueByIndex is the parallel call with the same arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetMatrixValueByIndex(object matrix, int row, int col)
        {
            return ((global::AhpCtrl.CalRelative.JudgeMatrix) matrix).GetMatrixValueByIndex(row, col);
        }

        /// <summary>
        /// Math.Abs turns -0.25 into 0.25, and NaN stays NaN.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double AbsoluteValue(double value)
        {
            return Math.Abs(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetWeightinessScaleByIndex(object matrix, int index)
        {
            return ((global::AhpCtrl.CalRelative.JudgeMatrix) matrix).GetWeightinessScaleByIndex(index);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAggregatedText()
        {
            return ExpertRelative.AggregatedText;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFirstLine1()
        {
            return ResultDetail.FirstLine1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFirstLine2()
        {
            return ResultDetail.FirstLine2;
        }

        /// <summary>
        /// Returns FinalResults untyped. The GetResultItem helpers cast individual entries to
        /// AssistantCtrl.ResultItem.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFinalResults(object matrixs)
        {
            return ((global::AhpCtrl.CalRelative.JudgeMatrixs) matrixs).FinalResults;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetResultItemShapeID(object item)
        {
            return ((AssistantCtrl.ResultItem) item).ShapeID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResultItemText(object item)
        {
            return ((AssistantCtrl.ResultItem) item).Text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetResultItemValue(object item)
        {
            return ((AssistantCtrl.ResultItem) item).Value;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPairText(object pair)
        {
            return ((TextValuePair) pair).Text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetPairValue(object pair)
        {
            return ((TextValuePair) pair).Value;
        }

        /// <summary>
        /// Generic List types are not covariant, so a List of any other element type fails this
        /// cast. The same holds for the List&lt;double&gt; and List&lt;Color&gt; counts below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetPairListCount(object list)
        {
            return ((global::System.Collections.Generic.List<TextValuePair>) list).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMiddleFirstLine1()
        {
            return ResultDetail.MiddleFirstLine1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMiddleFirstLine2()
        {
            return ResultDetail.MiddleFirstLine2;
        }

        /// <summary>
        /// Returns a plain ArrayList enumerator, driven with the same EnumeratorMoveNext and
        /// GetEnumeratorCurrent helpers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetArrayListEnumerator(object list)
        {
            return ((ArrayList) list).GetEnumerator();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEntityText(object entity)
        {
            return ((Netron.GraphLib.Entity) entity).Text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetJudgementMatrixs(object matrixs)
        {
            return ((global::AhpCtrl.CalRelative.JudgeMatrixs) matrixs).JudgementMatrixs;
        }

        /// <summary>
        /// Finds a matrix in the CalRelative collection by long shape ID. What comes back when no
        /// matrix matches is decided by JudgeMatrixs, not here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMatrixByShapeID(object matrixs, long shapeID)
        {
            return ((global::AhpCtrl.CalRelative.JudgeMatrixs) matrixs).GetMatrixByShapeID(shapeID);
        }
        
        /// <summary>
        /// Unlike most getters, this one and GetMatrixScaleType return their enum types directly
        /// instead of boxing them as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static global::AhpCtrl.CalRelative.MatrixAdjustAlgorithm GetAdjustAlgorithm(object matrix)
        {
            return ((global::AhpCtrl.CalRelative.JudgeMatrix) matrix).AdjustAlgorithm;
        }

        /// <summary>
        /// Reads string.Length, which throws NullReferenceException on a null string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetStringLength(object text)
        {
            return ((string) text).Length;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetConsistenceAdjustText()
        {
            return ResultDetail.ConsistenceAdjust;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetListViewItems(object listView)
        {
            return ((ListView) listView).Items;
        }

        /// <summary>
        /// Removes every item from a ListView's collection, the one GetListViewItems returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearListViewItems(object items)
        {
            ((ListView.ListViewItemCollection) items).Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetNoAdjustedMatrixValueByIndex(object matrix, int row, int col)
        {
            return ((global::AhpCtrl.CalRelative.JudgeMatrix) matrix).GetNoAdjustedMatrixValueByIndex(row, col);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetDoubleListCount(object list)
        {
            return ((global::System.Collections.Generic.List<double>) list).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetColorListCount(object list)
        {
            return ((global::System.Collections.Generic.List<Color>) list).Count;
        }

        /// <summary>
        /// ToolStrip.Items is a ToolStripItemCollection, which derives from
        /// ArrangedElementCollection. It can therefore go to GetArrangedElementsEnumerator, and
        /// each Current it yields is a ToolStripItem whose Tag GetToolStripItemTag reads.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetToolStripItems(object toolStrip)
        {
            return ((ToolStrip) toolStrip).Items;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetArrangedElementsEnumerator(object elements)
        {
            return ((ArrangedElementCollection) elements).GetEnumerator();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetToolStripItemTag(object item)
        {
            return ((ToolStripItem) item).Tag;
        }
    }
}
