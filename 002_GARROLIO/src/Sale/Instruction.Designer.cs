namespace sale
{
    partial class Instruction
    {
        private System.ComponentModel.IContainer components = null;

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
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.soundButton2 = new PosCommons.UI.SoundButton();
            this.soundButton1 = new PosCommons.UI.SoundButton();
            this.cancelBtn = new PosCommons.UI.SoundButton();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(96, 93, 234);
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(470, 35);
            this.label1.TabIndex = 27;
            this.label1.Text = "搅拌队列";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.soundButton2);
            this.panel1.Controls.Add(this.soundButton1);
            this.panel1.Controls.Add(this.cancelBtn);
            this.panel1.Controls.Add(this.gridControl1);
            this.panel1.Location = new System.Drawing.Point(0, 35);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(470, 315);
            this.panel1.TabIndex = 28;
            // 
            // soundButton2
            // 
            this.soundButton2.AllowFocus = false;
            this.soundButton2.Appearance.BackColor = System.Drawing.Color.FromArgb(104, 131, 244);
            this.soundButton2.Appearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.soundButton2.Appearance.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.soundButton2.Appearance.ForeColor = System.Drawing.Color.White;
            this.soundButton2.Appearance.Options.UseBackColor = true;
            this.soundButton2.Appearance.Options.UseBorderColor = true;
            this.soundButton2.Appearance.Options.UseFont = true;
            this.soundButton2.Appearance.Options.UseForeColor = true;
            this.soundButton2.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.soundButton2.Location = new System.Drawing.Point(338, 236);
            this.soundButton2.Margin = new System.Windows.Forms.Padding(0);
            this.soundButton2.Name = "soundButton2";
            this.soundButton2.Size = new System.Drawing.Size(100, 57);
            this.soundButton2.TabIndex = 32;
            this.soundButton2.TabStop = false;
            this.soundButton2.Text = "删除该行";
            this.soundButton2.Click += new System.EventHandler(this.soundButton2_Click);
            // 
            // soundButton1
            // 
            this.soundButton1.AllowFocus = false;
            this.soundButton1.Appearance.BackColor = System.Drawing.Color.FromArgb(104, 131, 244);
            this.soundButton1.Appearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.soundButton1.Appearance.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.soundButton1.Appearance.ForeColor = System.Drawing.Color.White;
            this.soundButton1.Appearance.Options.UseBackColor = true;
            this.soundButton1.Appearance.Options.UseBorderColor = true;
            this.soundButton1.Appearance.Options.UseFont = true;
            this.soundButton1.Appearance.Options.UseForeColor = true;
            this.soundButton1.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.soundButton1.Location = new System.Drawing.Point(192, 236);
            this.soundButton1.Margin = new System.Windows.Forms.Padding(0);
            this.soundButton1.Name = "soundButton1";
            this.soundButton1.Size = new System.Drawing.Size(100, 57);
            this.soundButton1.TabIndex = 31;
            this.soundButton1.TabStop = false;
            this.soundButton1.Text = "开始搅拌";
            this.soundButton1.Click += new System.EventHandler(this.soundButton1_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.AllowFocus = false;
            this.cancelBtn.Appearance.BackColor = System.Drawing.Color.FromArgb(104, 131, 244);
            this.cancelBtn.Appearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.cancelBtn.Appearance.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.cancelBtn.Appearance.ForeColor = System.Drawing.Color.White;
            this.cancelBtn.Appearance.Options.UseBackColor = true;
            this.cancelBtn.Appearance.Options.UseBorderColor = true;
            this.cancelBtn.Appearance.Options.UseFont = true;
            this.cancelBtn.Appearance.Options.UseForeColor = true;
            this.cancelBtn.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.cancelBtn.Location = new System.Drawing.Point(32, 236);
            this.cancelBtn.Margin = new System.Windows.Forms.Padding(0);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(100, 57);
            this.cancelBtn.TabIndex = 30;
            this.cancelBtn.TabStop = false;
            this.cancelBtn.Text = "取消";
            this.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
            // 
            // gridControl1
            // 
            this.gridControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.gridControl1.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(470, 220);
            this.gridControl1.TabIndex = 27;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn6,
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn4,
            this.gridColumn3,
            this.gridColumn7,
            this.gridColumn5,
            this.gridColumn8});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.ShowDetail);
            // 
            // gridColumn6
            // 
            this.gridColumn6.Caption = "编号";
            this.gridColumn6.FieldName = "DISCHARGE_ID";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 0;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "产品名称";
            this.gridColumn1.FieldName = "PRODUCT_NAME";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 1;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "重量";
            this.gridColumn2.FieldName = "QUANTITY";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 2;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "口味";
            this.gridColumn4.FieldName = "TASTE";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 4;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "投料状态";
            this.gridColumn3.FieldName = "REMARK";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 3;
            // 
            // gridColumn7
            // 
            this.gridColumn7.Caption = "口味英文";
            this.gridColumn7.FieldName = "TASTEENG";
            this.gridColumn7.Name = "gridColumn7";
            // 
            // gridColumn5
            // 
            this.gridColumn5.Caption = "不放调料编号";
            this.gridColumn5.FieldName = "NOMETAIL";
            this.gridColumn5.Name = "gridColumn5";
            // 
            // gridColumn8
            // 
            this.gridColumn8.Caption = "不放调料名称";
            this.gridColumn8.FieldName = "NOMETAILSTR";
            this.gridColumn8.Name = "gridColumn8";
            // 
            // Instruction
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(470, 350);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label1);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Instruction";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Instruction";
            this.Shown += new System.EventHandler(this.Instruction_Shown);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private PosCommons.UI.SoundButton soundButton1;
        private PosCommons.UI.SoundButton cancelBtn;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private PosCommons.UI.SoundButton soundButton2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
    }
}
