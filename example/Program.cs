/*
 * Shows a form hosting a RenderSurface subclass that draws how many repaints arrived with
 * forced_refresh set.
 */
using System.Drawing;
using System.Windows.Forms;
using Benchmarking.Charts;

class TickChart : RenderSurface
{
    int timed;

    protected override void Display(PaintEventArgs e)
    {
        if (forced_refresh) timed++;
        // Clearing the flag makes each flagged repaint count once; unflagged repaints leave the
        // total unchanged.
        forced_refresh = false;
        e.Graphics.DrawString("Timed repaints: " + timed, Font, Brushes.Black, 10, 10);
    }
}

static class Program
{
    static void Main()
    {
        var form = new Form { Text = "RenderSurface", ClientSize = new Size(508, 306) };
        form.Controls.Add(new TickChart());
        Application.Run(form);
    }
}
