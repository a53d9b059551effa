/*
 * Static helpers that take untyped object arguments, cast each to a WinForms or DotNetBar type,
 * and set one property, attach one event handler, or finish initialization or layout on it. A
 * wrong argument type fails at the cast with InvalidCastException. The helpers share no state and
 * need no set call order.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using System.Drawing;
using DevComponents.Schedule.Model;

namespace AhpCtrl
{
    public partial class FormResultDetail : MetroForm
    {
        /// <summary>
        /// Both casts are unchecked, so the handler must be a CheckBoxChangeEventHandler delegate;
        /// any other delegate type throws here.
        /// </summary>
        internal static void AddCheckedChangedHandler(object item, object handler)
        {
            ((CheckBoxItem)item).CheckedChanged += (CheckBoxChangeEventHandler)handler;
        }

        internal static System.Drawing.Color GetBlueColor()
        {
            return System.Drawing.Color.Blue;
        }

        internal static void SetAutoScaleMode(object control, System.Windows.Forms.AutoScaleMode mode)
        {
            ((System.Windows.Forms.ContainerControl)control).AutoScaleMode = mode;
        }

        internal static object GetControls(object control)
        {
            return ((System.Windows.Forms.Control)control).Controls;
        }

        internal static void SetDoubleBuffered(object control, bool value)
        {
            // DoubleBuffered is a protected property on Control, so it can only be reached through
            // reflection with the NonPublic and Instance flags. Double buffering draws each frame
            // off-screen first, which reduces flicker when repainting.
            typeof(System.Windows.Forms.Control).GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(control, value, null);
        }

        internal static void SetMinimizeBox(object form, bool value)
        {
            ((System.Windows.Forms.Form)form).MinimizeBox = value;
        }

        internal static void SetName(object control, object name)
        {
            ((System.Windows.Forms.Control)control).Name = (string)name;
        }

        internal static void SetShowInTaskbar(object form, bool value)
        {
            ((System.Windows.Forms.Form)form).ShowInTaskbar = value;
        }

        internal static void AddLoadHandler(object form, object handler)
        {
            ((System.Windows.Forms.Form)form).Load += (EventHandler)handler;
        }

        /// <summary>
        /// This pairs with an earlier SuspendLayout call. Passing true applies any pending layout
        /// right away; passing false defers it.
        /// </summary>
        internal static void ResumeControlLayout(object control, bool performLayout)
        {
            ((System.Windows.Forms.Control)control).ResumeLayout(performLayout);
        }

        /// <summary>
        /// This pairs with BeginInit. The component applies deferred property changes only once
        /// EndInit runs.
        /// </summary>
        internal static void EndInit(object component)
        {
            ((System.ComponentModel.ISupportInitialize)component).EndInit();
        }

        internal static void ResumeTabControlLayout(object tabControl, bool performLayout)
        {
            ((DevComponents.DotNetBar.TabControl)tabControl).ResumeLayout(performLayout);
        }

        internal static void PerformControlLayout(object control)
        {
            ((System.Windows.Forms.Control)control).PerformLayout();
        }

        /// <summary>
        /// This does the same work as ResumeControlLayout, through the same cast to Control.
        /// </summary>
        internal static void ResumeFormLayout(object control, bool performLayout)
        {
            ((System.Windows.Forms.Control)control).ResumeLayout(performLayout);
        }
    }
}
