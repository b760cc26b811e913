/*
 * Shows the screens' confirmation and notice boxes through XtraMessageBox, with fixed Vietnamese
 * texts and captions. showQuestion is the one general question, and showQuestionDelete builds on
 * it; the other members show a single OK notice.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace GARROLIO
{
    /// <summary>The usual questions and notices of the screens.</summary>
    public static class Messages
    {
        public static DialogResult showQuestion(string text)
        {
            // Button2 (No) is the default, so pressing Enter declines rather than confirms.
            return XtraMessageBox.Show(text, "Xác nhận", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
        }

        public static DialogResult showQuestionDelete()
        {
            return showQuestion("Bạn có chắc muốn xóa chứng từ này không?");
        }

        public static void showInforSaveSuccess()
        {
            XtraMessageBox.Show("Lưu thành công.", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void showInforDeleteSuccess()
        {
            XtraMessageBox.Show("Xóa thành công.", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void showInforDeleteFail()
        {
            // The failure notices use the Error icon, while the success notices use Information.
            XtraMessageBox.Show("Xóa không thành công.", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void showErrorDeleteRelation()
        {
            XtraMessageBox.Show("Không được xóa chứng từ đã có chứng từ liên quan.", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
