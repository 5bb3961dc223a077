// Stand-ins for the editor's libraries and the RCB-4 board.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Extensions.Collections;

namespace Flowchart
{
    public class Canvas
    {
        public object DataPack { get; set; }
    }
}

namespace Flowchart.Activity
{
    public interface IActivity : ICloneable
    {
        string Description { get; }
        string Group { get; }
        string BaseName { get; }
        int ImageIndex { get; set; }
        Guid GUID { get; set; }
        string Path { get; set; }
        Point Location { get; set; }
        Size Size { get; set; }
        StringList ProgramCode { get; set; }
        string Hint { get; set; }
        DialogResult ShowDialog();
    }

    public class ActivityBase
    {
        public bool Checked { get; set; }
        public Canvas MyCanvas { get; set; }
        public ActivityBase Next { get; set; }
        public int ImageIndex { get; set; }
        public Guid GUID { get; set; }
        public string Path { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public StringList ProgramCode { get; set; } = new StringList();
        public string Hint { get; set; }

        public virtual ActivityBase Run()
        {
            return this.Next;
        }
    }
}

namespace Extensions.Collections
{
    public class StringList : List<string>
    {
        public string[] ToStringArray()
        {
            return this.ToArray();
        }
    }

    public class ByteList : List<byte>
    {
        public string CommaText
        {
            set
            {
                this.Clear();
                this.AddRange(value.Split(',').Select(byte.Parse));
            }
        }

        public byte[] Bytes
        {
            get { return this.ToArray(); }
        }
    }
}

namespace KondoRobot.Rcb4
{
    public class Rcb4
    {
        public string ComPort { get; set; }
    }

    public static class Command
    {
        /// <summary>
        /// This stub only writes the port name and the bytes as hyphen-separated hex to the console
        /// and leaves reply as passed, while the Kondo library sends the bytes to the RCB-4 over
        /// that serial port.
        /// </summary>
        public static void Synchronize(string comPort, byte[] data, ref byte[] reply)
        {
            Console.WriteLine(comPort + " <- " + BitConverter.ToString(data));
        }
    }
}

namespace KondoRobot.Rcb4.Dialogs
{
    public class SwapDialog : Form
    {
        private TextBox code = new TextBox { Multiline = true, Bounds = new Rectangle(10, 35, 260, 95) };
        private TextBox hint = new TextBox { Bounds = new Rectangle(10, 165, 260, 20) };

        public SwapDialog()
        {
            Button ok = new Button { Text = "OK", Location = new Point(110, 195), DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "Cancel", Location = new Point(195, 195), DialogResult = DialogResult.Cancel };
            ok.Click += delegate
            {
                this.ProgramCode.Clear();
                this.ProgramCode.AddRange(this.code.Lines.Where(line => line.Trim() != ""));
                this.Hint = this.hint.Text;
            };
            this.Text = "Swap";
            this.Controls.AddRange(new Control[] { new Label { Text = "Command lines", Location = new Point(10, 10) }, this.code, new Label { Text = "Hint", Location = new Point(10, 140) }, this.hint, ok, cancel });
        }

        public Rcb4 Rcb4Settings { get; set; }
        public StringList ProgramCode { get; } = new StringList();
        public string Hint { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            this.code.Lines = this.ProgramCode.ToStringArray();
            this.hint.Text = this.Hint;
            base.OnLoad(e);
        }
    }
}
