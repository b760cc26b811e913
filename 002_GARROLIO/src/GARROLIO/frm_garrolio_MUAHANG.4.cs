namespace GARROLIO
{
    public partial class frm_garrolio_MUAHANG : frmGlobal
    {
        /// <summary>What is still owed: the amount payable less what was paid.</summary>
        private void tinhthanhtoan()
        {
            spinEdit_sotien_no.EditValue = spinEdit_tienthanhtoan.Value - spinEdit_sotien_tt.Value;
        }

        /// <summary>Opens the barcode panel (F9) and readies it for a scan.</summary>
        private void sudungmavach()
        {
            layoutControlGroup2.Expanded = true;
            textEdit_mv_mavach.Tag = "";
            textEdit_mv_mavach.SelectionStart = 0;
            textEdit_mv_mavach.SelectionLength = textEdit_mv_mavach.Text.Length;
            textEdit_mv_mavach.Focus();
            spinEdit_mv_soluong.Value = 0;
            textEdit_mv_tensp.Text = "";
        }
    }
}
