// Stand-in for the data navigator of DevExpress.XtraEditors (DevExpress WinForms): the bar of record buttons below
// a grid, written on System.Windows.Forms. A click raises ButtonClick and, unless a handler sets Handled, runs the
// button's action on the NavigatableControl.
namespace DevExpress.XtraEditors
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public enum NavigatorButtonType
    {
        First,
        PrevPage,
        Prev,
        Next,
        NextPage,
        Last,
        Append,
        Remove,
        Edit,
        EndEdit,
        CancelEdit
    }

    public interface INavigatableControl
    {
        void DoAction(NavigatorButtonType type);
    }

    public class NavigatorButton
    {
        private readonly ToolTip toolTip;
        private bool visible = true;

        internal NavigatorButton(ControlNavigator navigator, ToolTip toolTip, NavigatorButtonType type, string text)
        {
            this.toolTip = toolTip;
            this.ButtonType = type;
            // Each button is a small flat Button labelled with plain text characters, unlike
            // DevExpress, which draws its navigator buttons with images.
            this.Control = new Button { Text = text, Size = new Size(28, 22), TabStop = false, FlatStyle = FlatStyle.Flat, Margin = new Padding(1) };
            this.Control.Click += delegate { navigator.OnButtonClick(this); };
            navigator.Controls.Add(this.Control);
        }

        public NavigatorButtonType ButtonType { get; private set; }

        public bool Visible
        {
            get { return this.visible; }
            set { this.visible = value; this.Control.Visible = value; }
        }

        public string Hint
        {
            get { return this.toolTip.GetToolTip(this.Control); }
            set { this.toolTip.SetToolTip(this.Control, value); }
        }

        internal Button Control { get; private set; }
    }

    public class ControlNavigatorButtons
    {
        internal ControlNavigatorButtons(ControlNavigator navigator, ToolTip toolTip)
        {
            this.First = new NavigatorButton(navigator, toolTip, NavigatorButtonType.First, "|<");
            this.PrevPage = new NavigatorButton(navigator, toolTip, NavigatorButtonType.PrevPage, "<<");
            this.Prev = new NavigatorButton(navigator, toolTip, NavigatorButtonType.Prev, "<");
            this.Next = new NavigatorButton(navigator, toolTip, NavigatorButtonType.Next, ">");
            this.NextPage = new NavigatorButton(navigator, toolTip, NavigatorButtonType.NextPage, ">>");
            this.Last = new NavigatorButton(navigator, toolTip, NavigatorButtonType.Last, ">|");
            this.Append = new NavigatorButton(navigator, toolTip, NavigatorButtonType.Append, "+");
            this.Remove = new NavigatorButton(navigator, toolTip, NavigatorButtonType.Remove, "-");
            this.Edit = new NavigatorButton(navigator, toolTip, NavigatorButtonType.Edit, "e");
            this.EndEdit = new NavigatorButton(navigator, toolTip, NavigatorButtonType.EndEdit, "ok");
            this.CancelEdit = new NavigatorButton(navigator, toolTip, NavigatorButtonType.CancelEdit, "x");
        }

        /// <summary>
        /// First is internal in this stub, so outside code cannot reach it, unlike DevExpress,
        /// where Buttons.First is public.
        /// </summary>
        internal NavigatorButton First { get; private set; }

        public NavigatorButton PrevPage { get; private set; }

        public NavigatorButton Prev { get; private set; }

        public NavigatorButton Next { get; private set; }

        public NavigatorButton NextPage { get; private set; }

        /// <summary>
        /// Last is internal in this stub, unlike DevExpress, where Buttons.Last is public.
        /// </summary>
        internal NavigatorButton Last { get; private set; }

        public NavigatorButton Append { get; private set; }

        public NavigatorButton Remove { get; private set; }

        public NavigatorButton Edit { get; private set; }

        public NavigatorButton EndEdit { get; private set; }

        public NavigatorButton CancelEdit { get; private set; }
    }

    public class ControlNavigator : FlowLayoutPanel
    {
        private readonly ControlNavigatorButtons buttons;
        private readonly Label text = new Label { AutoSize = true, Margin = new Padding(6, 5, 0, 0) };
        private string textStringFormat = "Record {0} of {1}";
        private int position;
        private int count;

        public ControlNavigator()
        {
            this.Height = 24;
            this.WrapContents = false;
            this.buttons = new ControlNavigatorButtons(this, new ToolTip());
            this.Controls.Add(this.text);
        }

        public event NavigatorButtonClickEventHandler ButtonClick;

        public INavigatableControl NavigatableControl { get; set; }

        public ControlNavigatorButtons Buttons { get { return this.buttons; } }

        /// <summary>The record text; {0} is the focused record's number, {1} the record count.</summary>
        public string TextStringFormat
        {
            get { return this.textStringFormat; }
            set { this.textStringFormat = value ?? ""; this.ShowPosition(this.position, this.count); }
        }

        internal void ShowPosition(int position, int count)
        {
            this.position = position;
            this.count = count;
            this.text.Text = string.Format(this.textStringFormat, position, count);
        }

        internal void OnButtonClick(NavigatorButton button)
        {
            NavigatorButtonClickEventArgs e = new NavigatorButtonClickEventArgs(button);
            if (this.ButtonClick != null)
            {
                this.ButtonClick(this, e);
            }
            if (!e.Handled && this.NavigatableControl != null)
            {
                this.NavigatableControl.DoAction(button.ButtonType);
            }
        }
    }

    public class NavigatorButtonClickEventArgs : EventArgs
    {
        public NavigatorButtonClickEventArgs(NavigatorButton button)
        {
            this.Button = button;
        }

        public NavigatorButton Button { get; private set; }

        public bool Handled { get; set; }
    }

    public delegate void NavigatorButtonClickEventHandler(object sender, NavigatorButtonClickEventArgs e);
}
