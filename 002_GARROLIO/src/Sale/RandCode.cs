/*
 * Shows a borderless keypad dialog where the user types a 4-digit verification code, and on a
 * match attaches the member to the sale screen. The keypad keys edit textBox1 at its caret.
 * Confirm_Click checks the trimmed text against partyInfoForm.ranx, and on a match closes itself
 * and writes member state into the SalePanel singleton: it shows label6, sets partyId, clears
 * every sale item's promotion plan and refreshes its row, reruns the grid handlers, sets isHy and
 * copies the left-money text. cancelBtn_Click makes the same panel refresh but clears partyId and
 * hides label6.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PosCommons.CommonMethod;
using PosCommons;
using PosCommons.UI;
using NLog;

namespace sale
{
    public class RandCode : Form
    {
        /// <summary>
        /// Supplies the expected code (ranx), the partyId and the lblmemberLeftMoney text read by
        /// Confirm_Click; only the second constructor sets it.
        /// </summary>
        private Sale.PartyInfoWinNew partyInfoForm;
        private System.Windows.Forms.Label label2;
        private PosCommons.UI.DigitalKeyboard_small_ digitalKeyboard_small_1;
        private System.Windows.Forms.Timer timer_query;
        private Logger logger = LogManager.GetCurrentClassLogger();
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Leaves partyInfoForm null, and Confirm_Click reads it, so the code can be checked only
        /// on a form built with the PartyInfoWinNew constructor.
        /// </summary>
        public RandCode()
        {
            InitializeComponent();
        }


        public TextBox textBox1;
        public RandCode(Sale.PartyInfoWinNew partyInfoWinNew)
        {
            InitializeComponent();
            partyInfoForm = partyInfoWinNew;
        }
        /// <summary>
        /// Runs when the keypad control loads. It subscribes every digit key, "00" and the point
        /// key to the same NumberInput_Click, so a key's Text is exactly what gets typed.
        /// </summary>
        private void digitalKeyboard_small_1_Load(object sender, EventArgs e)
        {
            //为键盘按钮添加事件
            this.digitalKeyboard_small_1.Num1.Click += new System.EventHandler(this.NumberInput_Click);
            this.digitalKeyboard_small_1.Num2.Click += new System.EventHandler(this.NumberInput_Click);
            this.digitalKeyboard_small_1.Num3.Click += new System.EventHandler(this.NumberInput_Click);
            this.digitalKeyboard_small_1.Num4.Click += new System.EventHandler(this.NumberInput_Click);
            this.digitalKeyboard_small_1.Num5.Click += new System.EventHandler(this.NumberInput_Click);
            this.digitalKeyboard_small_1.Num6.Click += new System.EventHandler(this.NumberInput_Click);
            this.digitalKeyboard_small_1.Num7.Click += new System.EventHandler(this.NumberInput_Click);
            this.digitalKeyboard_small_1.Num8.Click += new System.EventHandler(this.NumberInput_Click);
            this.digitalKeyboard_small_1.Num9.Click += new System.EventHandler(this.NumberInput_Click);
            this.digitalKeyboard_small_1.Num0.Click += new System.EventHandler(this.NumberInput_Click);
            this.digitalKeyboard_small_1.Num00.Click += new System.EventHandler(this.NumberInput_Click);
            this.digitalKeyboard_small_1.Empty.Click += new System.EventHandler(this.Empty_Click);
            this.digitalKeyboard_small_1.Backspace.Click += new System.EventHandler(this.Backspace_Click);
            this.digitalKeyboard_small_1.Point.Click += new System.EventHandler(this.NumberInput_Click);
            this.digitalKeyboard_small_1.Confirm.Click += new System.EventHandler(this.Confirm_Click);
            this.digitalKeyboard_small_1.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
        }
        //输入数字
        private void NumberInput_Click(object sender, EventArgs e)
        {
            // Typed at textBox1's caret. "00" adds two characters and the point key adds ".".
            this.textBox1.SelectedText = ((SoundButton)sender).Text;
        }
        //退格
        private void Backspace_Click(object sender, EventArgs e)
        {
            // With nothing selected and the caret past the start, selects the one character left
            // of the caret so the next line deletes it. Example: "1234" with the caret at 4
            // selects "4" and leaves "123". With a selection, only the selection is removed; at
            // position 0 nothing changes.
            if (this.textBox1.SelectionLength == 0 && this.textBox1.SelectionStart > 0)
            {
                this.textBox1.Select(this.textBox1.SelectionStart - 1, 1);
            }
            this.textBox1.SelectedText = "";
        }
        //清空
        private void Empty_Click(object sender, EventArgs e)
        {
            // Clears the whole text wherever the caret is.
            this.textBox1.Text = "";
        }
        //确定
        private void Confirm_Click(object sender, EventArgs e)
        {
            try {
                // The text is trimmed before the checks, so " 12 " counts as "12" (length 2) and
                // is rejected. Any blank input or any trimmed length other than 4 shows the
                // message and keeps the dialog open.
                if (string.IsNullOrEmpty(this.textBox1.Text.Trim()) || this.textBox1.Text.Trim().Length != 4)
                {
                    NewMessageDialog.showDialog("提示消息", "请输入正确的验证码！");
                    return;
                }
                // Plain string equality against ranx's text form. A mismatch keeps the dialog open
                // so the user can retry.
                if (this.textBox1.Text.Trim() != partyInfoForm.ranx.ToString())
                {
                    NewMessageDialog.showDialog("提示消息", "验证码不正确，请重新输入！");
                    return;
                }
                // The dialog closes first, but the panel updates below still run inside this
                // handler.
                this.Close(); 
                Sale.SalePanel panel = Sale.SalePanel.getInstance();
                panel.label6.Visible = true;
                panel.partyId = this.partyInfoForm.partyId;
                // Each item's promotion plan id and name are blanked, and its row is redrawn
                // through UpGv with an empty second argument.
                if (panel.saleItems != null && panel.saleItems.Count > 0)
                {
                    foreach (PosCommons.Model.ProductModel.SaleItem saleItem in panel.saleItems)
                    {
                        saleItem.promoPlanId = "";
                        saleItem.promoPlan = "";
                        panel.UpGv(saleItem,"");
                    }
                }
                // Calls the grid handlers directly with null arguments so their focus and
                // row-count logic runs again on the changed items.
                panel.gridView1_FocusedRowChanged(null,null);
                panel.gridView1_RowCountChanged(null,null);
                panel.isHy = "Y";
                panel.lblmemberLeftMoney = this.partyInfoForm.lblmemberLeftMoney.Text.ToString();
            }
            catch (System.Exception ex)
            {
                // Failures are only logged. If the exception comes after Close, the dialog is
                // already gone and the panel may be only partly updated.
                logger.Error("RandCode Confirm_Click:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
            }
      

        }

        //取消
        private void cancelBtn_Click(object sender, EventArgs e)
        {
            try {
                    // Does the same item and grid refresh as Confirm_Click but leaves isHy and
                    // lblmemberLeftMoney untouched. Close comes last here, so an exception keeps
                    // the dialog open.
                    Sale.SalePanel panel = Sale.SalePanel.getInstance();
                panel.label6.Visible = false;
                panel.partyId = "";
                if (panel.saleItems != null && panel.saleItems.Count > 0)
                {
                    foreach (PosCommons.Model.ProductModel.SaleItem saleItem in panel.saleItems)
                    {
                        saleItem.promoPlanId = "";
                        saleItem.promoPlan = "";
                        panel.UpGv(saleItem,"");
                    }
                }
                panel.gridView1_FocusedRowChanged(null, null);
                panel.gridView1_RowCountChanged(null, null);
                this.Close();
            }
            catch (System.Exception ex)
            {
                logger.Error("RandCode cancelBtn_Click:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
            }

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
        /// Places the prompt label at the top, textBox1 below it (tab index 0) and the 300x300
        /// keypad at y=77. The form is positioned manually at (190, 50).
        /// </summary>
        private void InitializeComponent()
        {
            this.label2 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.digitalKeyboard_small_1 = new PosCommons.UI.DigitalKeyboard_small_();
            this.timer_query = new System.Windows.Forms.Timer();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(1, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(299, 34);
            this.label2.TabIndex = 2;
            this.label2.Text = "请输入验证码";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBox1
            // 
            this.textBox1.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBox1.Location = new System.Drawing.Point(0, 40);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(300, 34);
            this.textBox1.TabIndex = 0;
            // 
            // digitalKeyboard_small_1
            // 
            this.digitalKeyboard_small_1.BtnPanHeight = 300;
            this.digitalKeyboard_small_1.BtnPanWidth = 300;
            this.digitalKeyboard_small_1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.digitalKeyboard_small_1.Location = new System.Drawing.Point(0, 77);
            this.digitalKeyboard_small_1.Margin = new System.Windows.Forms.Padding(0);
            this.digitalKeyboard_small_1.Name = "digitalKeyboard_small_1";
            this.digitalKeyboard_small_1.Size = new System.Drawing.Size(300, 300);
            this.digitalKeyboard_small_1.TabIndex = 5;
            this.digitalKeyboard_small_1.Load += new System.EventHandler(this.digitalKeyboard_small_1_Load);
            // 
            // RandCode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(303, 378);
            this.Controls.Add(this.digitalKeyboard_small_1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(190, 50);
            this.Name = "RandCode";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "RandCode";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
