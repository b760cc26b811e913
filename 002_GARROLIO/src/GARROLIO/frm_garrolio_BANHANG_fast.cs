/*
 * A WinForms sales-entry screen: scanning a barcode or picking a product adds a line to the grid,
 * and each change recomputes thanhtien, per-line VAT and the on-screen totals. On print or save,
 * it writes one garrolioSOCAI header row, its garrolioSOCAI_CT detail rows and one
 * kttienmat_phieuthuchi row holding the payable total, then opens the print form. btnPrint.Tag
 * carries the id of the last saved header. An empty Tag makes the next save create a new record,
 * and a set Tag makes it reload and update that record. clear() resets the Tag and the grid for a
 * new sale.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using DataAccess;

using log4net;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraPrinting.Preview;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.Utils;
using DevExpress.Utils.Localization;
using DevExpress.Utils.Commands;

namespace GARROLIO
{
	public class frm_garrolio_BANHANG_fast : frmGlobal
	{
		/// <summary>
		/// Fixed at 2 by the constructor and written as khachhangID on both the header row and the
		/// kttienmat_phieuthuchi row.
		/// </summary>
		object maKH;
		/// <summary>
		/// Set by loadCombo and checked in save(), which refuses to save while it is null.
		/// </summary>
		object maKHO;
		/// <summary>
		/// Product list loaded once by loadCombo. It backs the grid lookup editor and every barcode
		/// and sanphamID lookup on this form.
		/// </summary>
		DataTable dtSanPham;
		clsSanPham clsSP;
		/// <summary>
		/// Becomes true after any successful save through btnLuu_Click and is never reset here.
		/// </summary>
		public bool changed=false;

		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.PanelControl panelControl4;
		private DevExpress.XtraGrid.GridControl gridControl_dm;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView_dm;		
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn_donvitinh;
		private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit_donvitinh;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn_sanpham;
		private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit repositoryItemGridLookUpEdit_sanpham;
		private DevExpress.XtraGrid.Views.Grid.GridView repositoryItemGridLookUpEdit1View;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn_dongia;
		private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit2;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn_thanhtien;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn_soluong;
		private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit3;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn_thuevat;
		private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit1;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn_chietkhau;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit_sanpham;
		private DevExpress.XtraEditors.SpinEdit spinEdit_tienthanhtoan;
		private DevExpress.XtraEditors.SpinEdit spinEdit_tienchietkhau;
		private DevExpress.XtraEditors.LabelControl labelControl9;
		private DevExpress.XtraEditors.SpinEdit spinEdit_tienvat;
		private DevExpress.XtraEditors.SpinEdit spinEdit_tienhang;
		private DevExpress.XtraEditors.LabelControl labelControl12;
		private DevExpress.XtraEditors.LabelControl labelControl11;
		private DevExpress.XtraEditors.ButtonEdit buttonEdit_barcode;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.SimpleButton btnThoat;
		private DevExpress.XtraEditors.SimpleButton btnPrint;
		private DevExpress.XtraEditors.SimpleButton btnLuu;
		private DevExpress.XtraEditors.SimpleButton btnMoi;
		private DevExpress.XtraEditors.LabelControl labelControl18;

		public frm_garrolio_BANHANG_fast()
		{
			InitializeComponent();
			_form_name = "frm_garrolio_BANHANG_fast";

			// Every sale saved from this form uses this customer value.
			maKH = 2;	
			maKHO = null;
			dtSanPham = null;
			clsSP = new clsSanPham();

			// Money editors use the sothapphanST mask and the quantity editor uses sothapphanSL,
			// both read from globalSetting when the form is built.
			repositoryItemSpinEdit2.Mask.EditMask =  globalSetting.sothapphanST;
			repositoryItemSpinEdit3.Mask.EditMask =  globalSetting.sothapphanSL;
			spinEdit_tienchietkhau.Properties.Mask.EditMask = globalSetting.sothapphanST;
			spinEdit_tienhang.Properties.Mask.EditMask = globalSetting.sothapphanST;
			spinEdit_tienvat.Properties.Mask.EditMask = globalSetting.sothapphanST;
			spinEdit_tienthanhtoan.Properties.Mask.EditMask = globalSetting.sothapphanST;
		}
		/// <summary>
		/// Button states come from the inherited _is_add, _is_edit and _is_print flags. loadCombo
		/// runs before clear so dtSanPham exists before the barcode box gets focus.
		/// </summary>
		private void frm_garrolio_BANHANG_fast_Load(object sender, EventArgs e)
		{			
			btnMoi.Enabled = _is_add;
            btnLuu.Enabled = (_is_add || _is_edit);
			btnPrint.Enabled = _is_print;
			loadCombo();
			clear();	
		}

		/// <summary>
		/// Shows a wait dialog while it reads the stock location and the product list. Any failure
		/// is logged and leaves maKHO or dtSanPham as they were, so both can stay null.
		/// </summary>
		private void loadCombo()
		{
			if (wd != null)
				wd.Dispose();
			wd = new DevExpress.Utils.WaitDialogForm("cho_in", "loading");

			TopMost = false;
			try
			{
				DataSet ds = db.getDataSet("select top 1 * from garrolioKHO");
				// The first garrolioKHO row found becomes the stock location for every sale on this
				// screen.
				if (ds.Tables[0] != null && ds.Tables[0].Rows.Count>0)
					maKHO = ds.Tables[0].Rows[0]["khoID"];	            

				// Only products matching one of the two LOAIDANHMUCID/LOAISANPHAMID pairs are
				// offered in the lookup and found by barcode.
				dtSanPham = db.getDataTable("select * from v_sanpham where (LOAIDANHMUCID = 1 and LOAISANPHAMID = 1) or (LOAIDANHMUCID = 2 and LOAISANPHAMID = 3)");				
				repositoryItemGridLookUpEdit_sanpham.DataSource = dtSanPham;
			}
			catch (Exception exx)
			{
				logger.Error(exx);
			}
			finally
			{
				if (wd != null)
					wd.Dispose();
			}
		}


		/// <summary>
		/// Resets the form for a new sale. Clearing btnPrint.Tag makes the next save create a new
		/// header instead of updating the last one.
		/// </summary>
		private void clear()
		{
			try
			{
				spinEdit_tienhang.EditValue = 0;
				spinEdit_tienvat.EditValue = 0;
				spinEdit_tienchietkhau.EditValue = 0;
				spinEdit_tienthanhtoan.EditValue = 0;
				btnPrint.Tag = "";
				buttonEdit_barcode.EditValue = null;

				buttonEdit_barcode.Focus();
				buttonEdit_barcode.Select();

				// The always-false filter returns the view's columns with no rows, giving the grid
				// an empty table with the right schema to add lines to.
				gridControl_dm.DataSource = db.getDataTable("select * from v_garrolioSOCAI_CTTEMP where 1 = 0");				
		
			}
			catch(Exception exx)
			{
				logger.Error(exx);
			}
		}

		/// <summary>
		/// Clears the barcode Tag, refocuses the box and selects all its text, so the next scan
		/// replaces the previous code.
		/// </summary>
		private void sudungmavach()
		{
			buttonEdit_barcode.Tag = "";			
			buttonEdit_barcode.Focus();
			buttonEdit_barcode.Select();
			buttonEdit_barcode.SelectionStart =0;
			buttonEdit_barcode.SelectionLength = buttonEdit_barcode.Text.Length;

		}
		/// <summary>
		/// Fires on every edit of the box. A line is added only when the whole trimmed text equals
		/// some product's mavach.
		/// </summary>
		private void buttonEdit_barcode_EditValueChanged(object sender, EventArgs e)
		{
			loadSPmavach();
		}
		private void loadSPmavach()
		{
			try
			{
				// Apostrophes are removed because the code is placed inside a quoted
				// DataTable.Select filter.
				string mavach = buttonEdit_barcode.Text.Trim().Replace("'","");
				if (mavach  == "")
					return;
				// When several products share a code, only the first match is used.
				DataRow[] rows = dtSanPham.Select("mavach = '" + mavach + "'");
				if (rows.Length > 0)
				{
					buttonEdit_barcode.Tag = rows[0]["sanphamID"];
					addSPmavach();
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Adds the product whose sanphamID is in the barcode Tag. If a line for it already exists,
		/// that line's quantity goes up by one, so scanning twice gives one line with soluong 2.
		/// Example: a line at 3 × 15000 becomes 4 × 15000 = 60000. Errors are silently ignored.
		/// </summary>
		private void addSPmavach()
		{
			try
			{
				if (buttonEdit_barcode.Tag + "" != "" && gridControl_dm.DataSource != null)
				{
					DataTable tableChitiet = (DataTable)gridControl_dm.DataSource;
					DataRow[] rows = tableChitiet.Select("sanphamID = " + buttonEdit_barcode.Tag);

					if (rows.Length>0)
					{
						rows[0]["soluong"]=Convert.ToDecimal(rows[0]["soluong"]) + 1	;
						if (rows[0]["soluong"] + "" != "" && rows[0]["dongia"] + "" != "")
						{
							rows[0]["thanhtien"]=Convert.ToDecimal(rows[0]["soluong"]) * Convert.ToDecimal(rows[0]["dongia"]);
						}
					}
					else
					{	
						// A new line takes dongia from the product's giavon column, starting with
						// quantity 1, zero thuevat and zero chietkhau.
						rows = dtSanPham.Select("sanphamID = " + buttonEdit_barcode.Tag);
						if (rows.Length>0)
						{					
							DataRow row = tableChitiet.NewRow();
							row["sanphamID"] = rows[0]["sanphamID"];
							row["tensanpham"] = rows[0]["tensanpham"];
							row["donvitinhID"] = rows[0]["donvitinhID"];
							row["soluong"] = 1;
							row["dongia"] = rows[0]["giavon"];
							if (row["soluong"] + "" != "" && row["dongia"] + "" != "")
							{
								row["thanhtien"]=Convert.ToDecimal(row["soluong"]) * Convert.ToDecimal(row["dongia"]);
							}
							row["heSoQuyDoi"]=1;
							row["thuevat"]=0;
							row["chietkhau"]=0;
							tableChitiet.Rows.Add(row);
						}
					}
					// Moves focus and selection to the line just added or incremented, then
					// recomputes totals and readies the box for the next scan.
					int tmp = gridView_dm.LocateByValue("sanphamID", buttonEdit_barcode.Tag);
					gridView_dm.ClearSelection();
					gridView_dm.FocusedRowHandle = tmp;
					gridView_dm.SelectRow(tmp);  
					TinhThue();
					sudungmavach();
				}
			}
			catch
			{
			}

		}
		/// <summary>
		/// Sums every live line into the on-screen totals and writes each line's VAT amount into
		/// its thuevats column. Deleted rows are skipped because their fields cannot be read, and
		/// so are rows with no sanphamID. With VATsauCK, a line of 200000 at 10% chietkhau and 10%
		/// thuevat gives VAT (200000 − 20000) × 10/100 = 18000. Without it, the same line gives
		/// 20000.
		/// </summary>
		private void TinhThue()
		{
			try
			{
				if (gridControl_dm.DataSource == null)
					return;
				// Commits any cell still being edited, so the value just typed is in the table
				// before summing.
				gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(NavigatorButtonType.EndEdit);
				
				DataTable tableChitiet = (DataTable)gridControl_dm.DataSource;

				decimal tienhang = 0;
				decimal tienvat = 0;
				decimal tienchietkhau = 0;
				for (int i = 0; i < tableChitiet.Rows.Count; i++)
				{
					if (tableChitiet.Rows[i].RowState == DataRowState.Deleted)
						continue;
					if (tableChitiet.Rows[i]["sanphamID"] + "" == "")
						continue;
					decimal thanhtien = tableChitiet.Rows[i]["thanhtien"] + "" != "" ? Convert.ToDecimal(tableChitiet.Rows[i]["thanhtien"]) : 0;
					tienhang += thanhtien;					
					decimal thuevat = tableChitiet.Rows[i]["thuevat"] + "" != "" ? Convert.ToDecimal(tableChitiet.Rows[i]["thuevat"]) : 0;
					if (globalSetting.VATsauCK)
					{
						decimal chietkhau = tableChitiet.Rows[i]["chietkhau"] + "" != "" ? Convert.ToDecimal(tableChitiet.Rows[i]["chietkhau"]) : 0;
						chietkhau = thanhtien*chietkhau/100;
						tienvat += (thanhtien-chietkhau)* thuevat/100;
						tableChitiet.Rows[i]["thuevats"] = (thanhtien-chietkhau)* thuevat/100;
					}
					else
					{
						tienvat += thanhtien * thuevat/100;
						tableChitiet.Rows[i]["thuevats"] = thanhtien * thuevat/100;
					}
				}

				spinEdit_tienhang.Value = tienhang;
				spinEdit_tienvat.Value = tienvat;
				// tienchietkhau is not changed from zero in this method, so the payable amount
				// equals tienhang plus tienvat. Per-line chietkhau only lowers the VAT base.
				spinEdit_tienthanhtoan.EditValue = tienhang + tienvat - tienchietkhau;
								
			}
			catch
			{
			}
		}

		/// <summary>
		/// Handles cell edits by column name. A product change refills the line from dtSanPham, a
		/// quantity or price change recomputes thanhtien, and a VAT or discount change only
		/// recomputes totals.
		/// </summary>
		private void gridView_dm_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			try
			{
				if (e.Column.Name == "gridColumn_sanpham")
				{
					gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(NavigatorButtonType.EndEdit);
					DataRow currentRow = gridView_dm.GetDataRow(gridView_dm.FocusedRowHandle);
					if (currentRow == null || currentRow["sanphamID"] + "" == "")
						return;
					DataRow[] rows = dtSanPham.Select("sanphamID = " + currentRow["sanphamID"]);
					if (rows.Length>0)
					{
						currentRow["tensanpham"] = rows[0]["tensanpham"];
						currentRow["donvitinhID"] = rows[0]["donvitinhID"];
						// An existing quantity is kept when the product changes, and a blank one
						// becomes 1. dongia is always reset to the new product's giavon, replacing
						// any price typed earlier.
						currentRow["soluong"] = currentRow["soluong"]+"" != "" ? currentRow["soluong"] : 1;
						currentRow["dongia"] = rows[0]["giavon"];
						if (currentRow["soluong"] + "" != "" && currentRow["dongia"] + "" != "")
						{
							currentRow["thanhtien"]=Convert.ToDecimal(currentRow["soluong"]) * Convert.ToDecimal(currentRow["dongia"]);
						}						
						currentRow["heSoQuyDoi"]=1;
						currentRow["thuevat"]=currentRow["thuevat"] +"" != "" ? currentRow["thuevat"] : 0;
						currentRow["chietkhau"]=currentRow["chietkhau"] +"" != "" ? currentRow["chietkhau"] : 0;

						TinhThue();
					}					
				}
				else if (e.Column.Name == "gridColumn_soluong" || e.Column.Name == "gridColumn_dongia")
				{
					
					gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(NavigatorButtonType.EndEdit);
					DataRow currentRow = gridView_dm.GetDataRow(gridView_dm.FocusedRowHandle);
					if (currentRow == null)
						return;
					// Blank quantity or price becomes 0, so thanhtien is never left stale. For
					// example, clearing soluong on a 5 × 1000 line gives 0.
					if (currentRow["soluong"] + "" == "")
						currentRow["soluong"] = 0;
					if (currentRow["dongia"] + "" == "")
						currentRow["dongia"] = 0;
					if (currentRow["soluong"] + "" != "" && currentRow["dongia"] + "" != "")
					{
						currentRow["thanhtien"]=Convert.ToDecimal(currentRow["soluong"]) * Convert.ToDecimal(currentRow["dongia"]);
						TinhThue();
					}
				}
				else if (e.Column.Name == "gridColumn_thuevat" || e.Column.Name == "gridColumn_chietkhau")
				{
					TinhThue();
				}
			}
			catch (Exception exx)
			{
				logger.Error(exx);
			}
		}

		private void btnMoi_Click(object sender, EventArgs e)
		{			
			clear();
		}

		/// <summary>
		/// Takes over the navigator's Remove button so the row is removed first and the totals are
		/// recomputed afterwards.
		/// </summary>
		private void gridControl_dm_EmbeddedNavigator_ButtonClick(object sender, DevExpress.XtraEditors.NavigatorButtonClickEventArgs e)
		{
			if (e.Button.ButtonType == NavigatorButtonType.Remove)
			{
				e.Handled = true;
				gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(NavigatorButtonType.Remove);
				TinhThue();
			}
		}

		/// <summary>
		/// Form-level shortcuts: F5 starts a new sale, F9 returns to the barcode box, F8 deletes
		/// the focused line, and F12 runs print, which saves first.
		/// </summary>
		private void frm_garrolio_BANHANG_fast_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyValue == (int)Keys.F5)
			{
				clear();
			}
			else if (e.KeyValue == (int)Keys.F9)
			{
				sudungmavach();
			}
			else if (e.KeyValue == (int)Keys.F8)
			{
				// Only non-negative row handles are deleted, so a focused new-item row is left
				// alone.
				if (gridView_dm.FocusedRowHandle >-1)
					gridView_dm.DeleteRow(gridView_dm.FocusedRowHandle);
				gridControl_dm.Focus();
				TinhThue();
			}
			else if (e.KeyValue == (int)Keys.F12)
				btnPrint_Click(sender, e);			
		}

		/// <summary>
		/// btnLuu is hidden in the designer, so saving normally happens through btnPrint_Click,
		/// which calls this handler.
		/// </summary>
		private void btnLuu_Click(object sender, EventArgs e)
		{
            if (!_is_add && !_is_edit)
				return;
            if (save())
            {                
                changed = true;
            }
		}

		/// <summary>
		/// Both creating and updating require _is_add. Returns true only when the header, details
		/// and kttienmat_phieuthuchi rows have all been written. The wait dialog is closed before
		/// each error message box.
		/// </summary>
		private bool save()
		{
            if (!_is_add)
                return false;
            if ((globalUser.nhanvienID + "") == "" || (globalUser.nhanvienID + "") == "0")
            {
                if (wd != null)
                    wd.Dispose();
                XtraMessageBox.Show("Hiện nhân viên chưa tồn tại hoặc bạn chưa đăng nhập với một nhân viên nào!", "Lỗi chức năng", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // maKHO comes from the first garrolioKHO row read at load. If that table was empty it stays
            // null, and every sale is refused here.
            if (maKHO + "" == "")
            {
                if (wd != null)
                    wd.Dispose();
                XtraMessageBox.Show("Hiện nhân viên hiện tại chưa được phân kho bán hàng, bạn phải được cung cấp để có thể bán hàng!", "Lỗi chức năng", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (wd != null)
                wd.Dispose();
            wd = new DevExpress.Utils.WaitDialogForm("cho_in", "loading");

            TopMost = false;
            try
            {                
                gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(NavigatorButtonType.EndEdit);
                TinhThue();

                DateTime now = db.GetServerDateTime();

                string sql = "";
                // A non-empty Tag reloads the last saved header for update. Otherwise a new id is
                // generated from createPhieuHang and a fresh row is fetched with that key.
                if (btnPrint.Tag + "" != "")
                    sql = "exec sp_getbyid 'garrolioSOCAI'," + btnPrint.Tag;
                else
                {
                    string newid = clsSP.createPhieuHang(211, now);
                    sql = "exec sp_getNew_1key 'garrolioSOCAI','" + newid + "'";
                }
                DataTable table = db.getDataTable(sql);
                if (table == null || table.Rows.Count == 0)
                    return false;
                DataRow row = table.Rows[0];
                row["ngaytao"] = now;                
                row["nguoiTao"] = globalUser.nhanvienID;                
                row["khoID"] = maKHO;
                row["khachhangID"] = maKH;
                row["donvitringID"] = "136"; 
                row["loaitienID"] = "1";
                row["tienhang"] = spinEdit_tienhang.EditValue;
                row["tienthue"] = spinEdit_tienvat.EditValue;
                row["chietkhauthem"] = spinEdit_tienchietkhau.EditValue;
                row["tongtien"] = spinEdit_tienthanhtoan.EditValue;
                row["lydoxuat"] = "";
                row["loaixuatID"] = "205"; 
                row["isRowDetail"] = false;					

                // Only changed columns are sent, and the same sql string serves as the select
                // command for the update.
                DataTable tbChange = table.GetChanges();
                if (tbChange != null)
                    db.UpdateDataset(ref tbChange, sql);


                DataTable tableChitiet = (DataTable)gridControl_dm.DataSource;
                if (tableChitiet != null)
                {
                    // The loop runs backwards because deleting an Added row removes it from Rows,
                    // which would shift later indices.
                    for (int i = tableChitiet.Rows.Count - 1; i >= 0; i--)
                    {
                        if (tableChitiet.Rows[i].RowState == DataRowState.Added || tableChitiet.Rows[i].RowState == DataRowState.Modified)
                        {
                            // Lines without a product are dropped, and new lines get the header's
                            // garrolioSOCAIId before they are written.
                            if (tableChitiet.Rows[i]["sanphamID"] + "" == "")
                                tableChitiet.Rows[i].Delete();
                            else if (tableChitiet.Rows[i]["garrolioSOCAIId"] + "" == "")
                                tableChitiet.Rows[i]["garrolioSOCAIId"] = row["garrolioSOCAIId"];
                        }
                    }
                }

                tbChange = tableChitiet.GetChanges();
                if (tbChange != null)
                    db.UpdateDataset(ref tbChange, "select * from garrolioSOCAI_CT where 1 = 0");


                object PHIEUTHU_ID;
                // At most one kttienmat_phieuthuchi row is kept per header. It is reused when
                // found and created with a new createPhieuThuChi id otherwise.
                sql = "select top 1 PHIEUTHUCHIID from kttienmat_phieuthuchi where garrolioSOCAIId = " + row["garrolioSOCAIId"];
                PHIEUTHU_ID = db.getObject(sql);

                if (PHIEUTHU_ID + "" != "")
                    sql = "exec sp_getbyid 'kttienmat_phieuthuchi'," + PHIEUTHU_ID;
                else
                {
                    string newid = clsSP.createPhieuThuChi(230, now);
                    sql = "exec sp_getNew_1key 'kttienmat_phieuthuchi','" + newid + "'";
                }
                DataTable tablePT = db.getDataTable(sql);
                if (tablePT == null || tablePT.Rows.Count == 0)
                    return false;
                DataRow rowPT = tablePT.Rows[0];
                rowPT["garrolioSOCAIId"] = row["garrolioSOCAIId"];
                // The record's tienhang takes the payable total, defaulting to 0 when the editor
                // is empty.
                rowPT["tienhang"] = spinEdit_tienthanhtoan.EditValue + "" == "" ? 0 : spinEdit_tienthanhtoan.EditValue;
                rowPT["ngaytao"] = now;
                rowPT["nguoiTao"] = globalUser.nhanvienID;
                rowPT["khachhangID"] = maKH;
                rowPT["noidungthuchi"] = "";
                rowPT["lydoxuat"] = "";
                rowPT["taikhoanchi"] = "";
                rowPT["loaitienID"] = "1";

                tbChange = tablePT.GetChanges();
                if (tbChange != null)
                    db.UpdateDataset(ref tbChange, sql);

                

                // The create/update prefix must be chosen before the Tag is overwritten on the
                // next line.
                globalFunction.LogHistory((btnPrint.Tag + "" == "" ? "create: " : "update: ") + row["sale_code"]);

                btnPrint.Tag = row["garrolioSOCAIId"];
                // Rebinding to the saved detail rows leaves them unchanged, so a later save writes
                // only new edits to the same header.
                gridControl_dm.DataSource = db.getDataTable("select * from v_garrolioSOCAI_CT where garrolioSOCAIId = " + row["garrolioSOCAIId"]);
                return true;
            }
            catch (Exception exx)
            {
                logger.Error(exx);
                return false;
            }
            finally
            {
                if (wd != null)
                    wd.Dispose();
            }			
		}		

		/// <summary>
		/// Saves first and opens the print form only when btnPrint.Tag holds a saved header id,
		/// which means at least one save has succeeded.
		/// </summary>
		private void btnPrint_Click(object sender, EventArgs e)
		{			
			if (!_is_print)
				return;
			btnLuu_Click(sender, e);
			if (btnPrint.Tag + "" != "")
			{
				frmPrintPhieu f = new frmPrintPhieu();
				f.type = 25;
				f.ID_PHIEU_HANG = btnPrint.Tag;
				f.ShowDialog();
			}
		}

		private void btnThoat_Click(object sender, EventArgs e)
		{
			this.Close();			
		}

		/// <summary>
		/// The add and sub buttons on the quantity editor go through SetFocusedRowCellValue, so
		/// CellValueChanged recomputes thanhtien and totals. sub stops at 1 and never goes to zero
		/// or below.
		/// </summary>
		private void repositoryItemSpinEdit3_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			if (e.Button.Tag + "" == "add")
			{
				DataRow currentRow = gridView_dm.GetDataRow(gridView_dm.FocusedRowHandle);
				if (currentRow == null)
					return;
				gridView_dm.SetFocusedRowCellValue("soluong", (currentRow["soluong"] + "" == "" ? 0 : Convert.ToDecimal(currentRow["soluong"])) +1);
			}
			else if (e.Button.Tag + "" == "sub")
			{
				DataRow currentRow = gridView_dm.GetDataRow(gridView_dm.FocusedRowHandle);
				if (currentRow == null)
					return;
				if (currentRow["soluong"] + "" != "" && Convert.ToDecimal(currentRow["soluong"]) > 1)
					gridView_dm.SetFocusedRowCellValue("soluong", Convert.ToDecimal(currentRow["soluong"])-1);
			}
		}

		/// <summary>
		/// Selects the whole barcode text on click, so typing or scanning replaces it.
		/// </summary>
		private void buttonEdit_barcode_Click(object sender, EventArgs e)
		{
			buttonEdit_barcode.SelectionStart =0;
			buttonEdit_barcode.SelectionLength = buttonEdit_barcode.Text.Length;
		}
		/// <summary>
		/// Widens the product popup to the editor width plus 200 pixels and keeps its current
		/// height.
		/// </summary>
		private void repositoryItemGridLookUpEdit_sanpham_QueryPopUp(object sender, CancelEventArgs e)
		{

			GridLookUpEdit lue = (GridLookUpEdit)sender;
			RepositoryItemGridLookUpEdit rilue = lue.Properties;
			rilue.PopupFormSize = new Size(lue.Width + 200, rilue.PopupFormSize.Height);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer setup for layout and event wiring. btnLuu and the tienhang, tienvat and
		/// tienchietkhau editors are created hidden, so only the payable total is shown.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_garrolio_BANHANG_fast));
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.btnThoat = new DevExpress.XtraEditors.SimpleButton();
			this.btnPrint = new DevExpress.XtraEditors.SimpleButton();
			this.btnLuu = new DevExpress.XtraEditors.SimpleButton();
			this.btnMoi = new DevExpress.XtraEditors.SimpleButton();
			this.spinEdit_tienthanhtoan = new DevExpress.XtraEditors.SpinEdit();
			this.spinEdit_tienchietkhau = new DevExpress.XtraEditors.SpinEdit();
			this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
			this.spinEdit_tienvat = new DevExpress.XtraEditors.SpinEdit();
			this.spinEdit_tienhang = new DevExpress.XtraEditors.SpinEdit();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
			this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
			this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
			this.buttonEdit_barcode = new DevExpress.XtraEditors.ButtonEdit();
			this.gridControl_dm = new DevExpress.XtraGrid.GridControl();
			this.gridView_dm = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumn_donvitinh = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemPopupContainerEdit_donvitinh = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
			this.gridColumn_sanpham = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemGridLookUpEdit_sanpham = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
			this.repositoryItemGridLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn_dongia = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemSpinEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.gridColumn_thanhtien = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn_soluong = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemSpinEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.gridColumn_thuevat = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.gridColumn_chietkhau = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemLookUpEdit_sanpham = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spinEdit_tienthanhtoan.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEdit_tienchietkhau.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEdit_tienvat.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEdit_tienhang.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
			this.panelControl4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.buttonEdit_barcode.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl_dm)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView_dm)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit_donvitinh)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit_sanpham)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1View)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_sanpham)).BeginInit();
			this.SuspendLayout();
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.btnThoat);
			this.panelControl1.Controls.Add(this.btnPrint);
			this.panelControl1.Controls.Add(this.btnLuu);
			this.panelControl1.Controls.Add(this.btnMoi);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelControl1.Location = new System.Drawing.Point(758, 5);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(127, 540);
			this.panelControl1.TabIndex = 0;
			// 
			// btnThoat
			// 
			this.btnThoat.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
			this.btnThoat.Appearance.Options.UseFont = true;
			this.btnThoat.Image = global::GARROLIO.Properties.Resources.stop;
			this.btnThoat.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
			this.btnThoat.Location = new System.Drawing.Point(8, 165);
			this.btnThoat.Name = "btnThoat";
			this.btnThoat.Size = new System.Drawing.Size(111, 51);
			this.btnThoat.TabIndex = 7;
			this.btnThoat.Text = "Thoát";
			this.btnThoat.ToolTip = "Thoát";
			this.btnThoat.Click += new System.EventHandler(this.btnThoat_Click);
			// 
			// btnPrint
			// 
			this.btnPrint.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
			this.btnPrint.Appearance.Options.UseFont = true;
			this.btnPrint.Enabled = false;
			this.btnPrint.Image = global::GARROLIO.Properties.Resources.printer;
			this.btnPrint.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
			this.btnPrint.Location = new System.Drawing.Point(8, 71);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(111, 55);
			this.btnPrint.TabIndex = 6;
			this.btnPrint.Text = "In";
			this.btnPrint.ToolTip = "In phiếu (F12)";
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// btnLuu
			// 
			this.btnLuu.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
			this.btnLuu.Appearance.Options.UseFont = true;
			this.btnLuu.Image = ((System.Drawing.Image)(resources.GetObject("btnLuu.Image")));
			this.btnLuu.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
			this.btnLuu.Location = new System.Drawing.Point(8, 365);
			this.btnLuu.Name = "btnLuu";
			this.btnLuu.Size = new System.Drawing.Size(111, 23);
			this.btnLuu.TabIndex = 6;
			this.btnLuu.Text = "Lưu";
			this.btnLuu.ToolTip = "Lưu";
			this.btnLuu.Visible = false;
			this.btnLuu.Click += new System.EventHandler(this.btnLuu_Click);
			// 
			// btnMoi
			// 
			this.btnMoi.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
			this.btnMoi.Appearance.Options.UseFont = true;
			this.btnMoi.Image = global::GARROLIO.Properties.Resources.addnew;
			this.btnMoi.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
			this.btnMoi.Location = new System.Drawing.Point(8, 14);
			this.btnMoi.Name = "btnMoi";
			this.btnMoi.Size = new System.Drawing.Size(111, 51);
			this.btnMoi.TabIndex = 5;
			this.btnMoi.Text = "Mới";
			this.btnMoi.ToolTip = "Tạo mới (F5)";
			this.btnMoi.Click += new System.EventHandler(this.btnMoi_Click);
			// 
			// spinEdit_tienthanhtoan
			// 
			this.spinEdit_tienthanhtoan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.spinEdit_tienthanhtoan.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.spinEdit_tienthanhtoan.Location = new System.Drawing.Point(511, 476);
			this.spinEdit_tienthanhtoan.Name = "spinEdit_tienthanhtoan";
			this.spinEdit_tienthanhtoan.Properties.Appearance.BackColor = System.Drawing.Color.LightSteelBlue;
			this.spinEdit_tienthanhtoan.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
			this.spinEdit_tienthanhtoan.Properties.Appearance.ForeColor = System.Drawing.Color.Brown;
			this.spinEdit_tienthanhtoan.Properties.Appearance.Options.UseBackColor = true;
			this.spinEdit_tienthanhtoan.Properties.Appearance.Options.UseFont = true;
			this.spinEdit_tienthanhtoan.Properties.Appearance.Options.UseForeColor = true;
			this.spinEdit_tienthanhtoan.Properties.AutoHeight = false;
			this.spinEdit_tienthanhtoan.Properties.Mask.EditMask = null;
			this.spinEdit_tienthanhtoan.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.spinEdit_tienthanhtoan.Properties.ReadOnly = true;
			this.spinEdit_tienthanhtoan.Size = new System.Drawing.Size(227, 50);
			this.spinEdit_tienthanhtoan.TabIndex = 21;
			// 
			// spinEdit_tienchietkhau
			// 
			this.spinEdit_tienchietkhau.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.spinEdit_tienchietkhau.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.spinEdit_tienchietkhau.Location = new System.Drawing.Point(352, 502);
			this.spinEdit_tienchietkhau.Name = "spinEdit_tienchietkhau";
			this.spinEdit_tienchietkhau.Properties.Appearance.BackColor = System.Drawing.Color.Lavender;
			this.spinEdit_tienchietkhau.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.spinEdit_tienchietkhau.Properties.Appearance.Options.UseBackColor = true;
			this.spinEdit_tienchietkhau.Properties.Appearance.Options.UseFont = true;
			this.spinEdit_tienchietkhau.Properties.Mask.EditMask = null;
			this.spinEdit_tienchietkhau.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.spinEdit_tienchietkhau.Properties.ReadOnly = true;
			this.spinEdit_tienchietkhau.Size = new System.Drawing.Size(31, 24);
			this.spinEdit_tienchietkhau.TabIndex = 20;
			this.spinEdit_tienchietkhau.Visible = false;
			// 
			// labelControl9
			// 
			this.labelControl9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.labelControl9.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
			this.labelControl9.Location = new System.Drawing.Point(402, 497);
			this.labelControl9.Name = "labelControl9";
			this.labelControl9.Size = new System.Drawing.Size(67, 14);
			this.labelControl9.TabIndex = 22;
			this.labelControl9.Text = "Tiền chiết khấu";
			this.labelControl9.Visible = false;
			// 
			// spinEdit_tienvat
			// 
			this.spinEdit_tienvat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.spinEdit_tienvat.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.spinEdit_tienvat.Location = new System.Drawing.Point(352, 472);
			this.spinEdit_tienvat.Name = "spinEdit_tienvat";
			this.spinEdit_tienvat.Properties.Appearance.BackColor = System.Drawing.Color.Lavender;
			this.spinEdit_tienvat.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.spinEdit_tienvat.Properties.Appearance.Options.UseBackColor = true;
			this.spinEdit_tienvat.Properties.Appearance.Options.UseFont = true;
			this.spinEdit_tienvat.Properties.Mask.EditMask = null;
			this.spinEdit_tienvat.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.spinEdit_tienvat.Properties.ReadOnly = true;
			this.spinEdit_tienvat.Size = new System.Drawing.Size(31, 24);
			this.spinEdit_tienvat.TabIndex = 19;
			this.spinEdit_tienvat.Visible = false;
			// 
			// spinEdit_tienhang
			// 
			this.spinEdit_tienhang.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.spinEdit_tienhang.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.spinEdit_tienhang.Location = new System.Drawing.Point(309, 442);
			this.spinEdit_tienhang.Name = "spinEdit_tienhang";
			this.spinEdit_tienhang.Properties.Appearance.BackColor = System.Drawing.Color.Lavender;
			this.spinEdit_tienhang.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.spinEdit_tienhang.Properties.Appearance.Options.UseBackColor = true;
			this.spinEdit_tienhang.Properties.Appearance.Options.UseFont = true;
			this.spinEdit_tienhang.Properties.Mask.EditMask = null;
			this.spinEdit_tienhang.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.spinEdit_tienhang.Properties.ReadOnly = true;
			this.spinEdit_tienhang.Size = new System.Drawing.Size(31, 24);
			this.spinEdit_tienhang.TabIndex = 18;
			this.spinEdit_tienhang.Visible = false;
			// 
			// labelControl1
			// 
			this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
			this.labelControl1.Location = new System.Drawing.Point(290, 506);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(59, 14);
			this.labelControl1.TabIndex = 23;
			this.labelControl1.Text = "Chiết khấu (%)";
			this.labelControl1.Visible = false;
			// 
			// labelControl12
			// 
			this.labelControl12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.labelControl12.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
			this.labelControl12.Location = new System.Drawing.Point(290, 476);
			this.labelControl12.Name = "labelControl12";
			this.labelControl12.Size = new System.Drawing.Size(65, 14);
			this.labelControl12.TabIndex = 23;
			this.labelControl12.Text = "Thuế VAT (%)";
			this.labelControl12.Visible = false;
			// 
			// labelControl11
			// 
			this.labelControl11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.labelControl11.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
			this.labelControl11.Location = new System.Drawing.Point(247, 445);
			this.labelControl11.Name = "labelControl11";
			this.labelControl11.Size = new System.Drawing.Size(56, 14);
			this.labelControl11.TabIndex = 24;
			this.labelControl11.Text = "Tiền hàng";
			this.labelControl11.Visible = false;
			// 
			// panelControl4
			// 
			this.panelControl4.Controls.Add(this.labelControl18);
			this.panelControl4.Controls.Add(this.spinEdit_tienthanhtoan);
			this.panelControl4.Controls.Add(this.buttonEdit_barcode);
			this.panelControl4.Controls.Add(this.spinEdit_tienchietkhau);
			this.panelControl4.Controls.Add(this.gridControl_dm);
			this.panelControl4.Controls.Add(this.labelControl9);
			this.panelControl4.Controls.Add(this.spinEdit_tienvat);
			this.panelControl4.Controls.Add(this.labelControl11);
			this.panelControl4.Controls.Add(this.spinEdit_tienhang);
			this.panelControl4.Controls.Add(this.labelControl12);
			this.panelControl4.Controls.Add(this.labelControl1);
			this.panelControl4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl4.Location = new System.Drawing.Point(5, 5);
			this.panelControl4.Name = "panelControl4";
			this.panelControl4.Size = new System.Drawing.Size(753, 540);
			this.panelControl4.TabIndex = 3;
			// 
			// labelControl18
			// 
			this.labelControl18.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic);
			this.labelControl18.Location = new System.Drawing.Point(14, 482);
			this.labelControl18.Name = "labelControl18";
			this.labelControl18.Size = new System.Drawing.Size(198, 39);
			this.labelControl18.TabIndex = 25;
			this.labelControl18.Text = "F5: Mới, F8: Xóa dòng\r\nF9: Quét mã vạch\r\nF12: In phiếu";
			// 
			// buttonEdit_barcode
			// 
			this.buttonEdit_barcode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonEdit_barcode.EditValue = "";
			this.buttonEdit_barcode.Location = new System.Drawing.Point(14, 14);
			this.buttonEdit_barcode.Name = "buttonEdit_barcode";
			this.buttonEdit_barcode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 14F);
			this.buttonEdit_barcode.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.buttonEdit_barcode.Properties.Appearance.Options.UseFont = true;
			this.buttonEdit_barcode.Properties.Appearance.Options.UseForeColor = true;
			this.buttonEdit_barcode.Properties.AutoHeight = false;
			this.buttonEdit_barcode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, ((System.Drawing.Image)(resources.GetObject("buttonEdit_barcode.Properties.Buttons"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
			this.buttonEdit_barcode.Size = new System.Drawing.Size(724, 35);
			this.buttonEdit_barcode.TabIndex = 0;
			this.buttonEdit_barcode.EditValueChanged += new System.EventHandler(this.buttonEdit_barcode_EditValueChanged);
			this.buttonEdit_barcode.Click += new System.EventHandler(this.buttonEdit_barcode_Click);
			// 
			// gridControl_dm
			// 
			this.gridControl_dm.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.gridControl_dm.EmbeddedNavigator.Buttons.Append.Hint = "Thêm";
			this.gridControl_dm.EmbeddedNavigator.Buttons.Append.Visible = false;
			this.gridControl_dm.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			this.gridControl_dm.EmbeddedNavigator.Buttons.Edit.Visible = false;
			this.gridControl_dm.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			this.gridControl_dm.EmbeddedNavigator.Buttons.Next.Visible = false;
			this.gridControl_dm.EmbeddedNavigator.Buttons.NextPage.Visible = false;
			this.gridControl_dm.EmbeddedNavigator.Buttons.Prev.Visible = false;
			this.gridControl_dm.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
			this.gridControl_dm.EmbeddedNavigator.Buttons.Remove.Hint = "Xóa";
			this.gridControl_dm.EmbeddedNavigator.TextStringFormat = "{0} / {1}";
			this.gridControl_dm.EmbeddedNavigator.ButtonClick += new DevExpress.XtraEditors.NavigatorButtonClickEventHandler(this.gridControl_dm_EmbeddedNavigator_ButtonClick);
			this.gridControl_dm.Location = new System.Drawing.Point(14, 55);
			this.gridControl_dm.MainView = this.gridView_dm;
			this.gridControl_dm.Name = "gridControl_dm";
			this.gridControl_dm.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemSpinEdit1,
            this.repositoryItemSpinEdit2,
            this.repositoryItemLookUpEdit_sanpham,
            this.repositoryItemPopupContainerEdit_donvitinh,
            this.repositoryItemGridLookUpEdit_sanpham,
            this.repositoryItemSpinEdit3});
			this.gridControl_dm.Size = new System.Drawing.Size(724, 411);
			this.gridControl_dm.TabIndex = 1;
			this.gridControl_dm.UseEmbeddedNavigator = true;
			this.gridControl_dm.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_dm});
			// 
			// gridView_dm
			// 
			this.gridView_dm.ColumnPanelRowHeight = 50;
			this.gridView_dm.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn_donvitinh,
            this.gridColumn_sanpham,
            this.gridColumn_dongia,
            this.gridColumn_thanhtien,
            this.gridColumn_soluong,
            this.gridColumn_thuevat,
            this.gridColumn_chietkhau});
			this.gridView_dm.GridControl = this.gridControl_dm;
			this.gridView_dm.Name = "gridView_dm";
			this.gridView_dm.OptionsView.EnableAppearanceEvenRow = true;
			this.gridView_dm.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
			this.gridView_dm.OptionsView.ShowGroupPanel = false;
			this.gridView_dm.RowHeight = 30;
			this.gridView_dm.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView_dm_CellValueChanged);
			// 
			// gridColumn_donvitinh
			// 
			this.gridColumn_donvitinh.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 10F);
			this.gridColumn_donvitinh.AppearanceCell.Options.UseFont = true;
			this.gridColumn_donvitinh.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn_donvitinh.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn_donvitinh.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.gridColumn_donvitinh.AppearanceHeader.Options.UseFont = true;
			this.gridColumn_donvitinh.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn_donvitinh.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn_donvitinh.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.gridColumn_donvitinh.Caption = "ĐVT";
			this.gridColumn_donvitinh.ColumnEdit = this.repositoryItemPopupContainerEdit_donvitinh;
			this.gridColumn_donvitinh.FieldName = "donvitinhID";
			this.gridColumn_donvitinh.Name = "gridColumn_donvitinh";
			this.gridColumn_donvitinh.OptionsColumn.AllowEdit = false;
			this.gridColumn_donvitinh.OptionsColumn.AllowFocus = false;
			this.gridColumn_donvitinh.Visible = true;
			this.gridColumn_donvitinh.VisibleIndex = 1;
			this.gridColumn_donvitinh.Width = 59;
			// 
			// repositoryItemPopupContainerEdit_donvitinh
			// 
			this.repositoryItemPopupContainerEdit_donvitinh.AutoHeight = false;
			this.repositoryItemPopupContainerEdit_donvitinh.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemPopupContainerEdit_donvitinh.Name = "repositoryItemPopupContainerEdit_donvitinh";
			// 
			// gridColumn_sanpham
			// 
			this.gridColumn_sanpham.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 10F);
			this.gridColumn_sanpham.AppearanceCell.Options.UseFont = true;
			this.gridColumn_sanpham.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.gridColumn_sanpham.AppearanceHeader.Options.UseFont = true;
			this.gridColumn_sanpham.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn_sanpham.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn_sanpham.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.gridColumn_sanpham.Caption = "Sản phẩm";
			this.gridColumn_sanpham.ColumnEdit = this.repositoryItemGridLookUpEdit_sanpham;
			this.gridColumn_sanpham.FieldName = "sanphamID";
			this.gridColumn_sanpham.Name = "gridColumn_sanpham";
			this.gridColumn_sanpham.Visible = true;
			this.gridColumn_sanpham.VisibleIndex = 0;
			this.gridColumn_sanpham.Width = 354;
			// 
			// repositoryItemGridLookUpEdit_sanpham
			// 
			this.repositoryItemGridLookUpEdit_sanpham.AutoHeight = false;
			this.repositoryItemGridLookUpEdit_sanpham.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "", "add", null, true)});
			this.repositoryItemGridLookUpEdit_sanpham.DisplayMember = "tendayu";
			this.repositoryItemGridLookUpEdit_sanpham.ImmediatePopup = true;
			this.repositoryItemGridLookUpEdit_sanpham.Name = "repositoryItemGridLookUpEdit_sanpham";
			this.repositoryItemGridLookUpEdit_sanpham.NullText = "";
			this.repositoryItemGridLookUpEdit_sanpham.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.StartsWith;
			this.repositoryItemGridLookUpEdit_sanpham.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			this.repositoryItemGridLookUpEdit_sanpham.ValueMember = "sanphamID";
			this.repositoryItemGridLookUpEdit_sanpham.View = this.repositoryItemGridLookUpEdit1View;
			this.repositoryItemGridLookUpEdit_sanpham.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.repositoryItemGridLookUpEdit_sanpham_QueryPopUp);
			// 
			// repositoryItemGridLookUpEdit1View
			// 
			this.repositoryItemGridLookUpEdit1View.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1});
			this.repositoryItemGridLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			this.repositoryItemGridLookUpEdit1View.Name = "repositoryItemGridLookUpEdit1View";
			this.repositoryItemGridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.repositoryItemGridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
			this.repositoryItemGridLookUpEdit1View.RowHeight = 30;
			// 
			// gridColumn1
			// 
			this.gridColumn1.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 10F);
			this.gridColumn1.AppearanceCell.Options.UseFont = true;
			this.gridColumn1.Caption = "Tên sản phẩm";
			this.gridColumn1.FieldName = "tendayu";
			this.gridColumn1.Name = "gridColumn1";
			this.gridColumn1.OptionsColumn.AllowEdit = false;
			this.gridColumn1.OptionsColumn.AllowFocus = false;
			this.gridColumn1.Visible = true;
			this.gridColumn1.VisibleIndex = 0;
			// 
			// gridColumn_dongia
			// 
			this.gridColumn_dongia.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 10F);
			this.gridColumn_dongia.AppearanceCell.Options.UseFont = true;
			this.gridColumn_dongia.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.gridColumn_dongia.AppearanceHeader.Options.UseFont = true;
			this.gridColumn_dongia.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn_dongia.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn_dongia.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.gridColumn_dongia.Caption = "Đơn giá";
			this.gridColumn_dongia.ColumnEdit = this.repositoryItemSpinEdit2;
			this.gridColumn_dongia.FieldName = "dongia";
			this.gridColumn_dongia.Name = "gridColumn_dongia";
			this.gridColumn_dongia.Visible = true;
			this.gridColumn_dongia.VisibleIndex = 3;
			this.gridColumn_dongia.Width = 96;
			// 
			// repositoryItemSpinEdit2
			// 
			this.repositoryItemSpinEdit2.AutoHeight = false;
			this.repositoryItemSpinEdit2.Mask.EditMask = null;
			this.repositoryItemSpinEdit2.Mask.UseMaskAsDisplayFormat = true;
			this.repositoryItemSpinEdit2.Name = "repositoryItemSpinEdit2";
			// 
			// gridColumn_thanhtien
			// 
			this.gridColumn_thanhtien.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 10F);
			this.gridColumn_thanhtien.AppearanceCell.Options.UseFont = true;
			this.gridColumn_thanhtien.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.gridColumn_thanhtien.AppearanceHeader.Options.UseFont = true;
			this.gridColumn_thanhtien.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn_thanhtien.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn_thanhtien.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.gridColumn_thanhtien.Caption = "Thành tiền";
			this.gridColumn_thanhtien.ColumnEdit = this.repositoryItemSpinEdit2;
			this.gridColumn_thanhtien.FieldName = "thanhtien";
			this.gridColumn_thanhtien.Name = "gridColumn_thanhtien";
			this.gridColumn_thanhtien.OptionsColumn.AllowEdit = false;
			this.gridColumn_thanhtien.OptionsColumn.AllowFocus = false;
			this.gridColumn_thanhtien.Visible = true;
			this.gridColumn_thanhtien.VisibleIndex = 4;
			this.gridColumn_thanhtien.Width = 106;
			// 
			// gridColumn_soluong
			// 
			this.gridColumn_soluong.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 10F);
			this.gridColumn_soluong.AppearanceCell.Options.UseFont = true;
			this.gridColumn_soluong.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn_soluong.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn_soluong.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.gridColumn_soluong.AppearanceHeader.Options.UseFont = true;
			this.gridColumn_soluong.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn_soluong.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn_soluong.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.gridColumn_soluong.Caption = "Số lượng";
			this.gridColumn_soluong.ColumnEdit = this.repositoryItemSpinEdit3;
			this.gridColumn_soluong.FieldName = "soluong";
			this.gridColumn_soluong.Name = "gridColumn_soluong";
			this.gridColumn_soluong.Visible = true;
			this.gridColumn_soluong.VisibleIndex = 2;
			this.gridColumn_soluong.Width = 91;
			// 
			// repositoryItemSpinEdit3
			// 
			this.repositoryItemSpinEdit3.AutoHeight = false;
			this.repositoryItemSpinEdit3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject3, "", null, null, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject4, "", "add", null, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Minus, "", -1, true, true, true, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, "", "sub", null, true)});
			this.repositoryItemSpinEdit3.Mask.EditMask = null;
			this.repositoryItemSpinEdit3.Mask.UseMaskAsDisplayFormat = true;
			this.repositoryItemSpinEdit3.Name = "repositoryItemSpinEdit3";
			this.repositoryItemSpinEdit3.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemSpinEdit3_ButtonClick);
			// 
			// gridColumn_thuevat
			// 
			this.gridColumn_thuevat.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 10F);
			this.gridColumn_thuevat.AppearanceCell.Options.UseFont = true;
			this.gridColumn_thuevat.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.gridColumn_thuevat.AppearanceHeader.Options.UseFont = true;
			this.gridColumn_thuevat.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn_thuevat.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn_thuevat.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.gridColumn_thuevat.Caption = "Thuế VAT (%)";
			this.gridColumn_thuevat.ColumnEdit = this.repositoryItemSpinEdit1;
			this.gridColumn_thuevat.FieldName = "thuevat";
			this.gridColumn_thuevat.Name = "gridColumn_thuevat";
			this.gridColumn_thuevat.Width = 60;
			// 
			// repositoryItemSpinEdit1
			// 
			this.repositoryItemSpinEdit1.AutoHeight = false;
			this.repositoryItemSpinEdit1.Mask.EditMask = "n2";
			this.repositoryItemSpinEdit1.Mask.UseMaskAsDisplayFormat = true;
			this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
			// 
			// gridColumn_chietkhau
			// 
			this.gridColumn_chietkhau.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 10F);
			this.gridColumn_chietkhau.AppearanceCell.Options.UseFont = true;
			this.gridColumn_chietkhau.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.gridColumn_chietkhau.AppearanceHeader.Options.UseFont = true;
			this.gridColumn_chietkhau.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn_chietkhau.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn_chietkhau.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.gridColumn_chietkhau.Caption = "Chiết khấu (%)";
			this.gridColumn_chietkhau.ColumnEdit = this.repositoryItemSpinEdit1;
			this.gridColumn_chietkhau.FieldName = "chietkhau";
			this.gridColumn_chietkhau.Name = "gridColumn_chietkhau";
			this.gridColumn_chietkhau.Width = 60;
			// 
			// repositoryItemLookUpEdit_sanpham
			// 
			this.repositoryItemLookUpEdit_sanpham.AutoHeight = false;
			this.repositoryItemLookUpEdit_sanpham.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemLookUpEdit_sanpham.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("masanpham", "Mã sản phẩm"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("tensp", "Tên sản phẩm")});
			this.repositoryItemLookUpEdit_sanpham.DisplayMember = "tendayu";
			this.repositoryItemLookUpEdit_sanpham.Name = "repositoryItemLookUpEdit_sanpham";
			this.repositoryItemLookUpEdit_sanpham.NullText = "";
			this.repositoryItemLookUpEdit_sanpham.ShowHeader = false;
			this.repositoryItemLookUpEdit_sanpham.ValueMember = "sanphamID";
			// 
			// frm_garrolio_BANHANG_fast
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(890, 550);
			this.Controls.Add(this.panelControl4);
			this.Controls.Add(this.panelControl1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frm_garrolio_BANHANG_fast";
			this.Padding = new System.Windows.Forms.Padding(5);
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Bán hàng nhanh";
			this.Load += new System.EventHandler(this.frm_garrolio_BANHANG_fast_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frm_garrolio_BANHANG_fast_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.spinEdit_tienthanhtoan.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEdit_tienchietkhau.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEdit_tienvat.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEdit_tienhang.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
			this.panelControl4.ResumeLayout(false);
			this.panelControl4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.buttonEdit_barcode.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl_dm)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView_dm)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit_donvitinh)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit_sanpham)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1View)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_sanpham)).EndInit();
			this.ResumeLayout(false);

		}

	}
}
