// Stand-in for DevExpress.XtraEditors (DevExpress WinForms): forms, buttons, labels, panels and editors,
// written on System.Windows.Forms.
namespace DevExpress.XtraEditors
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Repository;

    public class XtraForm : Form
    {
    }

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

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }
    }

    public class LabelControl : Label
    {
    }

    public class SimpleButton : Button
    {
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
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
                this.Font = this.appearanceCaption.Font;
            }
        }
    }

    public class BaseEdit : Control
    {
        public virtual object EditValue { get; set; }
    }

    /// <summary>A text box; EditValue and Text are the same string.</summary>
    public class TextEdit : BaseEdit
    {
        private readonly TextBox box = new TextBox();
        private readonly RepositoryItemTextEdit properties = new RepositoryItemTextEdit();

        public TextEdit()
        {
            this.box.Dock = DockStyle.Fill;
            this.Controls.Add(this.box);
            this.properties.Changed += delegate { this.box.PasswordChar = this.properties.PasswordChar; };
        }

        public RepositoryItemTextEdit Properties { get { return this.properties; } }

        public override string Text
        {
            get { return this.box.Text; }
            set { this.box.Text = value; }
        }

        public override object EditValue
        {
            get { return this.box.Text; }
            set { this.box.Text = value == null || value == DBNull.Value ? "" : value.ToString(); }
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    using System;
    using System.ComponentModel;

    public class RepositoryItem : ISupportInitialize
    {
        internal event EventHandler Changed;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            this.OnChanged();
        }

        protected void OnChanged()
        {
            if (this.Changed != null)
            {
                this.Changed(this, EventArgs.Empty);
            }
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private char passwordChar;

        public char PasswordChar
        {
            get { return this.passwordChar; }
            set { this.passwordChar = value; this.OnChanged(); }
        }
    }
}
