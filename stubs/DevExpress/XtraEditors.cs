// Stand-in for DevExpress.XtraEditors (DevExpress WinForms): forms, message box, buttons, labels, panels and the
// editors, written on System.Windows.Forms. An editor keeps its value in EditValue and its settings in Properties
// (a repository item); text editors host a TextBox, popup editors open a drop-down under it.
namespace DevExpress.XtraEditors
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;

    public enum ImageLocation
    {
        Default,
        TopCenter,
        MiddleCenter
    }

    public enum PopupFilterMode
    {
        Default,
        StartsWith
    }

    public class XtraForm : Form
    {
    }

    /// <summary>
    /// Each overload passes its arguments straight to the standard MessageBox.Show, so the plain
    /// system dialog appears. DevExpress's XtraMessageBox shows its own skinned message form
    /// instead.
    /// </summary>
    public static class XtraMessageBox
    {
        public static DialogResult Show(string text, string caption)
        {
            return MessageBox.Show(text, caption);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(text, caption, buttons, icon, defaultButton);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }
    }

    public class LabelControl : Label
    {
        private readonly AppearanceObject appearance = new AppearanceObject();

        public LabelControl()
        {
            this.AutoSize = true;
            this.appearance.Changed += delegate { this.appearance.ApplyTo(this); };
        }

        public AppearanceObject Appearance { get { return this.appearance; } }
    }

    public class SimpleButton : Button
    {
        private readonly AppearanceObject appearance = new AppearanceObject();
        private BorderStyles buttonStyle;
        private ImageLocation imageLocation;
        private ToolTip toolTip;

        public SimpleButton()
        {
            this.appearance.Changed += delegate
            {
                this.appearance.ApplyTo(this);
                if (!this.appearance.BorderColor.IsEmpty)
                {
                    this.FlatAppearance.BorderColor = this.appearance.BorderColor;
                }
            };
        }

        public AppearanceObject Appearance { get { return this.appearance; } }

        public BorderStyles ButtonStyle
        {
            get { return this.buttonStyle; }
            set
            {
                this.buttonStyle = value;
                this.FlatStyle = value == BorderStyles.Default || value == BorderStyles.Style3D ? FlatStyle.Standard : FlatStyle.Flat;
                this.FlatAppearance.BorderSize = value == BorderStyles.NoBorder ? 0 : 1;
            }
        }

        public bool AllowFocus
        {
            get { return this.GetStyle(ControlStyles.Selectable); }
            set { this.SetStyle(ControlStyles.Selectable, value); }
        }

        public string ToolTip
        {
            get { return this.toolTip == null ? "" : this.toolTip.GetToolTip(this); }
            set
            {
                if (this.toolTip == null)
                {
                    this.toolTip = new ToolTip();
                }
                this.toolTip.SetToolTip(this, value);
            }
        }

        public ImageLocation ImageLocation
        {
            get { return this.imageLocation; }
            set
            {
                this.imageLocation = value;
                this.ImageAlign = value == ImageLocation.TopCenter ? ContentAlignment.TopCenter : ContentAlignment.MiddleCenter;
                this.TextImageRelation = value == ImageLocation.TopCenter ? TextImageRelation.ImageAboveText : TextImageRelation.Overlay;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.toolTip != null)
            {
                this.toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>A button that opens its DropDownControl (a PopupMenu) under itself.</summary>
    public class DropDownButton : SimpleButton
    {
        public PopupMenu DropDownControl { get; set; }

        public void ShowDropDown()
        {
            if (this.DropDownControl != null)
            {
                this.DropDownControl.ShowAt(this, new Point(0, this.Height));
            }
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        private BorderStyles borderStyle;

        public PanelControl()
        {
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }

        public new BorderStyles BorderStyle
        {
            get { return this.borderStyle; }
            set
            {
                this.borderStyle = value;
                base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>The content of a PopupContainerEdit's drop-down; hidden until it drops down.</summary>
    public class PopupContainerControl : PanelControl
    {
        public PopupContainerControl()
        {
            this.Visible = false;
        }
    }

    public class XtraScrollableControl : Panel
    {
        public XtraScrollableControl()
        {
            this.AutoScroll = true;
        }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        private readonly AppearanceObject appearanceCaption = new AppearanceObject();

        public AppearanceObject AppearanceCaption { get { return this.appearanceCaption; } }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            if (this.appearanceCaption.Options.UseFont && this.appearanceCaption.Font != null)
            {
                // Here the caption font becomes the Font of the whole group box, so child controls
                // that inherit the font change too. This happens only once, when EndInit runs. In
                // DevExpress, AppearanceCaption affects only the caption.
                this.Font = this.appearanceCaption.Font;
            }
        }
    }

    public class ListBoxControl : ListBox, ISupportInitialize
    {
        public object GetItemValue(int index)
        {
            return index < 0 || index >= this.Items.Count ? null : this.FilterItemOnProperty(this.Items[index], this.ValueMember);
        }

        public string GetItemText(int index)
        {
            return index < 0 || index >= this.Items.Count ? "" : this.GetItemText(this.Items[index]);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>The base of the editors: EditValue, EditValueChanged and Properties (the repository item).</summary>
    public class BaseEdit : Control
    {
        private object editValue;
        private bool showing;

        internal BaseEdit(RepositoryItem item)
        {
            base.TabStop = false;
            this.Item = item;
            item.Changed += delegate { this.ApplyProperties(); this.Display(); };
        }

        public event EventHandler EditValueChanged;

        public virtual object EditValue
        {
            get { return this.editValue; }
            set
            {
                value = this.Normalize(value);
                bool changed = !object.Equals(this.editValue, value);
                this.editValue = value;
                this.Display();
                if (changed)
                {
                    this.OnEditValueChanged();
                }
            }
        }

        /// <summary>Accepted for the sake of the designer code; the editor makes no menus of its own.</summary>
        public BarManager MenuManager { get; set; }

        internal RepositoryItem Item { get; private set; }

        /// <summary>Takes a value that the user entered in the hosted control.</summary>
        internal void SetUserValue(object value)
        {
            if (!this.showing && !object.Equals(this.editValue, value))
            {
                this.editValue = value;
                this.OnEditValueChanged();
            }
        }

        internal virtual object Normalize(object value)
        {
            return value;
        }

        /// <summary>Puts EditValue into the hosted control.</summary>
        internal virtual void ShowValue()
        {
        }

        internal virtual void ApplyProperties()
        {
        }

        internal void Display()
        {
            this.showing = true;
            try
            {
                this.ShowValue();
            }
            finally
            {
                this.showing = false;
            }
        }

        /// <summary>Raises this control's key and mouse events for those of the hosted control.</summary>
        internal void Forward(Control inner)
        {
            inner.KeyDown += delegate(object sender, KeyEventArgs e) { this.OnKeyDown(e); };
            inner.KeyUp += delegate(object sender, KeyEventArgs e) { this.OnKeyUp(e); };
            inner.KeyPress += delegate(object sender, KeyPressEventArgs e) { this.OnKeyPress(e); };
            inner.Click += delegate { this.OnClick(EventArgs.Empty); };
            inner.DoubleClick += delegate { this.OnDoubleClick(EventArgs.Empty); };
            inner.MouseDown += delegate(object sender, MouseEventArgs e) { this.OnMouseDown(e); };
        }

        protected virtual void OnEditValueChanged()
        {
            if (this.EditValueChanged != null)
            {
                this.EditValueChanged(this, EventArgs.Empty);
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            this.ApplyProperties();
            this.Display();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (this.Controls.Count > 0)
            {
                this.Controls[0].Focus();
            }
        }
    }

    /// <summary>A text box; the text is Item.GetDisplayText(EditValue), and typing sets EditValue = ParseText(text).</summary>
    public class TextEdit : BaseEdit
    {
        internal readonly TextBox Box = new TextBox();

        public TextEdit() : this(new RepositoryItemTextEdit())
        {
        }

        internal TextEdit(RepositoryItem item) : base(item)
        {
            this.Box.Dock = DockStyle.Fill;
            this.Controls.Add(this.Box);
            this.Box.KeyDown += delegate(object sender, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Enter)
                {
                    this.CommitText();
                }
            };
            this.Forward(this.Box);
            this.Box.TextChanged += delegate
            {
                this.SetUserValue(this.ParseText(this.Box.Text));
                this.OnTextChanged(EventArgs.Empty);
            };
            this.Box.Leave += delegate { this.CommitText(); };
        }

        public RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)this.Item; } }

        public override string Text
        {
            get { return this.Box.Text; }
            set { this.Box.Text = value; }
        }

        public int SelectionStart
        {
            get { return this.Box.SelectionStart; }
            set { this.Box.SelectionStart = value; }
        }

        public int SelectionLength
        {
            get { return this.Box.SelectionLength; }
            set { this.Box.SelectionLength = value; }
        }

        public void SelectAll()
        {
            this.Box.SelectAll();
        }

        /// <summary>The hosted text box.</summary>
        public TextBox MaskBox { get { return this.Box; } }

        internal virtual object ParseText(string text)
        {
            return text;
        }

        /// <summary>Runs on Enter and when the text is left: takes what was typed and shows the value formatted.</summary>
        internal virtual void CommitText()
        {
            this.Display();
        }

        internal override void ShowValue()
        {
            string text = this.Item.GetDisplayText(this.EditValue);
            if (this.Box.Text != text)
            {
                this.Box.Text = text;
            }
        }

        internal override void ApplyProperties()
        {
            RepositoryItemTextEdit properties = this.Properties;
            this.Box.ReadOnly = properties.ReadOnly;
            this.Box.PasswordChar = properties.PasswordChar;
            this.Box.BorderStyle = properties.BorderStyle == BorderStyles.NoBorder ? BorderStyle.None
                : properties.BorderStyle == BorderStyles.Default || properties.BorderStyle == BorderStyles.Style3D ? BorderStyle.Fixed3D : BorderStyle.FixedSingle;
            properties.Appearance.ApplyTo(this.Box);
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() : this(new RepositoryItemMemoEdit())
        {
        }

        internal MemoEdit(RepositoryItemMemoEdit item) : base(item)
        {
            this.Box.Multiline = true;
            this.Box.AcceptsReturn = true;
            this.Box.WordWrap = true;
        }

        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)this.Item; } }

        internal override void ApplyProperties()
        {
            base.ApplyProperties();
            this.Box.ScrollBars = this.Properties.ScrollBars;
        }
    }

    /// <summary>A text box with the buttons of Properties.Buttons beside it; a click raises ButtonClick.</summary>
    public class ButtonEdit : TextEdit
    {
        private readonly List<Control> buttonControls = new List<Control>();

        public ButtonEdit() : this(new RepositoryItemButtonEdit())
        {
        }

        internal ButtonEdit(RepositoryItemButtonEdit item) : base(item)
        {
        }

        public event ButtonPressedEventHandler ButtonClick
        {
            add { this.Properties.ButtonClick += value; }
            remove { this.Properties.ButtonClick -= value; }
        }

        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)this.Item; } }

        internal override void ApplyProperties()
        {
            base.ApplyProperties();
            foreach (Control control in this.buttonControls)
            {
                this.Controls.Remove(control);
                control.Dispose();
            }
            this.buttonControls.Clear();
            foreach (EditorButton button in this.Properties.Buttons)
            {
                if (button.Visible)
                {
                    Control control = this.CreateButton(button);
                    control.Dock = button.IsLeft ? DockStyle.Left : DockStyle.Right;
                    control.Enabled = button.Enabled;
                    this.buttonControls.Add(control);
                    this.Controls.Add(control);
                }
            }
        }

        internal virtual Control CreateButton(EditorButton button)
        {
            Button control = new Button();
            control.TabStop = false;
            control.Width = button.Width > 0 ? button.Width : 20;
            control.Image = button.Image;
            control.Text = button.Caption != "" || button.Kind == ButtonPredefines.Glyph ? button.Caption
                : button.Kind == ButtonPredefines.Combo ? "v" : button.Kind == ButtonPredefines.Ellipsis ? "..."
                : button.Kind == ButtonPredefines.Plus ? "+" : "-";
            control.Click += delegate { this.OnButtonPressed(button); };
            return control;
        }

        internal virtual void OnButtonPressed(EditorButton button)
        {
            this.Properties.OnButtonClick(this, button);
        }
    }

    public class HyperLinkEdit : ButtonEdit
    {
        public HyperLinkEdit() : this(new RepositoryItemHyperLinkEdit())
        {
        }

        internal HyperLinkEdit(RepositoryItemHyperLinkEdit item) : base(item)
        {
            this.Box.Cursor = Cursors.Hand;
            this.Box.Click += delegate
            {
                if (this.OpenLink != null)
                {
                    // The handler gets fresh, empty arguments, and nothing is opened afterwards.
                    // DevExpress passes the edit value in the arguments and opens the link itself
                    // unless a handler marks the event handled.
                    this.OpenLink(this, new OpenLinkEventArgs());
                }
            };
        }

        public event OpenLinkEventHandler OpenLink;

        public new RepositoryItemHyperLinkEdit Properties { get { return (RepositoryItemHyperLinkEdit)this.Item; } }

        internal override void ApplyProperties()
        {
            base.ApplyProperties();
            this.Box.ForeColor = Color.Blue;
            this.Box.Font = new Font(this.Box.Font, FontStyle.Underline);
        }
    }

    /// <summary>A number box: EditValue is a decimal (or null when empty), shown in the format Properties.Mask.EditMask.</summary>
    public class SpinEdit : ButtonEdit
    {
        public SpinEdit() : this(new RepositoryItemSpinEdit())
        {
        }

        internal SpinEdit(RepositoryItemSpinEdit item) : base(item)
        {
            this.EditValue = 0m;
        }

        public new RepositoryItemSpinEdit Properties { get { return (RepositoryItemSpinEdit)this.Item; } }

        public decimal Value
        {
            get
            {
                object value = this.EditValue;
                return value == null || value == DBNull.Value ? 0m : (decimal)value;
            }
            set { this.EditValue = value; }
        }

        internal override object Normalize(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return value;
            }
            decimal number;
            if (value is string)
            {
                if (!decimal.TryParse((string)value, NumberStyles.Any, CultureInfo.CurrentCulture, out number))
                {
                    return null;
                }
            }
            else
            {
                number = Convert.ToDecimal(value);
            }
            if (!this.Properties.IsFloatValue)
            {
                number = Math.Round(number);
            }
            // Only MaxValue is enforced here, and only when it is not 0. DevExpress also keeps the
            // value at or above MinValue, and leaves it unlimited only when both bounds are 0.
            return this.Properties.MaxValue != 0 && number > this.Properties.MaxValue ? this.Properties.MaxValue : number;
        }

        internal override object ParseText(string text)
        {
            decimal number;
            if (text.Trim() == "")
            {
                return null;
            }
            return decimal.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out number) ? this.Normalize(number) : this.EditValue;
        }

        /// <summary>The default (Combo) button of a spin editor is an up/down pair.</summary>
        internal override Control CreateButton(EditorButton button)
        {
            if (button.Kind != ButtonPredefines.Combo)
            {
                return base.CreateButton(button);
            }
            Panel pair = new Panel();
            pair.Width = 17;
            Button up = new Button();
            Button down = new Button();
            foreach (Button arrow in new[] { down, up })
            {
                arrow.TabStop = false;
                arrow.Dock = arrow == up ? DockStyle.Top : DockStyle.Fill;
                arrow.Text = arrow == up ? "+" : "-";
                arrow.Click += delegate(object sender, EventArgs e)
                {
                    if (!this.Properties.ReadOnly)
                    {
                        // The arrows always step by exactly 1 here. DevExpress steps by
                        // Properties.Increment, whose default is 1.
                        this.Value += sender == up ? 1 : -1;
                    }
                };
                pair.Controls.Add(arrow);
            }
            pair.Resize += delegate { up.Height = pair.Height / 2; };
            return pair;
        }
    }

    /// <summary>A ButtonEdit whose Combo button (or F4, Alt+Down) opens a drop-down under it.</summary>
    public class PopupBaseEdit : ButtonEdit
    {
        private ToolStripDropDown dropDown;
        private Control content;
        private Control contentHome;

        internal PopupBaseEdit(RepositoryItemPopupBase item) : base(item)
        {
            this.Box.KeyDown += delegate(object sender, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.F4 || (e.Alt && e.KeyCode == Keys.Down))
                {
                    this.ShowPopup();
                    e.Handled = true;
                }
            };
        }

        public new RepositoryItemPopupBase Properties { get { return (RepositoryItemPopupBase)this.Item; } }

        internal override void OnButtonPressed(EditorButton button)
        {
            if (button.Kind == ButtonPredefines.Combo)
            {
                this.ShowPopup();
            }
            else
            {
                base.OnButtonPressed(button);
            }
        }

        /// <summary>The control to drop down, sized as it would like to be; null for none.</summary>
        internal virtual Control GetPopupContent()
        {
            return null;
        }

        internal void ShowPopup()
        {
            if (this.Properties.ReadOnly || !this.Properties.OnQueryPopUp(this))
            {
                return;
            }
            Control shown = this.GetPopupContent();
            if (shown == null)
            {
                return;
            }
            if (this.dropDown == null)
            {
                this.dropDown = new ToolStripDropDown();
                this.dropDown.Padding = Padding.Empty;
                this.dropDown.Closed += delegate { this.ReturnContent(); };
            }
            this.ReturnContent();
            this.content = shown;
            this.contentHome = shown.Parent;
            ToolStripControlHost host = new ToolStripControlHost(shown);
            host.AutoSize = false;
            host.Margin = Padding.Empty;
            host.Padding = Padding.Empty;
            Size size = this.Properties.PopupFormSize;
            host.Size = new Size(size.Width > 0 ? size.Width : Math.Max(this.Width, shown.Width), size.Height > 0 ? size.Height : shown.Height);
            this.dropDown.Items.Add(host);
            shown.Visible = true;
            this.dropDown.Show(this, new Point(0, this.Height));
            shown.Focus();
        }

        internal void ClosePopup()
        {
            if (this.dropDown != null)
            {
                this.dropDown.Close();
            }
            this.Box.Focus();
        }

        /// <summary>Takes the dropped-down control out of the drop-down; one that belongs to the form (a
        /// PopupContainerControl) goes back there, hidden, so that disposing this editor leaves it alone.</summary>
        private void ReturnContent()
        {
            this.dropDown.Items.Clear();
            if (this.content != null)
            {
                if (this.contentHome != null)
                {
                    this.content.Visible = false;
                    this.contentHome.Controls.Add(this.content);
                }
                else if (this.content.Parent != null)
                {
                    this.content.Parent.Controls.Remove(this.content);
                }
                this.content = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.dropDown != null)
            {
                this.ReturnContent();
                this.dropDown.Dispose();
                this.dropDown = null;
            }
            base.Dispose(disposing);
        }
    }

    public class PopupContainerEdit : PopupBaseEdit
    {
        internal PopupContainerEdit(RepositoryItemPopupContainerEdit item) : base(item)
        {
        }

        public new RepositoryItemPopupContainerEdit Properties { get { return (RepositoryItemPopupContainerEdit)this.Item; } }

        internal override Control GetPopupContent()
        {
            return this.Properties.PopupControl;
        }
    }

    public class DateEdit : PopupBaseEdit
    {
        private MonthCalendar calendar;

        public DateEdit() : this(new RepositoryItemDateEdit())
        {
        }

        internal DateEdit(RepositoryItemDateEdit item) : base(item)
        {
        }

        public new RepositoryItemDateEdit Properties { get { return (RepositoryItemDateEdit)this.Item; } }

        /// <summary>The date in EditValue, or DateTime.MinValue when there is none.</summary>
        public DateTime DateTime
        {
            get { return this.EditValue is DateTime ? (DateTime)this.EditValue : DateTime.MinValue; }
        }

        internal override object Normalize(object value)
        {
            DateTime date;
            if (value is string)
            {
                return DateTime.TryParse((string)value, out date) ? (object)date : null;
            }
            return value;
        }

        /// <summary>Typing changes nothing until the text is left, then it is read as a date.</summary>
        internal override object ParseText(string text)
        {
            return this.EditValue;
        }

        internal override void CommitText()
        {
            string text = this.Box.Text.Trim();
            DateTime date;
            string mask = this.Properties.Mask.EditMask;
            if (text == "")
            {
                if (this.Properties.AllowNullInput != DefaultBoolean.False)
                {
                    this.EditValue = null;
                }
            }
            else if ((!string.IsNullOrEmpty(mask) && DateTime.TryParseExact(text, mask, CultureInfo.CurrentCulture, DateTimeStyles.None, out date))
                || DateTime.TryParse(text, out date))
            {
                this.EditValue = date;
            }
            base.CommitText();
        }

        internal override Control GetPopupContent()
        {
            if (this.calendar == null)
            {
                this.calendar = new MonthCalendar();
                this.calendar.MaxSelectionCount = 1;
                this.calendar.DateSelected += delegate(object sender, DateRangeEventArgs e)
                {
                    this.EditValue = e.Start.Date;
                    this.ClosePopup();
                };
            }
            if (this.EditValue is DateTime)
            {
                this.calendar.SetDate((DateTime)this.EditValue);
            }
            return this.calendar;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.calendar != null)
            {
                this.calendar.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>A list of Properties.Items to pick from; SelectedItem is the item, EditValue what ParseEditValue makes of it.</summary>
    public class ComboBoxEdit : PopupBaseEdit
    {
        private ListBox list;
        private int selectedIndex = -1;

        public ComboBoxEdit() : this(new RepositoryItemComboBox())
        {
        }

        internal ComboBoxEdit(RepositoryItemComboBox item) : base(item)
        {
        }

        public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)this.Item; } }

        public int SelectedIndex
        {
            get { return this.selectedIndex < this.Properties.Items.Count ? this.selectedIndex : -1; }
            set
            {
                object item = value >= 0 && value < this.Properties.Items.Count ? this.Properties.Items[value] : null;
                this.EditValue = this.Properties.Parse(this, item);
                this.selectedIndex = item == null ? -1 : value;
                this.Properties.OnSelectedIndexChanged(this);
            }
        }

        public object SelectedItem
        {
            get { return this.SelectedIndex < 0 ? null : this.Properties.Items[this.SelectedIndex]; }
        }

        public override object EditValue
        {
            get { return base.EditValue; }
            set
            {
                base.EditValue = value;
                this.selectedIndex = value == null ? -1 : this.Properties.Items.IndexOf(value);
            }
        }

        internal override Control GetPopupContent()
        {
            if (this.list == null)
            {
                this.list = new ListBox();
                this.list.IntegralHeight = false;
                this.list.Click += delegate { this.Pick(); };
                this.list.KeyDown += delegate(object sender, KeyEventArgs e)
                {
                    if (e.KeyCode == Keys.Enter)
                    {
                        this.Pick();
                    }
                };
            }
            this.list.Items.Clear();
            foreach (object item in this.Properties.Items)
            {
                this.list.Items.Add(item);
            }
            this.list.Height = Math.Min(8, Math.Max(1, this.list.Items.Count)) * this.list.ItemHeight + 4;
            this.list.SelectedIndex = this.SelectedIndex;
            return this.list;
        }

        private void Pick()
        {
            int index = this.list.SelectedIndex;
            this.ClosePopup();
            if (index >= 0)
            {
                this.SelectedIndex = index;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.list != null)
            {
                this.list.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>Picks a row of Properties.DataSource: EditValue is its ValueMember, the text its DisplayMember. Typed
    /// text picks the first row whose display text starts with it when Enter is pressed or the text is left.</summary>
    public class LookUpEditBase : PopupBaseEdit
    {
        private readonly List<object> shownRows = new List<object>();
        private DataGridView grid;

        internal LookUpEditBase(RepositoryItemLookUpEditBase item) : base(item)
        {
        }

        public new RepositoryItemLookUpEditBase Properties { get { return (RepositoryItemLookUpEditBase)this.Item; } }

        internal override object ParseText(string text)
        {
            return this.EditValue;
        }

        internal override void CommitText()
        {
            string text = this.Box.Text.Trim();
            RepositoryItemLookUpEditBase properties = this.Properties;
            if (text != properties.GetDisplayText(this.EditValue))
            {
                object found = null;
                foreach (object row in properties.Rows)
                {
                    string display = Convert.ToString(RepositoryItemLookUpEditBase.GetMember(row, properties.DisplayMember));
                    if (display.StartsWith(text, StringComparison.CurrentCultureIgnoreCase))
                    {
                        found = row;
                        break;
                    }
                }
                if (found != null || text == "")
                {
                    this.EditValue = found == null ? null : RepositoryItemLookUpEditBase.GetMember(found, properties.ValueMember);
                }
            }
            base.CommitText();
        }

        /// <summary>The columns of the drop-down: field name and caption.</summary>
        internal virtual IEnumerable<LookUpColumnInfo> PopupColumns()
        {
            foreach (PropertyDescriptor property in ListBindingHelper.GetListItemProperties(this.Properties.DataSource))
            {
                yield return new LookUpColumnInfo(property.Name, property.DisplayName);
            }
        }

        internal virtual bool ShowHeader
        {
            get { return true; }
        }

        internal override Control GetPopupContent()
        {
            if (this.grid == null)
            {
                this.grid = new DataGridView();
                this.grid.ReadOnly = true;
                this.grid.AllowUserToAddRows = false;
                this.grid.AllowUserToDeleteRows = false;
                this.grid.RowHeadersVisible = false;
                this.grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                this.grid.MultiSelect = false;
                this.grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                this.grid.BackgroundColor = SystemColors.Window;
                this.grid.CellClick += delegate(object sender, DataGridViewCellEventArgs e) { this.Pick(e.RowIndex); };
                this.grid.KeyDown += delegate(object sender, KeyEventArgs e)
                {
                    if (e.KeyCode == Keys.Enter && this.grid.CurrentRow != null)
                    {
                        e.Handled = true;
                        this.Pick(this.grid.CurrentRow.Index);
                    }
                };
            }
            RepositoryItemLookUpEditBase properties = this.Properties;
            this.grid.Rows.Clear();
            this.grid.Columns.Clear();
            this.grid.ColumnHeadersVisible = this.ShowHeader;
            List<string> fields = new List<string>();
            foreach (LookUpColumnInfo column in this.PopupColumns())
            {
                fields.Add(column.FieldName);
                this.grid.Columns.Add(column.FieldName, column.Caption);
            }
            this.shownRows.Clear();
            object current = properties.FindRow(this.EditValue);
            foreach (object row in properties.Rows)
            {
                object[] values = new object[fields.Count];
                for (int i = 0; i < values.Length; i++)
                {
                    values[i] = RepositoryItemLookUpEditBase.GetMember(row, fields[i]);
                }
                int index = this.grid.Rows.Add(values);
                this.shownRows.Add(row);
                if (row == current)
                {
                    this.grid.CurrentCell = this.grid.Rows[index].Cells[0];
                }
            }
            int header = this.grid.ColumnHeadersVisible ? this.grid.ColumnHeadersHeight : 0;
            this.grid.Height = Math.Min(300, header + Math.Max(1, this.shownRows.Count) * this.grid.RowTemplate.Height + 3);
            return this.grid;
        }

        private void Pick(int index)
        {
            if (index >= 0 && index < this.shownRows.Count)
            {
                this.EditValue = RepositoryItemLookUpEditBase.GetMember(this.shownRows[index], this.Properties.ValueMember);
                this.ClosePopup();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.grid != null)
            {
                this.grid.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    public class LookUpEdit : LookUpEditBase
    {
        public LookUpEdit() : this(new RepositoryItemLookUpEdit())
        {
        }

        internal LookUpEdit(RepositoryItemLookUpEdit item) : base(item)
        {
        }

        public new RepositoryItemLookUpEdit Properties { get { return (RepositoryItemLookUpEdit)this.Item; } }

        internal override bool ShowHeader
        {
            get { return this.Properties.ShowHeader; }
        }

        /// <summary>The value of another column of the picked row.</summary>
        public object GetColumnValue(string fieldName)
        {
            object row = this.Properties.FindRow(this.EditValue);
            return row == null ? null : RepositoryItemLookUpEditBase.GetMember(row, fieldName);
        }

        internal override IEnumerable<LookUpColumnInfo> PopupColumns()
        {
            if (this.Properties.Columns.Count > 0)
            {
                return this.Properties.Columns;
            }
            return new[] { new LookUpColumnInfo(this.Properties.DisplayMember, "") };
        }
    }

    public class GridLookUpEdit : LookUpEditBase
    {
        public GridLookUpEdit() : this(new RepositoryItemGridLookUpEdit())
        {
        }

        internal GridLookUpEdit(RepositoryItemGridLookUpEdit item) : base(item)
        {
        }

        public new RepositoryItemGridLookUpEdit Properties { get { return (RepositoryItemGridLookUpEdit)this.Item; } }
    }

    public class CheckEdit : BaseEdit
    {
        private readonly CheckBox box = new CheckBox();

        public CheckEdit() : this(new RepositoryItemCheckEdit())
        {
        }

        internal CheckEdit(RepositoryItemCheckEdit item) : base(item)
        {
            this.box.Dock = DockStyle.Fill;
            this.Controls.Add(this.box);
            this.Forward(this.box);
            this.box.CheckedChanged += delegate { this.SetUserValue(this.box.Checked); };
            this.EditValue = false;
        }

        public RepositoryItemCheckEdit Properties { get { return (RepositoryItemCheckEdit)this.Item; } }

        public bool Checked
        {
            get { return this.box.Checked; }
            set { this.EditValue = value; }
        }

        internal override void ShowValue()
        {
            object value = this.EditValue;
            this.box.Checked = value != null && value != DBNull.Value && Convert.ToBoolean(value);
        }

        internal override void ApplyProperties()
        {
            this.box.Text = this.Properties.Caption;
            this.box.Enabled = !this.Properties.ReadOnly;
            this.Properties.Appearance.ApplyTo(this.box);
        }
    }

    /// <summary>Shows EditValue, an Image or the bytes of one; its context menu loads a file (as bytes) or clears it.</summary>
    public class PictureEdit : BaseEdit
    {
        private readonly PictureBox box = new PictureBox();
        private readonly ContextMenuStrip menu = new ContextMenuStrip();

        public PictureEdit() : this(new RepositoryItemPictureEdit())
        {
        }

        internal PictureEdit(RepositoryItemPictureEdit item) : base(item)
        {
            this.box.Dock = DockStyle.Fill;
            this.Controls.Add(this.box);
            this.Forward(this.box);
            this.menu.Items.Add("Load...", null, delegate
            {
                using (OpenFileDialog dialog = new OpenFileDialog())
                {
                    dialog.Filter = "Images|*.bmp;*.gif;*.jpg;*.jpeg;*.png|*.*|*.*";
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        this.EditValue = File.ReadAllBytes(dialog.FileName);
                    }
                }
            });
            this.menu.Items.Add("Clear", null, delegate { this.EditValue = null; });
        }

        public RepositoryItemPictureEdit Properties { get { return (RepositoryItemPictureEdit)this.Item; } }

        public Image Image
        {
            get { return this.box.Image; }
            set { this.EditValue = value; }
        }

        internal override void ShowValue()
        {
            byte[] bytes = this.EditValue as byte[];
            this.box.Image = bytes != null && bytes.Length > 0 ? Image.FromStream(new MemoryStream(bytes)) : this.EditValue as Image;
        }

        internal override void ApplyProperties()
        {
            PictureSizeMode mode = this.Properties.SizeMode;
            this.box.SizeMode = mode == PictureSizeMode.Zoom ? PictureBoxSizeMode.Zoom
                : mode == PictureSizeMode.Stretch ? PictureBoxSizeMode.StretchImage : PictureBoxSizeMode.Normal;
            this.box.BorderStyle = this.Properties.BorderStyle == BorderStyles.NoBorder ? BorderStyle.None : BorderStyle.FixedSingle;
            this.box.ContextMenuStrip = this.Properties.ShowMenu && !this.Properties.ReadOnly ? this.menu : null;
            this.Properties.Appearance.ApplyTo(this.box);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.menu.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>One radio button per Properties.Items entry, side by side; EditValue is the picked item's Value.</summary>
    public class RadioGroup : BaseEdit
    {
        private readonly List<RadioButton> buttons = new List<RadioButton>();
        private int selectedIndex = -1;

        public RadioGroup() : this(new RepositoryItemRadioGroup())
        {
        }

        internal RadioGroup(RepositoryItemRadioGroup item) : base(item)
        {
            this.Resize += delegate { this.LayoutButtons(); };
        }

        public event EventHandler SelectedIndexChanged;

        public RepositoryItemRadioGroup Properties { get { return (RepositoryItemRadioGroup)this.Item; } }

        public int SelectedIndex
        {
            get { return this.selectedIndex; }
            set
            {
                RadioGroupItemCollection items = this.Properties.Items;
                int index = value >= 0 && value < items.Count ? value : -1;
                if (index != this.selectedIndex)
                {
                    this.selectedIndex = index;
                    this.EditValue = index < 0 ? null : items[index].Value;
                    this.Display();
                    if (this.SelectedIndexChanged != null)
                    {
                        this.SelectedIndexChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        internal override void ShowValue()
        {
            for (int i = 0; i < this.buttons.Count; i++)
            {
                this.buttons[i].Checked = i == this.selectedIndex;
            }
        }

        internal override void ApplyProperties()
        {
            foreach (RadioButton button in this.buttons)
            {
                this.Controls.Remove(button);
                button.Dispose();
            }
            this.buttons.Clear();
            RadioGroupItemCollection items = this.Properties.Items;
            for (int i = 0; i < items.Count; i++)
            {
                int index = i;
                RadioButton button = new RadioButton();
                button.Text = items[i].Description;
                button.CheckedChanged += delegate
                {
                    if (button.Checked)
                    {
                        this.SelectedIndex = index;
                    }
                };
                this.Forward(button);
                this.buttons.Add(button);
                this.Controls.Add(button);
            }
            this.Properties.Appearance.ApplyTo(this);
            this.LayoutButtons();
        }

        private void LayoutButtons()
        {
            for (int i = 0; i < this.buttons.Count; i++)
            {
                int width = this.Width / this.buttons.Count;
                this.buttons[i].SetBounds(i * width, 0, width, this.Height);
            }
        }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    internal class Placeholder
    {
    }
}
