/*
 * Clips a WinForms control to a polygon whose two top corners are cut in three one-pixel steps,
 * while the bottom corners stay square. The single extension method is meant to be called from a
 * Paint handler. It builds the outline from the control's current Width and Height, wraps it in a
 * GraphicsPath and assigns a new Region, so each paint rebuilds the clip for the current size.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Tools.UserClass
{
    /// <summary>
    /// Holds no state; each call works only from the sender passed in.
    /// </summary>
    public static class RoundFormPainter
    {
        /// <summary>
        /// 绘绘圆角窗体 的扩展方法(System.Windows.Forms.Forms_Paint(object sender, PaintEventArgs e))
        /// </summary>
        /// <param name="sender">System.Windows.Forms.Forms_Paint(object sender, PaintEventArgs e)</param>
        /// <param name="e"> System.Windows.Forms.Forms_Paint(object sender, PaintEventArgs e)</param>
        public static void Paint(this object sender, PaintEventArgs e)
        {
            // Throws InvalidCastException unless the sender is a Control (Form, Panel, ...).
            Control frm = (Control)sender;
            // Points are listed clockwise, starting on the left edge at y=3. Repeated points add
            // no length to any edge, so the outline has only the two staircase corners plus the
            // two bottom corners.
            System.Collections.Generic.List<System.Drawing.Point> p = new System.Collections.Generic.List<System.Drawing.Point>();
            // Width and Height are read once, so the shape matches the control's size at this
            // paint.
            int w = frm.Width;
            int h = frm.Height;

            //上2行
            p.Add(new System.Drawing.Point(0, 3));
            p.Add(new System.Drawing.Point(0, 3));
            p.Add(new System.Drawing.Point(0, 2));
            p.Add(new System.Drawing.Point(1, 2));
            p.Add(new System.Drawing.Point(1, 1));
            p.Add(new System.Drawing.Point(2, 1));
            p.Add(new System.Drawing.Point(2, 0));
            p.Add(new System.Drawing.Point(3, 0));
            p.Add(new System.Drawing.Point(3, 0));

            // The top-right staircase mirrors the left one: for w=200 it runs (197,0), (198,0),
            // (198,1), (199,1), (199,2), (200,2), (200,3).
            p.Add(new System.Drawing.Point(w - 3, 0));
            p.Add(new System.Drawing.Point(w - 3, 0));
            p.Add(new System.Drawing.Point(w - 2, 0));
            p.Add(new System.Drawing.Point(w - 2, 1));
            p.Add(new System.Drawing.Point(w - 1, 1));
            p.Add(new System.Drawing.Point(w - 1, 2));
            p.Add(new System.Drawing.Point(w, 2));
            p.Add(new System.Drawing.Point(w, 3));
            p.Add(new System.Drawing.Point(w, 3));

            //右侧
            p.Add(new System.Drawing.Point(w, h));
            // The right edge drops straight to (w,h), leaving the bottom-right corner square.
            p.Add(new System.Drawing.Point(w, h));
            p.Add(new System.Drawing.Point(w, h));
            p.Add(new System.Drawing.Point(w, h));
            p.Add(new System.Drawing.Point(w, h));
            p.Add(new System.Drawing.Point(w, h));
            p.Add(new System.Drawing.Point(w, h));
            p.Add(new System.Drawing.Point(w, h));
            p.Add(new System.Drawing.Point(w, h));

            //左侧
            p.Add(new System.Drawing.Point(0, h));
            // The bottom edge runs back to (0,h). AddPolygon closes the figure by joining this
            // point to the first one, (0,3).
            p.Add(new System.Drawing.Point(0, h));
            p.Add(new System.Drawing.Point(0, h));
            p.Add(new System.Drawing.Point(0, h));
            p.Add(new System.Drawing.Point(0, h));
            p.Add(new System.Drawing.Point(0, h));
            p.Add(new System.Drawing.Point(0, h));
            p.Add(new System.Drawing.Point(0, h));
            p.Add(new System.Drawing.Point(0, h));


            System.Drawing.Point[] points = p.ToArray();

            System.Drawing.Drawing2D.GraphicsPath FormPath = new System.Drawing.Drawing2D.GraphicsPath();
            FormPath.AddPolygon(points);
            // Assigning Region replaces the previous one, so repeated paints don't stack clips;
            // parts of the control outside the path are not shown.
            frm.Region = new System.Drawing.Region(FormPath);
        }
    }
}
