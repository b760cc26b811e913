/*
 * Fills the settings form's editors from the setting table, where each row is identified by its
 * idkey column. loadData reads the whole table once and then filters it in memory for one key at a
 * time. For each key it copies the row's Value, Bytes or IsActive column into a matching editor on
 * the company, sales, alert or printing tab. A wait dialog, held in the shared wd field, stays up
 * while this runs and is disposed at the end. Any exception is logged rather than rethrown, so a
 * failure part way through leaves earlier editors loaded and later ones holding whatever they
 * showed before.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace GARROLIO
{
    public partial class frmSetting : frmGlobal
    {
        private void loadData()
        {
            // Disposes any dialog still referenced by wd before creating a new one, so a repeated
            // call doesn't leave an older dialog on screen.
            if (wd != null) wd.Dispose();
            wd = new DevExpress.Utils.WaitDialogForm("Đang tải dữ liệu...", "Vui lòng chờ trong giây lát!");
            // Clears TopMost on the form while loading; nothing in this method sets it back.
            TopMost = false;
            try
            {
                //thông tin công ty
                System.Data.DataTable dt = db.getDataTable("select * from setting");
                // The table comes from a single query, so all the lookups below share one database
                // round trip. DataTable.Select runs a filter expression against this in-memory
                // copy. If a key is missing, its editor keeps its current value. If several rows
                // share a key, only the first match is used.
                System.Data.DataRow[] dr = dt.Select("idkey = 'company_name'");
                if (dr.Length > 0) tab_1_memoEdit_TEN.EditValue = dr[0]["Value"];

                dr = dt.Select("idkey = 'company_tax_id'");
                if (dr.Length > 0) tab_1_textEdit_MST.EditValue = dr[0]["Value"];
                
                dr = dt.Select("idkey = 'company_address'");
                if (dr.Length > 0) tab_1_textEdit_DIACHI.EditValue = dr[0]["Value"];
                
                dr = dt.Select("idkey = 'company_phone'");
                if (dr.Length > 0) tab_1_textEdit_DIENTHOAI.EditValue = dr[0]["Value"];

                dr = dt.Select("idkey = 'company_email'");
                if (dr.Length > 0) tab_1_textEdit_EMAIL.EditValue = dr[0]["Value"];

                dr = dt.Select("idkey = 'company_web'");
                if (dr.Length > 0) tab_1_textEdit_WEBSITE.EditValue = dr[0]["Value"];

                dr = dt.Select("idkey = 'company_logo'");
                // Image settings (logo, report header and footer) are read from the Bytes column
                // instead of Value and handed to the picture editors as they are.
                if (dr.Length > 0) tab_1_pictureEdit_LOGO.EditValue = dr[0]["Bytes"];

                //in ấn
                dr = dt.Select("idkey = 'report_name'");
                if (dr.Length > 0) tab_4_memoEdit_TEN.EditValue = dr[0]["Value"];

                dr = dt.Select("idkey = 'report_header'");
                if (dr.Length > 0) tab_4_pictureEdit_header.EditValue = dr[0]["Bytes"];

                dr = dt.Select("idkey = 'report_footer'");
                if (dr.Length > 0) tab_4_pictureEdit_footer.EditValue = dr[0]["Bytes"];

                dr = dt.Select("idkey = 'report_footer_text'");
                if (dr.Length > 0) tab_4_textEdit_NOIKY.EditValue = dr[0]["Value"];

                // The numbered keys pair by index: report_qd_1 to report_qd_7 fill the QD_NK
                // editors 1 to 7, and report_1_1 to report_1_7 fill the QD_CD editors 1 to 7.
                dr = dt.Select("idkey = 'report_qd_1'");
                if (dr.Length > 0) tab_4_textEdit_QD_NK_1.EditValue = dr[0]["Value"];

                dr = dt.Select("idkey = 'report_qd_2'");
                if (dr.Length > 0) tab_4_textEdit_QD_NK_2.EditValue = dr[0]["Value"];

                dr = dt.Select("idkey = 'report_qd_3'");
                if (dr.Length > 0) tab_4_textEdit_QD_NK_3.EditValue = dr[0]["Value"];

                dr = dt.Select("idkey = 'report_qd_4'");
                if (dr.Length > 0) tab_4_textEdit_QD_NK_4.EditValue = dr[0]["Value"];

                dr = dt.Select("idkey = 'report_qd_5'");
                if (dr.Length > 0) tab_4_textEdit_QD_NK_5.EditValue = dr[0]["Value"];

                dr = dt.Select("idkey = 'report_qd_6'");
                if (dr.Length > 0) tab_4_textEdit_QD_NK_6.EditValue = dr[0]["Value"];

                dr = dt.Select("idkey = 'report_qd_7'");
                if (dr.Length > 0) tab_4_textEdit_QD_NK_7.EditValue = dr[0]["Value"];

                dr = dt.Select("idkey = 'report_1_1'");
                if (dr.Length > 0) tab_4_textEdit_QD_CD_1.EditValue = dr[0]["Value"];

                dr = dt.Select("idkey = 'report_1_2'");
                if (dr.Length > 0) tab_4_textEdit_QD_CD_2.EditValue = dr[0]["Value"];

                dr = dt.Select("idkey = 'report_1_3'");
                if (dr.Length > 0) tab_4_textEdit_QD_CD_3.EditValue = dr[0]["Value"];

                dr = dt.Select("idkey = 'report_1_4'");
                if (dr.Length > 0) tab_4_textEdit_QD_CD_4.EditValue = dr[0]["Value"];

                dr = dt.Select("idkey = 'report_1_5'");
                if (dr.Length > 0) tab_4_textEdit_QD_CD_5.EditValue = dr[0]["Value"];

                dr = dt.Select("idkey = 'report_1_6'");
                if (dr.Length > 0) tab_4_textEdit_QD_CD_6.EditValue = dr[0]["Value"];

                dr = dt.Select("idkey = 'report_1_7'");
                if (dr.Length > 0) tab_4_textEdit_QD_CD_7.EditValue = dr[0]["Value"];


                //bán hàng
                dr = dt.Select("idkey = 'round_number'");
                // Numeric settings are passed to the spin editors as the raw stored object, so any
                // conversion to a number happens inside the editor.
                if (dr.Length > 0) tab_2_spinEdit_lamtron.EditValue = dr[0]["Value"];

                dr = dt.Select("idkey = 'update_days'");
                if (dr.Length > 0) tab_2_spinEdit_ngaysua.EditValue = dr[0]["Value"];

                dr = dt.Select("idkey = 'accrpt_conver_decimals'");
                if (dr.Length > 0) tab_2_spinEdit_thapphan.EditValue = dr[0]["Value"];

                dr = dt.Select("idkey = 'accrpt_qty_decimals'");
                if (dr.Length > 0) tab_2_spinEdit_soluong.EditValue = dr[0]["Value"];

                dr = dt.Select("idkey = 'accept_vat'");
                // Appending an empty string turns null or DBNull into "". As a result, only a
                // stored "1" ticks the box. "0", "true", "" and a missing value all leave it
                // unchecked. The other check boxes on this tab follow the same rule.
                if (dr.Length > 0) tab_2_checkEdit_VAT.Checked = dr[0]["Value"] + "" == "1";

                dr = dt.Select("idkey = 'allow_cknote'");
                if (dr.Length > 0) tab_2_checkEdit_CK.Checked = dr[0]["Value"] + "" == "1";

                dr = dt.Select("idkey = 'accrpt_output'");
                if (dr.Length > 0) tab_2_spinEdit_kieuphieu.EditValue = dr[0]["Value"];

                dr = dt.Select("idkey = 'accrpt_profit'");
                if (dr.Length > 0) tab_2_spinEdit_kieuloinhuan.EditValue = dr[0]["Value"];

                dr = dt.Select("idkey = 'require_order'");
                if (dr.Length > 0) tab_2_checkEdit_MV.Checked = dr[0]["Value"] + "" == "1";

                dr = dt.Select("idkey = 'accrpt_onlyoneprice'");
                if (dr.Length > 0) tab_2_checkEdit_viewall.Checked = dr[0]["Value"] + "" == "1";

                dr = dt.Select("idkey = 'accrpt_otherprice'");
                if (dr.Length > 0) tab_2_spinEdit_xemgiacu.EditValue = dr[0]["Value"];

                dr = dt.Select("idkey = 'accept_afterck'");
                if (dr.Length > 0) tab_2_checkEdit_VATsauCK.Checked = dr[0]["Value"] + "" == "1";

                dr = dt.Select("idkey = 'check_cost'");
                if (dr.Length > 0) tab_2_checkEdit_cotCK.Checked = dr[0]["Value"] + "" == "1";

                dr = dt.Select("idkey = 'check_costold'");
                if (dr.Length > 0) tab_2_checkEdit_cotNocu.Checked = dr[0]["Value"] + "" == "1";

                dr = dt.Select("idkey = 'sale_init_option'");
                if (dr.Length > 0) tab_2_spinEdit_xemtonkho.EditValue = dr[0]["Value"];

                dr = dt.Select("idkey = 'can_output_banlecost'");
                if (dr.Length > 0) tab_2_checkEdit_choChuyenkho.Checked = dr[0]["Value"] + "" == "1";

                dr = dt.Select("idkey = 'notice_dif_qty'");
                if (dr.Length > 0) tab_2_checkEdit_canhbaosoluong.Checked = dr[0]["Value"] + "" == "1";

                dr = dt.Select("idkey = 'allow_modify'");
                if (dr.Length > 0) tab_2_checkEdit_intructiep.Checked = dr[0]["Value"] + "" == "1";

                dr = dt.Select("idkey = 'input_date_default'");
                if (dr.Length > 0) tab_2_checkEdit_nhapngayphieu.Checked = dr[0]["Value"] + "" == "1";

                dr = dt.Select("idkey = 'sale_show_costnow'");
                if (dr.Length > 0) tab_2_checkEdit_cotMH.Checked = dr[0]["Value"] + "" == "1";

                dr = dt.Select("idkey = 'sale_default_layout'");
                if (dr.Length > 0) tab_2_spinEdit_formmacdinh.EditValue = dr[0]["Value"];

                dr = dt.Select("idkey = 'sale_show_payment_type'");
                if (dr.Length > 0) tab_2_spinEdit_loaithanhtoan.EditValue = dr[0]["Value"];

                // Each alert setting uses two columns: Value holds the threshold for the spin
                // editor, and IsActive turns the alert on or off.
                dr = dt.Select("idkey = 'qtyinstore_mark'");
                if (dr.Length > 0) 
                {
                    spinEdit_tab3_hethang.EditValue = dr[0]["Value"];
                    // An empty or DBNull IsActive gives false. Any other value goes through
                    // Convert.ToBoolean, which accepts a boolean, a number (0 is false, anything
                    // else is true) or the text True/False. Any other text throws, which jumps to
                    // the catch and skips the remaining alert settings.
                    checkEdit_tab3_hethang.Checked = dr[0]["IsActive"] + "" != "" ? 
                        Convert.ToBoolean(dr[0]["IsActive"]) : false;
                }

                dr = dt.Select("idkey = 'deptprovider_mark'");
                if (dr.Length > 0)
                {
                    spinEdit_tab3_noNhacc.EditValue = dr[0]["Value"];
                    checkEdit_tab3_noNcc.Checked = dr[0]["IsActive"] + "" != "" ?
                        Convert.ToBoolean(dr[0]["IsActive"]) : false;
                }

                dr = dt.Select("idkey = 'deptcustomer_mark'");
                if (dr.Length > 0)
                {
                    spinEdit_tab3_noKH.EditValue = dr[0]["Value"];
                    checkEdit_tab3_noKH.Checked = dr[0]["IsActive"] + "" != "" ?
                        Convert.ToBoolean(dr[0]["IsActive"]) : false;
                }
            }
            catch (Exception ex)
            {
                // The error is only logged. The user sees no message, and the form stays open with
                // whatever was loaded before the failure.
                logger.Error(ex);
            }
            finally
            {
                // Runs on both success and failure, so the dialog is always closed. wd still
                // refers to the disposed dialog afterwards, and the check at the top of the next
                // call disposes it again before replacing it.
                if (wd != null) wd.Dispose();
            }
        }
    }
}
