using System;
using System.Windows.Forms;
using PosCommons.Moudule;

namespace dashboard
{
    /// <summary>
    /// 控制台: the POS start screen, from which the sale screen is opened again in a new main
    /// window.
    /// </summary>
    public partial class Dashboard : Form
    {
        public Dashboard()
        {
            InitializeComponent();
        }

        private void saleBtn_Click(object sender, EventArgs e)
        {
            BaseMainForm main = new BaseMainForm();
            main.WindowState = FormWindowState.Maximized;
            new Sale.Run().showSale(main);
            main.FormClosed += delegate { Close(); };
            main.Show();
            Hide();
        }
    }
}
