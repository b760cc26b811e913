/*
 * Writes the values shown on the settings form back to a settings table and saves them through the
 * shared `db` object. Only the tab page that is currently selected is written. Each setting is one
 * row, found with a filter expression looked up from the language resource. The matching control's
 * value goes into a value column, and `save` then sends the table's pending changes to the
 * database. When a save succeeds, the save button handler reloads the global and print settings,
 * so the rest of the program sees the new values. Ctrl+S takes the same path, and Escape cancels
 * the form.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DataAccess;

namespace GARROLIO
{
    public partial class frmSetting : frmGlobal
    {
        /// <summary>
        /// Returns true only when the selected tab produced changes and `UpdateDataset` reported
        /// success. It returns false when nothing changed, when an exception was caught, or when
        /// none of the four tab pages is selected. The settings table is loaded fresh on each call,
        /// so every value written here is compared against what is stored now, not against what the
        /// form loaded.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        bool save()
        {
            // A wait dialog left over from an earlier call is disposed before a new one is made,
            // so only one is open at a time.
            if (wd != null) wd.Dispose();
            // The dialog stays up for the whole method and is removed in the finally block,
            // whatever the outcome.
            wd = new DevExpress.Utils.WaitDialogForm(MLanguage.Global.language.GetString(96), MLanguage.Global.language.GetString(136));
            try
            {
                // The same looked-up string names the table both here and in every `UpdateDataset`
                // call below, so the load and the save point at one table.
                System.Data.DataTable dtgsetting = db.getDataTable(MLanguage.Global.language.GetString(441022));
                System.Data.DataRow[] rows;
                // The tabs are checked in the order 1, 2, 4, 3. Values on tabs that are not
                // selected are not written, even if the user edited them.
                if (xtraTabControl1.SelectedTabPage == xtraTabPage1)
                {
                    
                    // `Select` can return several rows, but only the first is written. If no row
                    // matches, that setting is skipped without any error.
                    rows = dtgsetting.Select(MLanguage.Global.language.GetString(441076));
                    if (rows.Length > 0) rows[0][MLanguage.Global.language.GetString(295218)] = tab_1_memoEdit_TEN.EditValue;
                    rows = dtgsetting.Select(MLanguage.Global.language.GetString(441108));
                    if (rows.Length > 0) rows[0][MLanguage.Global.language.GetString(295218)] = tab_1_textEdit_MST.EditValue;
                    rows = dtgsetting.Select(MLanguage.Global.language.GetString(441140));
                    if (rows.Length > 0) rows[0][MLanguage.Global.language.GetString(295218)] = tab_1_textEdit_DIACHI.EditValue;
                    rows = dtgsetting.Select(MLanguage.Global.language.GetString(441172));
                    if (rows.Length > 0) rows[0][MLanguage.Global.language.GetString(295218)] = tab_1_textEdit_DIENTHOAI.EditValue;
                    rows = dtgsetting.Select(MLanguage.Global.language.GetString(441204));
                    if (rows.Length > 0) rows[0][MLanguage.Global.language.GetString(295218)] = tab_1_textEdit_EMAIL.EditValue;
                    rows = dtgsetting.Select(MLanguage.Global.language.GetString(441236));
                    if (rows.Length > 0) rows[0][MLanguage.Global.language.GetString(295218)] = tab_1_textEdit_WEBSITE.EditValue;
                    rows = dtgsetting.Select(MLanguage.Global.language.GetString(441268));
                    // The logo is stored in the picture column, not the value column used by the
                    // other settings on this tab.
                    if (rows.Length > 0) rows[0][MLanguage.Global.language.GetString(295278)] = tab_1_pictureEdit_LOGO.EditValue;
                    // `GetChanges` returns null when no assigned value differs from what was
                    // loaded. In that case the branch falls through and the method returns false,
                    // and no success message is shown.
                    System.Data.DataTable changes1 = dtgsetting.GetChanges();
                    // `GetChanges` is a copy holding only the modified rows, and it is passed by
                    // ref so `UpdateDataset` can act on it. `dtgsetting` itself is not accepted
                    // here.
                    if (changes1 != null) return db.UpdateDataset(ref changes1, MLanguage.Global.language.GetString(441022));
                }
                else
                    if (xtraTabControl1.SelectedTabPage == xtraTabPage2)
                    {
                        // On this tab, numeric settings take the spin editor's `EditValue` as it
                        // is. Boolean settings are stored as the integers 1 and 0 rather than as
                        // true and false.
                        rows = dtgsetting.Select(MLanguage.Global.language.GetString(441300));
                        if (rows.Length > 0) rows[0][MLanguage.Global.language.GetString(295218)] = tab_2_spinEdit_lamtron.EditValue;
                        rows = dtgsetting.Select(MLanguage.Global.language.GetString(441332));
                        if (rows.Length > 0) rows[0][MLanguage.Global.language.GetString(295218)] = tab_2_spinEdit_ngaysua.EditValue;
                        rows = dtgsetting.Select(MLanguage.Global.language.GetString(441364));
                        if (rows.Length > 0) rows[0][MLanguage.Global.language.GetString(295218)] = tab_2_spinEdit_thapphan.EditValue;
                        rows = dtgsetting.Select(MLanguage.Global.language.GetString(441396));
                        if (rows.Length > 0) rows[0][MLanguage.Global.language.GetString(295218)] = tab_2_spinEdit_soluong.EditValue;
                        rows = dtgsetting.Select(MLanguage.Global.language.GetString(441428));
                        // A checked box stores 1 and a cleared box stores 0. For example, ticking
                        // `tab_2_checkEdit_VAT` puts the integer 1 in the value column.
                        if (rows.Length > 0) rows[0][MLanguage.Global.language.GetString(295218)] = tab_2_checkEdit_VAT.Checked ? 1 : 0;
                        rows = dtgsetting.Select(MLanguage.Global.language.GetString(441460));
                        if (rows.Length > 0) rows[0][MLanguage.Global.language.GetString(295218)] = tab_2_checkEdit_CK.Checked ? 1 : 0;
                        rows = dtgsetting.Select(MLanguage.Global.language.GetString(441556));
                        if (rows.Length > 0) rows[0][MLanguage.Global.language.GetString(295218)] = tab_2_checkEdit_MV.Checked ? 1 : 0;
                        rows = dtgsetting.Select(MLanguage.Global.language.GetString(441588));
                        if (rows.Length > 0) rows[0][MLanguage.Global.language.GetString(295218)] = tab_2_checkEdit_viewall.Checked ? 1 : 0;
                        rows = dtgsetting.Select(MLanguage.Global.language.GetString(441620));
                        if (rows.Length > 0) rows[0][MLanguage.Global.language.GetString(295218)] = tab_2_spinEdit_xemgiacu.EditValue;
                        rows = dtgsetting.Select(MLanguage.Global.language.GetString(441652));
                        if (rows.Length > 0) rows[0][MLanguage.Global.language.GetString(295218)] = tab_2_checkEdit_VATsauCK.Checked ? 1 : 0;
                        rows = dtgsetting.Select(MLanguage.Global.language.GetString(441684));
                        if (rows.Length > 0) rows[0][MLanguage.Global.language.GetString(295218)] = tab_2_checkEdit_cotCK.Checked ? 1 : 0;
                        rows = dtgsetting.Select(MLanguage.Global.language.GetString(441716));
                        if (rows.Length > 0) rows[0][MLanguage.Global.language.GetString(295218)] = tab_2_checkEdit_cotNocu.Checked ? 1 : 0;
                        rows = dtgsetting.Select(MLanguage.Global.language.GetString(441748));
                        if (rows.Length > 0) rows[0][MLanguage.Global.language.GetString(295218)] = tab_2_spinEdit_xemtonkho.EditValue;
                        rows = dtgsetting.Select(MLanguage.Global.language.GetString(441780));
                        if (rows.Length > 0) rows[0][MLanguage.Global.language.GetString(295218)] = tab_2_checkEdit_choChuyenkho.Checked ? 1 : 0;
                        rows = dtgsetting.Select(MLanguage.Global.language.GetString(441812));
                        if (rows.Length > 0) rows[0][MLanguage.Global.language.GetString(295218)] = tab_2_checkEdit_canhbaosoluong.Checked ? 1 : 0;
                        rows = dtgsetting.Select(MLanguage.Global.language.GetString(295368));
                        if (rows.Length > 0) rows[0][MLanguage.Global.language.GetString(295218)] = tab_2_checkEdit_intructiep.Checked ? 1 : 0;
                        rows = dtgsetting.Select(MLanguage.Global.language.GetString(441844));
                        if (rows.Length > 0) rows[0][MLanguage.Global.language.GetString(295218)] = tab_2_checkEdit_nhapngayphieu.Checked ? 1 : 0;
                        rows = dtgsetting.Select(MLanguage.Global.language.GetString(441876));
                        if (rows.Length > 0) rows[0][MLanguage.Global.language.GetString(295218)] = tab_2_checkEdit_cotMH.Checked ? 1 : 0;
                        rows = dtgsetting.Select(MLanguage.Global.language.GetString(441908));
                        if (rows.Length > 0) rows[0][MLanguage.Global.language.GetString(295218)] = tab_2_spinEdit_formmacdinh.EditValue;
                        rows = dtgsetting.Select(MLanguage.Global.language.GetString(441940));
                        if (rows.Length > 0) rows[0][MLanguage.Global.language.GetString(295218)] = tab_2_spinEdit_loaithanhtoan.EditValue;
                        rows = dtgsetting.Select(MLanguage.Global.language.GetString(441492));
                        if (rows.Length > 0) rows[0][MLanguage.Global.language.GetString(295218)] = tab_2_spinEdit_kieuphieu.EditValue;
                        rows = dtgsetting.Select(MLanguage.Global.language.GetString(441524));
                        if (rows.Length > 0) rows[0][MLanguage.Global.language.GetString(295218)] = tab_2_spinEdit_kieuloinhuan.EditValue;

                        // This uses the same change check as the first tab. If the user saves tab
                        // 2 without editing anything, `save` returns false.
                        System.Data.DataTable changes2 = dtgsetting.GetChanges();
                        if (changes2 != null) return db.UpdateDataset(ref changes2, MLanguage.Global.language.GetString(441022));
                    }
                    else
                        if (xtraTabControl1.SelectedTabPage == xtraTabPage4)
                        {
                            // This tab holds print-layout settings: a name, header and footer
                            // pictures, and two groups of seven text fields.
                            rows = dtgsetting.Select(MLanguage.Global.language.GetString(295188));
                            if (rows.Length > 0) rows[0][MLanguage.Global.language.GetString(295218)] = tab_4_memoEdit_TEN.EditValue;
                            rows = dtgsetting.Select(MLanguage.Global.language.GetString(295248));
                            if (rows.Length > 0)
                            {
                                // The header picture goes into the picture column. The value
                                // column is first reset to a default string from the language
                                // resource.
                                rows[0][MLanguage.Global.language.GetString(295278)] = tab_4_pictureEdit_header.EditValue;
                                // Resetting first means that clearing the picture also replaces
                                // any size that was stored before.
                                rows[0][MLanguage.Global.language.GetString(295218)] = MLanguage.Global.language.GetString(221653);
                                if (tab_4_pictureEdit_header.Image != null)
                                {
                                    // When an image is present, the value column gets the width,
                                    // then a looked-up separator string, then the height. `int +
                                    // string` concatenates, so an 800 by 120 image stores "800",
                                    // the separator, then "120".
                                    rows[0][MLanguage.Global.language.GetString(295218)] = tab_4_pictureEdit_header.Image.Size.Width + MLanguage.Global.language.GetString(441972) + tab_4_pictureEdit_header.Image.Size.Height;
                                }
                            }
                            rows = dtgsetting.Select(MLanguage.Global.language.GetString(295308));
                            if (rows.Length > 0)
                            {
                                rows[0][MLanguage.Global.language.GetString(295278)] = tab_4_pictureEdit_footer.EditValue;
                                rows[0][MLanguage.Global.language.GetString(295218)] = MLanguage.Global.language.GetString(221653);
                                if (tab_4_pictureEdit_footer.Image != null)
                                {
                                    // The footer follows the same rule as the header: the default
                                    // string when there is no image, otherwise width, separator
                                    // and height.
                                    rows[0][MLanguage.Global.language.GetString(295218)] = tab_4_pictureEdit_footer.Image.Size.Width + MLanguage.Global.language.GetString(441972) + tab_4_pictureEdit_footer.Image.Size.Height;
                                }
                            }
                            rows = dtgsetting.Select(MLanguage.Global.language.GetString(295338));
                            if (rows.Length > 0) rows[0][MLanguage.Global.language.GetString(295218)] = tab_4_textEdit_NOIKY.EditValue;

                            // These seven filters are each paired with the `QD_NK` text editor of
                            // the same index (1 to 7).
                            rows = dtgsetting.Select(MLanguage.Global.language.GetString(295428));
                            if (rows.Length > 0) rows[0][MLanguage.Global.language.GetString(295218)] = tab_4_textEdit_QD_NK_1.EditValue;
                            rows = dtgsetting.Select(MLanguage.Global.language.GetString(295488));
                            if (rows.Length > 0) rows[0][MLanguage.Global.language.GetString(295218)] = tab_4_textEdit_QD_NK_2.EditValue;
                            rows = dtgsetting.Select(MLanguage.Global.language.GetString(295548));
                            if (rows.Length > 0) rows[0][MLanguage.Global.language.GetString(295218)] = tab_4_textEdit_QD_NK_3.EditValue;
                            rows = dtgsetting.Select(MLanguage.Global.language.GetString(295608));
                            if (rows.Length > 0) rows[0][MLanguage.Global.language.GetString(295218)] = tab_4_textEdit_QD_NK_4.EditValue;
                            rows = dtgsetting.Select(MLanguage.Global.language.GetString(295668));
                            if (rows.Length > 0) rows[0][MLanguage.Global.language.GetString(295218)] = tab_4_textEdit_QD_NK_5.EditValue;
                            rows = dtgsetting.Select(MLanguage.Global.language.GetString(295728));
                            if (rows.Length > 0) rows[0][MLanguage.Global.language.GetString(295218)] = tab_4_textEdit_QD_NK_6.EditValue;
                            rows = dtgsetting.Select(MLanguage.Global.language.GetString(295788));
                            if (rows.Length > 0) rows[0][MLanguage.Global.language.GetString(295218)] = tab_4_textEdit_QD_NK_7.EditValue;

                            // The second group of seven maps the `QD_CD` editors, again by index.
                            // The filter strings for the two groups are separate resource entries.
                            rows = dtgsetting.Select(MLanguage.Global.language.GetString(295398));
                            if (rows.Length > 0) rows[0][MLanguage.Global.language.GetString(295218)] = tab_4_textEdit_QD_CD_1.EditValue;
                            rows = dtgsetting.Select(MLanguage.Global.language.GetString(295458));
                            if (rows.Length > 0) rows[0][MLanguage.Global.language.GetString(295218)] = tab_4_textEdit_QD_CD_2.EditValue;
                            rows = dtgsetting.Select(MLanguage.Global.language.GetString(295518));
                            if (rows.Length > 0) rows[0][MLanguage.Global.language.GetString(295218)] = tab_4_textEdit_QD_CD_3.EditValue;
                            rows = dtgsetting.Select(MLanguage.Global.language.GetString(295578));
                            if (rows.Length > 0) rows[0][MLanguage.Global.language.GetString(295218)] = tab_4_textEdit_QD_CD_4.EditValue;
                            rows = dtgsetting.Select(MLanguage.Global.language.GetString(295638));
                            if (rows.Length > 0) rows[0][MLanguage.Global.language.GetString(295218)] = tab_4_textEdit_QD_CD_5.EditValue;
                            rows = dtgsetting.Select(MLanguage.Global.language.GetString(295698));
                            if (rows.Length > 0) rows[0][MLanguage.Global.language.GetString(295218)] = tab_4_textEdit_QD_CD_6.EditValue;
                            rows = dtgsetting.Select(MLanguage.Global.language.GetString(295758));
                            if (rows.Length > 0) rows[0][MLanguage.Global.language.GetString(295218)] = tab_4_textEdit_QD_CD_7.EditValue;
                            // Header and footer are rewritten on every save of this tab. They may
                            // count as changes even when the pictures look the same, depending on
                            // how the column compares the stored values.
                            System.Data.DataTable changes4 = dtgsetting.GetChanges();
                            if (changes4 != null) return db.UpdateDataset(ref changes4, MLanguage.Global.language.GetString(441022));
                        }
                        else
                            if (xtraTabControl1.SelectedTabPage == xtraTabPage3)
                            {
                                // Each row on this tab carries two values: the spin editor's
                                // number in the value column and the check box's state in a second
                                // column.
                                rows = dtgsetting.Select(MLanguage.Global.language.GetString(371514));
                                if (rows.Length > 0)
                                {
                                    rows[0][MLanguage.Global.language.GetString(295218)] = spinEdit_tab3_hethang.EditValue;
                                    // Unlike tab 2, the check state is stored as a boolean, not as
                                    // 1 or 0.
                                    rows[0][MLanguage.Global.language.GetString(371546)] = checkEdit_tab3_hethang.Checked;
                                }
                                rows = dtgsetting.Select(MLanguage.Global.language.GetString(373968));
                                if (rows.Length > 0)
                                {
                                    rows[0][MLanguage.Global.language.GetString(295218)] = spinEdit_tab3_noNhacc.EditValue;
                                    rows[0][MLanguage.Global.language.GetString(371546)] = checkEdit_tab3_noNcc.Checked;
                                }
                                rows = dtgsetting.Select(MLanguage.Global.language.GetString(374470));
                                if (rows.Length > 0)
                                {
                                    rows[0][MLanguage.Global.language.GetString(295218)] = spinEdit_tab3_noKH.EditValue;
                                    rows[0][MLanguage.Global.language.GetString(371546)] = checkEdit_tab3_noKH.Checked;
                                }

                                // The final branch of the tab chain. It saves only when at least
                                // one of the three rows changed.
                                System.Data.DataTable changes3 = dtgsetting.GetChanges();
                                if (changes3 != null) return db.UpdateDataset(ref changes3, MLanguage.Global.language.GetString(441022));
                            }
            }
            catch (Exception ex)
            {
                // Any failure in loading, selecting, assigning or updating is logged here and not
                // rethrown. The method then falls through to return false.
                logger.Error(ex);
            }
            finally
            {
                // This runs on every path, including the early returns inside the try block, so
                // the wait dialog never outlives the call.
                if (wd != null) wd.Dispose();
            }
            // Reached when an exception was caught, when the selected tab had no changes, or when
            // no branch matched.
            return false;
        }
        /// <summary>
        /// Handles the save button and is also called from the Ctrl+S key handler. Despite the
        /// handler's name, the form stays open after saving.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnLuuThoat_Click(object sender, EventArgs e)
        {
            // The reloads and the confirmation run only when `save` returns true. A failed save or
            // a save with no changes shows nothing.
            if (save())
            {
                // The global settings are reloaded first and the print settings second, so other
                // forms read the values that were just stored.
                globalSetting.loadglobalSetting();
                globalPrint.loadSettingPrint();
                // The confirmation uses an information icon and a single OK button, and both its
                // text and caption come from the language resource.
                XtraMessageBox.Show(MLanguage.Global.language.GetString(441978), MLanguage.Global.language.GetString(24396), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        
        
        /// <summary>
        /// Closes the form without saving. Edits that were not saved are lost.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnThoat_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Keyboard shortcuts for the form. Receiving them while a child control has focus depends
        /// on the form's key preview setting.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void frmSetting_KeyDown(object sender, KeyEventArgs e)
        {
            // Setting `DialogResult` closes the form when it was shown modally. Ctrl+S goes
            // through the same handler as the save button, so it gets the same message and the
            // same reloads.
            if (e.KeyCode == Keys.Escape) this.DialogResult = DialogResult.Cancel;
            else if (e.Control && e.KeyCode == Keys.S) btnLuuThoat_Click(sender, e);
        }

        /// <summary>
        /// This is the standard WinForms disposal pattern: designer components are released only
        /// when disposing, then the base form cleans up.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // `components` can be null if the designer created no components that need disposal.
            // The null check prevents an exception in that case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
