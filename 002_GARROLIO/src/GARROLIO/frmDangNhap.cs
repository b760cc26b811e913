/*
 * Signs a user in through a stored procedure and fills the shared user state. The trimmed user
 * name and the hashed password go to pro_garrolio_dangnhap through db.getObject; an empty answer
 * means the sign-in is refused. Otherwise the sys_user row with the returned id is read and copied
 * into globalUser and globalVariables.UserName, and the dialog closes with OK. Any exception is
 * logged and shown, and the dialog stays open for another try.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace GARROLIO
{
    /// <summary>
    /// Signs a user of sys_user in and fills globalUser. The password is kept as its SHA-256, in
    /// hexadecimal.
    /// </summary>
    public partial class frmDangNhap : XtraForm
    {
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(frmDangNhap));
        private DataAccess.common db = new DataAccess.common();

        public frmDangNhap()
        {
            InitializeComponent();
            this.Icon = Properties.Resources.garrolio;
        }

        /// <summary>
        /// Hashes the UTF-8 bytes of the password and writes each byte as two lowercase hex digits
        /// (byte 10 gives "0a"), so the result is always 64 characters long, even for an empty
        /// password.
        /// </summary>
        private static string bam(string matKhau)
        {
            using (SHA256 sha = SHA256.Create())
            {
                StringBuilder hex = new StringBuilder();
                foreach (byte b in sha.ComputeHash(Encoding.UTF8.GetBytes(matKhau)))
                    hex.Append(b.ToString("x2"));
                return hex.ToString();
            }
        }

        private void btnDangNhap_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the user name is trimmed, so spaces around the password are part of what
                // gets hashed.
                object id = db.getObject("pro_garrolio_dangnhap", new string[] { "@userName", "@password" }, new object[] { textEdit_user.Text.Trim(), bam(textEdit_matkhau.Text) });
                // Appending "" turns both null and DBNull into an empty string, so either one
                // counts as a wrong user name or password.
                if ((id + "") == "")
                {
                    XtraMessageBox.Show("Tên đăng nhập hoặc mật khẩu không đúng!", "Đăng nhập", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // The id is turned into a number before it goes into the SQL text. If no row comes
                // back, Rows[0] throws, and the catch below handles it.
                DataRow user = db.getDataTable("SELECT * FROM sys_user WHERE userID = " + Convert.ToInt64(id)).Rows[0];
                globalUser.userID = user["userID"] + "";
                globalUser.userName = user["userName"] + "";
                globalUser.fullName = user["fullName"] + "";
                // Accepts "1" from a numeric column or "True" from a bit column read as a bool.
                globalUser.isAdmin = (user["isAdmin"] + "") == "1" || (user["isAdmin"] + "") == "True";
                globalUser.isSuperAdmin = (user["isSuperAdmin"] + "") == "1" || (user["isSuperAdmin"] + "") == "True";
                globalUser.nhanvienID = user["nhanvienID"] + "";
                globalUser.nhanvienName = user["fullName"] + "";
                globalVariables.UserName = globalUser.userName;
                // Setting DialogResult closes the modal dialog and reports success to the caller.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // After a failure the dialog stays open with its fields kept, so the user can try
                // again.
                logger.Error(ex);
                XtraMessageBox.Show("Không kết nối được cơ sở dữ liệu: " + ex.Message, "Đăng nhập", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnThoat_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
