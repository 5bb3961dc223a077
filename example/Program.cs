// Example host: lists, places, edits and runs one Swap step as the editor does.
using System;
using System.Drawing;
using System.Windows.Forms;
using Flowchart;
using Flowchart.Activity;
using KondoRobot.Rcb4;

public static class Program
{
    [STAThread]
    public static void Main(string[] args)
    {
        IActivity entry = new Swap.Swap();
        Console.WriteLine(entry.Group + " / " + entry.BaseName + ": " + entry.Description);
        // The palette instance is left as it is; only this clone gets a canvas, a position and
        // edited code, as a placed step would.
        IActivity step = (IActivity)entry.Clone();
        ((ActivityBase)step).MyCanvas = new Canvas { DataPack = new Rcb4 { ComPort = args.Length > 0 ? args[0] : "COM1" } };
        step.Location = new Point(40, 40);
        // Any result other than OK ends the program before anything is printed or sent.
        if (step.ShowDialog() != DialogResult.OK)
        {
            return;
        }
        Console.WriteLine(step.Hint + "\n" + string.Join("\n", step.ProgramCode));
        // Run returns the step to go to next, so the empty loop keeps calling it until a step
        // returns null.
        for (ActivityBase next = (ActivityBase)step; next != null; next = next.Run())
        {
        }
    }
}
