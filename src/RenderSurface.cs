/*
 * Double-buffered WinForms control that repaints itself every 700 ms from a timer and routes each
 * paint to the virtual Display, empty here, for subclasses to draw. Outside design mode, each tick
 * also sets forced_refresh before repainting.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

namespace Benchmarking.Charts
{
    public class RenderSurface : UserControl
    {
        protected bool forced_refresh = false;

        private IContainer components = new Container();

        /// <summary>
        /// Treats a missing entry assembly as running inside a designer; this hides the inherited
        /// DesignMode property.
        /// </summary>
        protected bool DesignMode => Assembly.GetEntryAssembly() == null;

        public RenderSurface()
        {
            InitializeComponent();
            if (DesignMode)
            {
                var t = new System.Windows.Forms.Timer(components);
                t.Tick += (s, e) => Refresh();
                t.Interval = 700;
                t.Enabled = true;
            }
            else
            {
                // Owned by components, so Dispose also releases the timer.
                var t = new System.Windows.Forms.Timer(components);
                t.Tick += (s, e) =>
                    {
                        // Set before Refresh so Display can recognise a timer-driven repaint.
                        forced_refresh = true;
                        Refresh();
                    };
                t.Interval = 700;
                t.Enabled = true;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Display(e);
        }

        protected virtual void Display(PaintEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "SimpleLineChart";
            this.Size = new Size(508, 306);
            this.ResumeLayout(false);
        }
    }
}
