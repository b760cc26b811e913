// Stand-in for DevExpress.XtraEditors.Repository, .Controls and .Mask (DevExpress WinForms): the editors' property
// bags (repository items), their buttons, columns and masks, written on System.Windows.Forms.
namespace DevExpress.XtraEditors.Repository
{
    using System;
    using System.Collections;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Mask;

    /// <summary>The settings of an editor. A grid column shows its cells through GetDisplayText and edits them
    /// with the editor that CreateEditor makes (its Properties is this item).</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        private readonly AppearanceObject appearance = new AppearanceObject();
        private bool readOnly;
        private BorderStyles borderStyle;

        public RepositoryItem()
        {
            this.appearance.Changed += delegate { this.OnChanged(); };
        }

        internal event EventHandler Changed;

        public string Name { get; set; }

        public bool AutoHeight { get; set; }

        public AppearanceObject Appearance { get { return this.appearance; } }

        public bool ReadOnly
        {
            get { return this.readOnly; }
            set { this.readOnly = value; this.OnChanged(); }
        }

        public BorderStyles BorderStyle
        {
            get { return this.borderStyle; }
            set { this.borderStyle = value; this.OnChanged(); }
        }

        /// <summary>
        /// BeginInit does nothing in this stub, so every setting changed before EndInit raises
        /// Changed at once, and EndInit raises it once more; in DevExpress, BeginInit holds change
        /// notifications back until EndInit.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
            this.OnChanged();
        }

        internal virtual BaseEdit CreateEditor()
        {
            return new TextEdit(this);
        }

        internal virtual string GetDisplayText(object value)
        {
            return Convert.ToString(value);
        }

        internal void OnChanged()
        {
            if (this.Changed != null)
            {
                this.Changed(this, EventArgs.Empty);
            }
        }
    }

    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items)
        {
            foreach (RepositoryItem item in items)
            {
                this.Add(item);
            }
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private readonly MaskProperties mask = new MaskProperties();
        private char passwordChar;

        public RepositoryItemTextEdit()
        {
            this.mask.Changed += delegate { this.OnChanged(); };
        }

        public MaskProperties Mask { get { return this.mask; } }

        public string NullText { get; set; }

        public char PasswordChar
        {
            get { return this.passwordChar; }
            set { this.passwordChar = value; this.OnChanged(); }
        }

        internal override string GetDisplayText(object value)
        {
            // This stub uses EditMask as the display format whenever one is set and the mask is
            // not a RegEx, whatever UseMaskAsDisplayFormat says; DevExpress formats display text
            // by the mask only when UseMaskAsDisplayFormat is true, and otherwise by
            // DisplayFormat. For example, 3.5m with EditMask "n2" shows "3.50" here.
            if (value is IFormattable && !string.IsNullOrEmpty(this.mask.EditMask) && this.mask.MaskType != MaskType.RegEx)
            {
                try
                {
                    return ((IFormattable)value).ToString(this.mask.EditMask, null);
                }
                catch (FormatException)
                {
                }
            }
            return base.GetDisplayText(value);
        }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public ScrollBars ScrollBars { get; set; }

        internal override BaseEdit CreateEditor()
        {
            return new MemoEdit(this);
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private readonly EditorButtonCollection buttons = new EditorButtonCollection();

        public RepositoryItemButtonEdit()
        {
            this.buttons.Changed += delegate { this.OnChanged(); };
        }

        public event ButtonPressedEventHandler ButtonClick;

        public EditorButtonCollection Buttons { get { return this.buttons; } }

        public TextEditStyles TextEditStyle { get; set; }

        internal override BaseEdit CreateEditor()
        {
            return new ButtonEdit(this);
        }

        internal void OnButtonClick(object editor, EditorButton button)
        {
            if (this.ButtonClick != null)
            {
                this.ButtonClick(editor, new ButtonPressedEventArgs(button));
            }
        }
    }

    public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
    {
        internal override BaseEdit CreateEditor()
        {
            return new HyperLinkEdit(this);
        }
    }

    public class RepositoryItemBaseSpinEdit : RepositoryItemButtonEdit
    {
    }

    public class RepositoryItemTimeEdit : RepositoryItemBaseSpinEdit
    {
    }

    public class RepositoryItemSpinEdit : RepositoryItemBaseSpinEdit
    {
        public RepositoryItemSpinEdit()
        {
            this.IsFloatValue = true;
        }

        public bool IsFloatValue { get; set; }

        /// <summary>0 means no upper limit.</summary>
        public decimal MaxValue { get; set; }

        internal override BaseEdit CreateEditor()
        {
            return new SpinEdit(this);
        }

        internal override string GetDisplayText(object value)
        {
            return base.GetDisplayText(value is IConvertible && !(value is string) && value != DBNull.Value ? (object)Convert.ToDecimal(value) : value);
        }
    }

    /// <summary>An editor with a drop-down; QueryPopUp is raised (by the editor) before it opens.</summary>
    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public event CancelEventHandler QueryPopUp;

        public Size PopupFormSize { get; set; }

        internal bool OnQueryPopUp(object editor)
        {
            CancelEventArgs e = new CancelEventArgs();
            if (this.QueryPopUp != null)
            {
                this.QueryPopUp(editor, e);
            }
            return !e.Cancel;
        }
    }

    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        private readonly RepositoryItemTimeEdit vistaTimeProperties = new RepositoryItemTimeEdit();

        public RepositoryItemTimeEdit VistaTimeProperties { get { return this.vistaTimeProperties; } }

        public DefaultBoolean AllowNullInput { get; set; }

        internal override BaseEdit CreateEditor()
        {
            return new DateEdit(this);
        }

        internal override string GetDisplayText(object value)
        {
            if (value is DateTime)
            {
                return ((DateTime)value).ToString(string.IsNullOrEmpty(this.Mask.EditMask) ? "d" : this.Mask.EditMask);
            }
            return base.GetDisplayText(value);
        }
    }

    public class RepositoryItemMemoExEdit : RepositoryItemPopupBase
    {
    }

    public class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase
    {
        public PopupContainerControl PopupControl { get; set; }

        internal override BaseEdit CreateEditor()
        {
            return new PopupContainerEdit(this);
        }
    }

    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemPopupContainerEdit
    {
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        private readonly ComboBoxItemCollection items = new ComboBoxItemCollection();

        public event EventHandler SelectedIndexChanged;

        public event ConvertEditValueEventHandler ParseEditValue;

        public ComboBoxItemCollection Items { get { return this.items; } }

        internal override BaseEdit CreateEditor()
        {
            return new ComboBoxEdit(this);
        }

        internal void OnSelectedIndexChanged(object editor)
        {
            if (this.SelectedIndexChanged != null)
            {
                this.SelectedIndexChanged(editor, EventArgs.Empty);
            }
        }

        /// <summary>The value that a picked item gives: the item, or what ParseEditValue makes of it.</summary>
        internal object Parse(object editor, object item)
        {
            ConvertEditValueEventArgs e = new ConvertEditValueEventArgs(item);
            if (this.ParseEditValue != null)
            {
                this.ParseEditValue(editor, e);
            }
            // The value a ParseEditValue handler leaves in e.Value is returned even when the
            // handler leaves Handled false; DevExpress takes the converted value only when the
            // handler sets Handled to true.
            return e.Value;
        }
    }

    /// <summary>A pick list over DataSource (a DataTable, DataView or list): EditValue is the ValueMember of the
    /// picked row, the text its DisplayMember.</summary>
    public class RepositoryItemLookUpEditBase : RepositoryItemPopupBase
    {
        private object dataSource;

        public object DataSource
        {
            get { return this.dataSource; }
            set { this.dataSource = value; this.OnChanged(); }
        }

        public string ValueMember { get; set; }

        public string DisplayMember { get; set; }

        public PopupFilterMode PopupFilterMode { get; set; }

        public bool ImmediatePopup { get; set; }

        internal IList Rows
        {
            get
            {
                IListSource source = this.dataSource as IListSource;
                return source != null ? source.GetList() : this.dataSource as IList ?? new object[0];
            }
        }

        internal static object GetMember(object row, string member)
        {
            if (string.IsNullOrEmpty(member))
            {
                return row;
            }
            PropertyDescriptor property = TypeDescriptor.GetProperties(row).Find(member, true);
            return property == null ? null : property.GetValue(row);
        }

        internal object FindRow(object key)
        {
            if (key == null || key == DBNull.Value)
            {
                return null;
            }
            foreach (object row in this.Rows)
            {
                object value = GetMember(row, this.ValueMember);
                if (object.Equals(value, key) || Convert.ToString(value) == Convert.ToString(key))
                {
                    return row;
                }
            }
            return null;
        }

        internal override string GetDisplayText(object value)
        {
            object row = this.FindRow(value);
            return row == null ? "" : Convert.ToString(GetMember(row, this.DisplayMember));
        }

        public object GetDisplayValueByKeyValue(object keyValue)
        {
            object row = this.FindRow(keyValue);
            return row == null ? null : GetMember(row, this.DisplayMember);
        }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        private readonly LookUpColumnInfoCollection columns = new LookUpColumnInfoCollection();

        public RepositoryItemLookUpEdit()
        {
            this.ShowHeader = true;
        }

        public LookUpColumnInfoCollection Columns { get { return this.columns; } }

        public bool ShowHeader { get; set; }

        internal override BaseEdit CreateEditor()
        {
            return new LookUpEdit(this);
        }
    }

    public class RepositoryItemGridLookUpEdit : RepositoryItemLookUpEditBase
    {
        /// <summary>The view that lays out the drop-down (a GridView); the drop-down shows the source's columns.</summary>
        public Component View { get; set; }

        internal override BaseEdit CreateEditor()
        {
            return new GridLookUpEdit(this);
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string caption;

        public string Caption
        {
            get { return this.caption; }
            set { this.caption = value; this.OnChanged(); }
        }

        internal override BaseEdit CreateEditor()
        {
            return new CheckEdit(this);
        }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        private PictureSizeMode sizeMode;

        public RepositoryItemPictureEdit()
        {
            this.ShowMenu = true;
        }

        public PictureSizeMode SizeMode
        {
            get { return this.sizeMode; }
            set { this.sizeMode = value; this.OnChanged(); }
        }

        public bool AllowFocused { get; set; }

        public string NullText { get; set; }

        public bool ShowMenu { get; set; }

        internal override BaseEdit CreateEditor()
        {
            return new PictureEdit(this);
        }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        private readonly RadioGroupItemCollection items = new RadioGroupItemCollection();

        public RepositoryItemRadioGroup()
        {
            this.items.Changed += delegate { this.OnChanged(); };
        }

        public RadioGroupItemCollection Items { get { return this.items; } }

        internal override BaseEdit CreateEditor()
        {
            return new RadioGroup(this);
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    using System;
    using System.Collections.ObjectModel;
    using System.Drawing;
    using DevExpress.Utils;

    public enum BorderStyles
    {
        Default,
        NoBorder,
        Simple,
        HotFlat,
        Style3D
    }

    public enum ButtonPredefines
    {
        Combo,
        Ellipsis,
        Glyph,
        Plus,
        Minus
    }

    public enum PictureSizeMode
    {
        Clip,
        Stretch,
        Zoom
    }

    public enum TextEditStyles
    {
        Standard,
        DisableTextEditor
    }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Combo)
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            this.Kind = kind;
            this.Caption = "";
            this.Width = -1;
            this.Enabled = true;
            this.Visible = true;
        }

        /// <summary>
        /// This stub ignores imageLocation, shortcut, appearance, toolTip, superTip and
        /// enableImageTransparency, while DevExpress keeps each of them on the button.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, Image image, KeyShortcut shortcut, SerializableAppearanceObject appearance,
            string toolTip, object tag, object superTip, bool enableImageTransparency)
        {
            this.Kind = kind;
            this.Caption = caption;
            this.Width = width;
            this.Enabled = enabled;
            this.Visible = visible;
            this.IsLeft = isLeft;
            this.Image = image;
            this.Tag = tag;
        }

        public ButtonPredefines Kind { get; private set; }
        public string Caption { get; private set; }
        public int Width { get; private set; }
        public bool Enabled { get; private set; }
        public bool Visible { get; private set; }
        public bool IsLeft { get; private set; }
        public Image Image { get; private set; }
        public object Tag { get; private set; }
    }

    public class EditorButtonCollection : Collection<EditorButton>
    {
        internal event EventHandler Changed;

        /// <summary>
        /// Only AddRange raises Changed in this stub; Add, Remove and Clear change the list without
        /// telling the repository item. DevExpress updates the editor on any change to its buttons.
        /// </summary>
        public void AddRange(EditorButton[] buttons)
        {
            foreach (EditorButton button in buttons)
            {
                this.Items.Add(button);
            }
            if (this.Changed != null)
            {
                this.Changed(this, EventArgs.Empty);
            }
        }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button)
        {
            this.Button = button;
        }

        public EditorButton Button { get; private set; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class OpenLinkEventArgs : EventArgs
    {
    }

    public delegate void OpenLinkEventHandler(object sender, OpenLinkEventArgs e);

    public class ConvertEditValueEventArgs : EventArgs
    {
        public ConvertEditValueEventArgs(object value)
        {
            this.Value = value;
        }

        public object Value { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void ConvertEditValueEventHandler(object sender, ConvertEditValueEventArgs e);

    public class ComboBoxItemCollection : Collection<object>
    {
        public new int Add(object item)
        {
            base.Add(item);
            return this.Count - 1;
        }

        public void AddRange(object[] items)
        {
            foreach (object item in items)
            {
                base.Add(item);
            }
        }
    }

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string fieldName, string caption) : this(fieldName, 0, caption)
        {
        }

        public LookUpColumnInfo(string fieldName, int width, string caption)
        {
            this.FieldName = fieldName;
            this.Width = width;
            this.Caption = caption;
        }

        public string FieldName { get; private set; }
        public int Width { get; private set; }
        public string Caption { get; private set; }
    }

    public class LookUpColumnInfoCollection : Collection<LookUpColumnInfo>
    {
        public void AddRange(LookUpColumnInfo[] columns)
        {
            foreach (LookUpColumnInfo column in columns)
            {
                this.Add(column);
            }
        }
    }

    public class RadioGroupItem
    {
        public RadioGroupItem(object value, string description)
        {
            this.Value = value;
            this.Description = description;
        }

        public object Value { get; private set; }
        public string Description { get; private set; }
    }

    public class RadioGroupItemCollection : Collection<RadioGroupItem>
    {
        internal event EventHandler Changed;

        /// <summary>
        /// As with the editor buttons, only AddRange notifies the owning RepositoryItemRadioGroup
        /// in this stub, where DevExpress reacts to any change of the items.
        /// </summary>
        public void AddRange(RadioGroupItem[] items)
        {
            foreach (RadioGroupItem item in items)
            {
                this.Items.Add(item);
            }
            if (this.Changed != null)
            {
                this.Changed(this, EventArgs.Empty);
            }
        }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    using System;

    public enum MaskType
    {
        None,
        RegEx
    }

    /// <summary>EditMask is a .NET format string ("n2", "N00", "dd/MM/yyyy") or, with MaskType.RegEx, a pattern.</summary>
    public class MaskProperties
    {
        private string editMask;

        internal event EventHandler Changed;

        public string EditMask
        {
            get { return this.editMask; }
            set
            {
                this.editMask = value;
                if (this.Changed != null)
                {
                    this.Changed(this, EventArgs.Empty);
                }
            }
        }

        public bool UseMaskAsDisplayFormat { get; set; }

        public MaskType MaskType { get; set; }
    }
}
