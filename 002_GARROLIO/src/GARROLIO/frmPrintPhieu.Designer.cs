namespace GARROLIO
{
    partial class frmPrintPhieu
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton btnIn;
        private DevExpress.XtraEditors.SimpleButton btnThoat;
        private System.Windows.Forms.Panel panelTrang;
        private System.Drawing.Printing.PrintDocument printDocument1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.btnIn = new DevExpress.XtraEditors.SimpleButton();
            this.btnThoat = new DevExpress.XtraEditors.SimpleButton();
            this.panelTrang = new System.Windows.Forms.Panel();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.btnIn);
            this.panelControl1.Controls.Add(this.btnThoat);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(880, 45);
            this.panelControl1.TabIndex = 1;
            // 
            // btnIn
            // 
            this.btnIn.Image = global::GARROLIO.Properties.Resources.printer;
            this.btnIn.Location = new System.Drawing.Point(660, 8);
            this.btnIn.Name = "btnIn";
            this.btnIn.Size = new System.Drawing.Size(100, 30);
            this.btnIn.TabIndex = 0;
            this.btnIn.Text = "In";
            this.btnIn.Click += new System.EventHandler(this.btnIn_Click);
            // 
            // btnThoat
            // 
            this.btnThoat.Image = global::GARROLIO.Properties.Resources.stop;
            this.btnThoat.Location = new System.Drawing.Point(770, 8);
            this.btnThoat.Name = "btnThoat";
            this.btnThoat.Size = new System.Drawing.Size(100, 30);
            this.btnThoat.TabIndex = 1;
            this.btnThoat.Text = "Thoát";
            this.btnThoat.Click += new System.EventHandler(this.btnThoat_Click);
            // 
            // panelTrang
            // 
            this.panelTrang.AutoScroll = true;
            this.panelTrang.BackColor = System.Drawing.Color.Gray;
            this.panelTrang.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTrang.Name = "panelTrang";
            this.panelTrang.TabIndex = 0;
            // 
            // printDocument1
            // 
            this.printDocument1.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument1_BeginPrint);
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // frmPrintPhieu
            // 
            this.ClientSize = new System.Drawing.Size(880, 640);
            this.Controls.Add(this.panelTrang);
            this.Controls.Add(this.panelControl1);
            this.Name = "frmPrintPhieu";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "In phiếu";
            this.Load += new System.EventHandler(this.frmPrintPhieu_Load);
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
