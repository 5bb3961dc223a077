/*
 * Checks the Swap step's palette role, its Run method, its dialog and its IActivity properties.
 * Step builds each step with a canvas whose Rcb4 data pack names COM3 and fills in its command
 * lines, so the stub Synchronize can log what would be sent. Run is checked by capturing console
 * output, and the dialog by a timer that edits and closes the modal form.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Flowchart;
using Flowchart.Activity;
using KondoRobot.Rcb4;
using KondoRobot.Rcb4.Dialogs;
using Xunit;

public class SwapTests
{
    private static Swap.Swap Step(params string[] lines)
    {
        Swap.Swap step = new Swap.Swap { MyCanvas = new Canvas { DataPack = new Rcb4 { ComPort = "COM3" } } };
        step.ProgramCode.AddRange(lines);
        return step;
    }

    [Fact]
    public void PaletteEntryMakesNewSteps()
    {
        IActivity entry = new Swap.Swap();
        Assert.Equal("Advance Swap", entry.Group + " " + entry.BaseName);
        Assert.Contains("RCB-4", entry.Description);
        Assert.NotSame(entry, Assert.IsType<Swap.Swap>(entry.Clone()));
    }

    [Fact]
    public void RunSendsOnlyThreeLinesAndHandsOn()
    {
        StringWriter port = new StringWriter();
        Console.SetOut(port);
        Swap.Swap step = Step("9,0,2", "1, 255", "16");
        step.Next = Step();
        Assert.Same(step.Next, step.Run());
        Step("9,0,2", "16").Run();
        // Only the three-line step shows up here: "1, 255" is sent as 01-FF and "16" as 10, while
        // the two-line step adds no output.
        Assert.Equal("COM3 <- 09-00-02\nCOM3 <- 01-FF\nCOM3 <- 10\n", port.ToString());
    }

    [Theory]
    [InlineData("OK", "3,4 5,6 new")]
    [InlineData("Cancel", "1,2 old")]
    public void DialogCopiesBackOnlyOnOk(string button, string expected)
    {
        Swap.Swap step = Step("1,2");
        step.Hint = "old";
        string shown = null;
        Timer timer = new Timer();
        // ShowDialog blocks this thread, so the timer fires inside the dialog's message loop; it
        // records what OnLoad put into the boxes, then types new text and clicks the chosen
        // button.
        timer.Tick += delegate
        {
            timer.Stop();
            Form dialog = Application.OpenForms.OfType<SwapDialog>().Single();
            TextBox[] boxes = dialog.Controls.OfType<TextBox>().ToArray();
            shown = boxes[0].Text + boxes[1].Text;
            // With OK the blank middle line is dropped, because the dialog keeps only lines that
            // are not whitespace.
            boxes[0].Text = "3,4\n \n5,6";
            boxes[1].Text = "new";
            dialog.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
        };
        timer.Start();
        Assert.Equal(button, step.ShowDialog().ToString());
        Assert.Equal("1,2old", shown);
        Assert.Equal(expected, string.Join(" ", step.ProgramCode) + " " + step.Hint);
    }

    [Fact]
    public void ActivityPropertiesReachTheStep()
    {
        Swap.Swap step = Step();
        IActivity activity = step;
        Guid guid = Guid.NewGuid();
        activity.ImageIndex = 4;
        activity.GUID = guid;
        activity.Path = "a";
        activity.Location = new Point(1, 2);
        activity.Size = new Size(3, 4);
        activity.ProgramCode = Step("5").ProgramCode;
        activity.Hint = "h";
        Assert.Equal(new object[] { 4, guid, "a", new Point(1, 2), new Size(3, 4), "5", "h" }, new object[] { step.ImageIndex, step.GUID, step.Path, step.Location, step.Size, step.ProgramCode[0], step.Hint });
    }
}
