using System;

namespace GARROLIO
{
    partial class frm_garrolio_PHIEUXUAT
    {
        private void repositoryItemGridLookUpEdit_sanpham_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (string.Concat(e.Button.Tag) == "chuyentiep")
            {
                frm_garrolio_SANPHAM frm = new frm_garrolio_SANPHAM();
                frm.ShowDialog();
                if (frm.changed) loadSanpham();
            }
        }

        private void hyperLinkEdit_import_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            DevExpress.XtraEditors.XtraMessageBox.Show("File phải có 3 cột [Mã Barcode, số lượng, giá bán].\n Các cột khác (ngoài 3 cột này) dữ liệu sẽ được bỏ qua", "Thông báo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);

            System.Data.DataTable dtChiTiet = (System.Data.DataTable)gridControl_dm.DataSource;
            if (dtChiTiet == null) return;
            openFileDialog1.Title = "Chọn file dữ liệu nguồn";
            openFileDialog1.FileName = "";
            openFileDialog1.Filter = "*.xlsx|*.xlsx|*.xls|*.xls";
            if (openFileDialog1.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
            if (wd != null) wd.Dispose();
            wd = new DevExpress.Utils.WaitDialogForm("Đang thực hiện...", "Vui lòng chờ");
            try
            {
                ConnectExcel ce = new ConnectExcel();
                System.Data.DataTable dt = ce.getDataset(openFileDialog1.FileName, "").Tables[0];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    object col0 = string.Concat(dt.Rows[i][0]);
                    object col1 = dt.Rows[i][1];
                    object col2 = dt.Rows[i][2];
                    col0 = col0.ToString().Trim().Replace("'", "");
                    decimal soluong;
                    decimal giaban;
                    //kiểm tra barcode tồn tại trong sản phẩm
                    if (string.Concat(col0) != "" && decimal.TryParse(string.Concat(col1), out soluong) && decimal.TryParse(string.Concat(col2), out giaban))
                    {
                        System.Data.DataRow[] rsThongKe = dtSanPham.Select("barcode='" + col0 + "'");
                        if (rsThongKe.Length > 0)
                        {
                            System.Data.DataRow[] r = dtChiTiet.Select("id_sp=" + rsThongKe[0]["id_sp"]);
                            if (r.Length > 0)//dòng đó có tồn tại trong hàng hóa hợp đồng thì đưa số lượng vào dòng đó
                            {
                                r[0]["soluong"] = (string.Concat(r[0]["soluong"]) != "" ? Convert.ToDecimal(r[0]["soluong"]) : 0) + soluong;
                                if (string.Concat(r[0]["soluong"]) != "" && string.Concat(r[0]["dongia"]) != "")
                                {
                                    r[0]["thanhtien"] = Convert.ToDecimal(r[0]["soluong"]) * Convert.ToDecimal(r[0]["dongia"]);
                                }
                            }
                            else
                            {//nếu ko có dòng đó thì tạo dòng mới
                                System.Data.DataRow n = dtChiTiet.NewRow();
                                n["id_sp"] = rsThongKe[0]["id_sp"];
                                n["barcode"] = rsThongKe[0]["barcode"];
                                n["ten_sp"] = rsThongKe[0]["ten_sp"];
                                n["soluong"] = soluong;
                                n["dongia"] = giaban;
                                if (string.Concat(n["soluong"]) != "" && string.Concat(n["dongia"]) != "")
                                {
                                    n["thanhtien"] = Convert.ToDecimal(n["soluong"]) * Convert.ToDecimal(n["dongia"]);
                                }
                                n["vat"] = 1;
                                n["vat_tien"] = 0;
                                n["vat_tl"] = 0;
                                dtChiTiet.Rows.Add(n);
                            }
                        }
                    }

                }
                TinhThue();
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
            finally
            {
                if (wd != null) wd.Dispose();
            }
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
