/*
 * Implements a flowchart activity that sends stored commands to an RCB4 controller and lets the
 * user edit them in a dialog. Run passes each of the three stored comma-separated byte lines to
 * Command.Synchronize on the canvas's COM port, then waits 100 ms before moving on. ShowDialog
 * copies the code and hint into a SwapDialog and copies them back only when the user confirms. The
 * IActivity members forward to the matching members inherited from ActivityBase.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

using Extensions.Collections;
using Flowchart;
using Flowchart.Activity;
using KondoRobot.Rcb4;
using KondoRobot.Rcb4.Dialogs;

namespace Swap
{
    public class Swap : ActivityBase, IActivity
    {
        #region コンストラクタ

        public Swap()
            : base()
        {
        }

        #endregion

        #region プロパティ

        public string Description
        {
            get { return Properties.Resource.DescriptionText; }
        }

        public string Group
        {
            get { return "Advance"; }
        }

        public string BaseName
        {
            get { return "Swap"; }
        }

        #endregion

        #region IClonable の実装

        /// <summary>
        /// Returns a new, default Swap; the current ProgramCode and Hint are not carried over to
        /// the copy.
        /// </summary>
        public object Clone()
        {
            return new Swap();
        }

        #endregion

        #region 実行

        public override ActivityBase Run()
        {
            // Checked stays true while the commands are being sent and is cleared before handing
            // control back.
            Checked = true;

            // A 4-byte buffer is passed by reference to each of the three calls and reused between
            // them.
            byte[] data = new byte[4];
            // Anything other than exactly three lines (empty or partly filled) sends nothing, but
            // the flow still continues through base.Run.
            if (ProgramCode.Count == 3)
            {
                ByteList bytelist = new ByteList();
                foreach (string s in this.ProgramCode)
                {
                    // Each line is parsed into bytes through CommaText, so a stored value looks
                    // like a comma-separated byte list.
                    bytelist.CommaText = s;
                    Rcb4 Rcb4Setting = this.MyCanvas.DataPack as Rcb4;
                    KondoRobot.Rcb4.Command.Synchronize(Rcb4Setting.ComPort, bytelist.Bytes, ref data);
                }
                Thread.Sleep(100);
            }

            Checked = false;
            return base.Run();
        }

        #endregion

        #region ダイアログ表示

        public DialogResult ShowDialog()
        {
            SwapDialog f = new SwapDialog();
            f.Rcb4Settings = this.MyCanvas.DataPack as Rcb4;
            f.ProgramCode.Clear();
            f.ProgramCode.AddRange(this.ProgramCode.ToStringArray());
            f.Hint = this.Hint;
            DialogResult result = f.ShowDialog();

            // On any result other than OK, the activity's code and hint are left unchanged.
            if (result == DialogResult.OK)
            {
                this.ProgramCode.Clear();
                this.ProgramCode.AddRange(f.ProgramCode.ToStringArray());
                this.Hint = f.Hint;
            }
            // The dialog is disposed only after its values have been copied out.
            f.Dispose();
            return result;
        }

        #endregion

        #region IActivity の実装

        /// <summary>
        /// Each explicit interface member below reads and writes the same-named member inherited
        /// from ActivityBase.
        /// </summary>
        int Flowchart.Activity.IActivity.ImageIndex
        {
            get
            {
                return this.ImageIndex;
            }
            set
            {
                this.ImageIndex = value;
            }
        }

        Guid Flowchart.Activity.IActivity.GUID
        {
            get
            {
                return this.GUID;
            }
            set
            {
                this.GUID = value;
            }
        }

        string Flowchart.Activity.IActivity.Path
        {
            get
            {
                return this.Path;
            }
            set
            {
                this.Path = value;
            }
        }

        Point Flowchart.Activity.IActivity.Location
        {
            get
            {
                return this.Location;
            }
            set
            {
                this.Location = value;
            }
        }

        Size Flowchart.Activity.IActivity.Size
        {
            get
            {
                return this.Size;
            }
            set
            {
                this.Size = value;
            }
        }

        StringList Flowchart.Activity.IActivity.ProgramCode
        {
            get
            {
                return this.ProgramCode;
            }
            set
            {
                this.ProgramCode = value;
            }
        }

        string Flowchart.Activity.IActivity.Hint
        {
            get
            {
                return this.Hint;
            }
            set
            {
                this.Hint = value;
            }
        }

        #endregion
    }
}
