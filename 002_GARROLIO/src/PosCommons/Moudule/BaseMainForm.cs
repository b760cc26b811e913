using System.Windows.Forms;

namespace PosCommons.Moudule
{
    /// <summary>
    /// The POS main window: screens are shown inside its content panel.
    /// </summary>
    public class BaseMainForm : BaseForm
    {
        protected Panel contentPanel;

        public BaseMainForm()
        {
            contentPanel = new Panel();
            contentPanel.Dock = DockStyle.Fill;
            Controls.Add(contentPanel);
        }

        /// <summary>
        /// Shows the form inside the content panel, filling it, in front of the screens already there.
        /// </summary>
        public void LoadFormToPanel(Form form)
        {
            form.TopLevel = false;
            form.FormBorderStyle = FormBorderStyle.None;
            form.Dock = DockStyle.Fill;
            if (!contentPanel.Controls.Contains(form))
            {
                contentPanel.Controls.Add(form);
            }
            form.Show();
            form.BringToFront();
        }
    }
}
