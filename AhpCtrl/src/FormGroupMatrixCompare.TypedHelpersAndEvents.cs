/*
 * Wraps single property reads and writes on DotNetBar tab controls, ZedGraph graph controls and
 * WinForms forms and controls in static methods, and defines the event types this form raises for
 * magnetic-state changes and expert-grid row selection. Each wrapper takes its target as a
 * parameter, performs exactly one member access and returns, so no state is shared between them.
 * EndInit and the two ResumeLayout wrappers complete the standard WinForms setup sequence whose
 * BeginInit and SuspendLayout counterparts must already have been called on the same component.
 * The event-args classes only carry values fixed at construction.
 */
namespace AhpCtrl
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Runtime.CompilerServices;
  using System.Windows.Forms;
  using DevComponents.DotNetBar;
  using DevComponents.DotNetBar.Metro;
  using ZedGraph;

  public partial class FormGroupMatrixCompare : MetroForm
  {
    /// <summary>
    /// Returns the item's own SubItems property, so changes made through the result act on that
    /// item's children.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static SubItemsCollection GetSubItems(BaseItem item)
    {
      return item.SubItems;
    }

    /// <summary>
    /// When true, the user can drag tabs into a new order, which changes tab indices that
    /// SetSelectedTabIndex relies on.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetReorderTabsEnabled(SuperTabControl control, bool value)
    {
      control.ReorderTabsEnabled = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetSelectedTabFont(SuperTabControl control, Font value)
    {
      control.SelectedTabFont = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetSelectedTabIndex(SuperTabControl control, int value)
    {
      control.SelectedTabIndex = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetTabFont(SuperTabControl control, Font value)
    {
      control.TabFont = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetTabStyle(SuperTabControl control, eSuperTabStyle value)
    {
      control.TabStyle = value;
    }

    /// <summary>
    /// ZedGraph widens the scrollable range by this fraction of the data range; with data from 0 to
    /// 100 and a grace of 0.1, scrolling can reach 10 units past each end.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetScrollGrace(ZedGraphControl control, double value)
    {
      control.ScrollGrace = value;
    }

    /// <summary>
    /// The ScrollMin and ScrollMax setters bound the scrollbar range per axis; the Y2 pair applies
    /// to the secondary Y axis, independently of Y.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetScrollMaxX(ZedGraphControl control, double value)
    {
      control.ScrollMaxX = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetScrollMaxY(ZedGraphControl control, double value)
    {
      control.ScrollMaxY = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetScrollMaxY2(ZedGraphControl control, double value)
    {
      control.ScrollMaxY2 = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetScrollMinX(ZedGraphControl control, double value)
    {
      control.ScrollMinX = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetScrollMinY(ZedGraphControl control, double value)
    {
      control.ScrollMinY = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetScrollMinY2(ZedGraphControl control, double value)
    {
      control.ScrollMinY2 = value;
    }

    /// <summary>
    /// WinForms scales child controls by the ratio of the current dimensions to this value;
    /// designed at 6 by 13 and run where the font measures 8 by 16, widths grow by 8/6, about 1.33.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetAutoScaleDimensions(ContainerControl control, SizeF value)
    {
      control.AutoScaleDimensions = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetAutoScaleMode(ContainerControl control, AutoScaleMode value)
    {
      control.AutoScaleMode = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetClientSize(Form form, Size value)
    {
      form.ClientSize = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static Control.ControlCollection GetControls(Control control)
    {
      return control.Controls;
    }

    /// <summary>
    /// The parameter is this form's own type because DoubleBuffered is protected, and C# allows
    /// access to it here only through an instance of this class.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetDoubleBuffered(FormGroupMatrixCompare form, bool value)
    {
      form.DoubleBuffered = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetIcon(OfficeForm form, Icon value)
    {
      form.Icon = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetMargin(Form form, Padding value)
    {
      form.Margin = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetMinimizeBox(Form form, bool value)
    {
      form.MinimizeBox = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetName(Control control, string value)
    {
      control.Name = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetStartPosition(Form form, FormStartPosition value)
    {
      form.StartPosition = value;
    }

    /// <summary>
    /// Adds rather than replaces, so calling this twice with the same handler makes Load run it
    /// twice.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddLoadHandler(Form form, EventHandler handler)
    {
      form.Load += handler;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void EndInit(ISupportInitialize component)
    {
      component.EndInit();
    }

    /// <summary>
    /// Passing true lays out pending changes at once; false leaves them until the next layout pass.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void ResumeControlLayout(Control control, bool performLayout)
    {
      control.ResumeLayout(performLayout);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void ResumeFormLayout(Control control, bool performLayout)
    {
      control.ResumeLayout(performLayout);
    }

    /// <summary>
    /// Raised with a flag saying whether magnetic behaviour was switched on or off.
    /// </summary>
    public delegate void MagneticStateChanged(object sender, MagneticStateChangedEventArgs e);
    public delegate void ExpertGridRowSelectChanged(object sender, ExpertGridRowSelectChangedEventArgs e);

    /// <summary>
    /// The flag has a getter only, so handlers cannot alter what the sender reported.
    /// </summary>
    public class MagneticStateChangedEventArgs : EventArgs
    {
      private bool enableMagnetic;
      public bool EnableMagnetic
      {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
          return this.enableMagnetic;
        }
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public MagneticStateChangedEventArgs(bool enableMagnetic)
      {
        this.enableMagnetic = enableMagnetic;
      }
    }

    /// <summary>
    /// Both values are stored as given, with no check, so ExpertID can be null or empty if the
    /// sender passes one.
    /// </summary>
    public class ExpertGridRowSelectChangedEventArgs : EventArgs
    {
      private long upperID;
      private string expertID;
      public long UpperID
      {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
          return this.upperID;
        }
      }

      public string ExpertID
      {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
          return this.expertID;
        }
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public ExpertGridRowSelectChangedEventArgs(long upperID, string expertID)
      {
        this.upperID = upperID;
        this.expertID = expertID;
      }
    }
  }
}
