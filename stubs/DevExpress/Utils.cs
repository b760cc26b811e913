// Stand-in for DevExpress.Utils, DevExpress.Data and DevExpress.LookAndFeel (DevExpress WinForms): appearance
// property bags, format info, the wait dialog and the image collection, written on System.Windows.Forms.
namespace DevExpress.Utils
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Has no Default member in this stub, unlike DevExpress, whose DefaultBoolean also has
    /// Default.
    /// </summary>
    public enum DefaultBoolean
    {
        True,
        False
    }

    /// <summary>
    /// Lacks Near in this stub, unlike DevExpress, whose HorzAlignment has Default, Near, Center
    /// and Far.
    /// </summary>
    public enum HorzAlignment
    {
        Default,
        Center,
        Far
    }

    public enum VertAlignment
    {
        Default,
        Top,
        Center,
        Bottom
    }

    public enum WordWrap
    {
        Default,
        Wrap,
        NoWrap
    }

    /// <summary>
    /// Lacks Custom in this stub, unlike DevExpress, whose FormatType also has Custom.
    /// </summary>
    public enum FormatType
    {
        None,
        Numeric,
        DateTime
    }

    public enum EditorShowMode
    {
        Default,
        Click
    }

    public enum GroupElementLocation
    {
        Default,
        AfterText
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
    }

    /// <summary>Font and colours of a control part; Changed tells the owner to repaint with them.</summary>
    public class AppearanceObject
    {
        private readonly AppearanceOptions options = new AppearanceOptions();
        private readonly TextOptions textOptions = new TextOptions();
        private Font font;
        private Color foreColor;
        private Color backColor;
        private Color borderColor;

        internal event EventHandler Changed;

        public Font Font
        {
            get { return this.font; }
            set { this.font = value; this.OnChanged(); }
        }

        public Color ForeColor
        {
            get { return this.foreColor; }
            set { this.foreColor = value; this.OnChanged(); }
        }

        public Color BackColor
        {
            get { return this.backColor; }
            set { this.backColor = value; this.OnChanged(); }
        }

        /// <summary>
        /// Unlike the other colours, setting it raises no Changed, and ApplyTo ignores it, so no
        /// gradient is drawn, unlike DevExpress.
        /// </summary>
        public Color BackColor2 { get; set; }

        public Color BorderColor
        {
            get { return this.borderColor; }
            set { this.borderColor = value; this.OnChanged(); }
        }

        public AppearanceOptions Options { get { return this.options; } }

        public TextOptions TextOptions { get { return this.textOptions; } }

        /// <summary>Puts the font and colours that are set on control.</summary>
        internal void ApplyTo(Control control)
        {
            if (this.font != null)
            {
                control.Font = this.font;
            }
            if (!this.foreColor.IsEmpty)
            {
                control.ForeColor = this.foreColor;
            }
            if (!this.backColor.IsEmpty)
            {
                try
                {
                    control.BackColor = this.backColor;
                }
                catch (ArgumentException)
                {
                    // A control that takes no transparent colour keeps its own.
                }
            }
        }

        private void OnChanged()
        {
            if (this.Changed != null)
            {
                this.Changed(this, EventArgs.Empty);
            }
        }
    }

    public class AppearanceObjectEx : AppearanceObject
    {
    }

    public class SerializableAppearanceObject : AppearanceObject
    {
    }

    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }
    }

    public class KeyShortcut
    {
        public KeyShortcut(Keys key)
        {
            this.Key = key;
        }

        public Keys Key { get; private set; }
    }

    /// <summary>The images of an ImageCollection as kept in a .resx.</summary>
    [Serializable]
    public class ImageCollectionStreamer
    {
        public readonly List<Image> Images = new List<Image>();
    }

    public class ImageCollection : Component, ISupportInitialize
    {
        private readonly ImageList list = new ImageList();

        public ImageCollection(IContainer container)
        {
            container.Add(this);
        }

        public ImageList.ImageCollection Images { get { return this.list.Images; } }

        public object ImageStream
        {
            set
            {
                ImageCollectionStreamer streamer = value as ImageCollectionStreamer;
                if (streamer != null)
                {
                    foreach (Image image in streamer.Images)
                    {
                        this.list.Images.Add(image);
                    }
                }
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>A small "please wait" window that shows itself as soon as it is made.</summary>
    public class WaitDialogForm : Form
    {
        private readonly Label label = new Label();

        public WaitDialogForm() : this("", "")
        {
        }

        public WaitDialogForm(string caption, string title)
        {
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Size = new Size(260, 80);
            this.Text = title;
            this.label.Dock = DockStyle.Fill;
            this.label.TextAlign = ContentAlignment.MiddleCenter;
            this.label.Text = caption;
            this.Controls.Add(this.label);
            this.Show();
            this.Refresh();
        }

        public string Caption
        {
            get { return this.label.Text; }
            set { this.label.Text = value; this.Refresh(); }
        }
    }
}

namespace DevExpress.Utils.Commands
{
    internal class Placeholder
    {
    }
}

namespace DevExpress.Utils.Drawing
{
    internal class Placeholder
    {
    }
}

namespace DevExpress.Utils.Localization
{
    internal class Placeholder
    {
    }
}

namespace DevExpress.Utils.Menu
{
    internal class Placeholder
    {
    }
}

namespace DevExpress.Utils.Win
{
    internal class Placeholder
    {
    }
}

namespace DevExpress.Data
{
    /// <summary>
    /// Lacks Custom in this stub, unlike DevExpress, whose SummaryItemType also has Custom.
    /// </summary>
    public enum SummaryItemType
    {
        Sum,
        Min,
        Max,
        Count,
        Average,
        None
    }
}

namespace DevExpress.LookAndFeel
{
    using System.Drawing;

    public class UserLookAndFeel
    {
        public Color SkinMaskColor { get; set; }
    }
}
