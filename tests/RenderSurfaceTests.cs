/*
 * Tests RenderSurface repainting through a subclass that counts every Display call and those with
 * forced_refresh set, clearing the flag after each. Probe derives from MarshalByRefObject so Run
 * can execute inside a second AppDomain and return its counts across the boundary.
 */
using System;
using System.Windows.Forms;
using Benchmarking.Charts;
using Xunit;

public class Probe : MarshalByRefObject
{
    public class Surface : RenderSurface
    {
        public int Paints, Timed;
        public bool Flag => forced_refresh;

        protected override void Display(PaintEventArgs e)
        {
            Paints++;
            if (forced_refresh) Timed++;
            forced_refresh = false;
        }
    }

    public int[] Run()
    {
        var s = new Surface();
        using (var f = new Form())
        {
            f.Controls.Add(s);
            f.Show();
            // Pumping messages for two seconds lets timer ticks and the paints they cause be
            // processed while the form is shown.
            Pump(2);
        }
        // Index 0 holds all paints and index 1 the flagged ones.
        return new[] { s.Paints, s.Timed };
    }

    public static void Pump(int seconds)
    {
        var end = DateTime.Now.AddSeconds(seconds);
        while (DateTime.Now < end)
            Application.DoEvents();
    }
}

public class RenderSurfaceTests
{
    [Fact]
    public void EveryPaintRunsDisplay()
    {
        var s = new Probe.Surface();
        using (var f = new Form())
        {
            f.Controls.Add(s);
            f.Show();
            int before = s.Paints;
            s.Refresh();
            Assert.Equal(before + 1, s.Paints);
        }
    }

    [Fact]
    public void RunTimeTimerFlagsPaints()
    {
        var counts = new Probe().Run();
        Assert.True(counts[1] > 0);
    }

    [Fact]
    public void DisposeStopsTimer()
    {
        var s = new Probe.Surface();
        s.Dispose();
        Probe.Pump(1);
        // After Dispose and a second of pumping, no tick is expected to have set the flag.
        Assert.False(s.Flag);
    }

    [Fact]
    public void DesignerTimerRepaintsUnflagged()
    {
        var domain = AppDomain.CreateDomain("designer", null, AppDomain.CurrentDomain.SetupInformation);
        var probe = (Probe)domain.CreateInstanceAndUnwrap(typeof(Probe).Assembly.FullName, typeof(Probe).FullName);
        var counts = probe.Run();
        Assert.True(counts[0] > 1);
        // Inside the domain named "designer", repaints still happen but none is expected to carry
        // the flag.
        Assert.Equal(0, counts[1]);
    }
}
