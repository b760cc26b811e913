using PosCommons.CustomerScreen;
using PosCommons.Moudule;
using System;
using System.IO;
using System.Windows.Forms;

namespace Pos
{
    /// <summary>
    /// The POS start: the shell's part only. The connection, store and user come from pos.ini beside
    /// Pos.exe, read by PosCommons itself (DataBase, UserLoginModel); the sale module reads .\pos.ini,
    /// so the current directory is the program folder.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Directory.SetCurrentDirectory(Application.StartupPath);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            BaseMainForm main = new BaseMainForm();
            main.Text = PosCommons.Model.UserModel.UserLoginModel.STORE_NAME;
            main.StartPosition = FormStartPosition.Manual;
            main.Bounds = Screen.PrimaryScreen.Bounds;
            new Sale.Run().showSale(main);
            if (Screen.AllScreens.Length > 1)
            {
                Form screen = Sale.SalePanel.getInstance().language == "2" ? (Form)EnglishCustomerScreen.getInstance() : CustomerScreen.getInstance();
                screen.StartPosition = FormStartPosition.Manual;
                screen.Bounds = Screen.AllScreens[1].Bounds;
                screen.Show();
            }
            Application.Run(main);
        }
    }
}
