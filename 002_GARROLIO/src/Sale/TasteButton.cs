/*
 * Defines a DevExpress button with fixed styling: flat border, bold white single-line text, a
 * 260×80 size and a gray background. It also carries a product feature id string that the class
 * itself never sets or reads, so callers assign it.
 */
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Drawing;

namespace Sale
{
    public class TasteButton : SimpleButton
    {
        /// <summary>
        /// Stays null until a caller assigns it.
        /// </summary>
        public String productFeatureId;

        private System.ComponentModel.IContainer components = null;

        public TasteButton()
        {
            InitializeComponent();

            this.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.Appearance.Font = new System.Drawing.Font("微软雅黑", 20, System.Drawing.FontStyle.Bold);
            this.Appearance.ForeColor = Color.White;
            this.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.Size = new Size(260, 80);

            this.Appearance.BackColor = Color.Gray;

            // Clicking the button does not take keyboard focus.
            AllowFocus = false;
        }
        /// <summary>
        /// Disposes the component container, if one exists, before the base button.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);

        }
    }
}
