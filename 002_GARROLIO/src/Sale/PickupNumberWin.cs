/*
 * Edits the start and end of a three-digit pickup-number range kept in the ORDER_SORT row whose
 * TYPE_ID is 'SX'. The constructor stores each control's starting geometry in its Tag for
 * proportional resizing, then calls getSort while status is 1, which loads the stored range or
 * seeds 201–999 when no row exists. The on-screen keypad types into whichever box was clicked
 * last, tracked by texts. Confirm validates both values, sets status to 2 and calls getSort again,
 * which saves the range, writes the start value into today's TAKE_NO row, and then the form
 * closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using PosCommons;
using PosCommons.UI;
using PosCommons.Database;
using PosCommons.Moudule;
using System.Data.SqlClient;


namespace Sale
{
    public partial class PickupNumberWin : BaseForm
    {
        private NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Form width and height right after InitializeComponent; the Resize handler divides the
        /// current size by these to get scale factors.
        /// </summary>
        float x, y;
        /// <summary>
        /// Selects the box that keypad input goes to: 1 for txtStart, 2 for txtEnd. Only the two
        /// boxes' Click handlers change it, so moving focus with Tab does not.
        /// </summary>
        public int texts = 1;
        /// <summary>
        /// Mode for getSort: 1 copies the stored range into the boxes, 2 saves the boxes into the
        /// stored range. It starts at 1 so the constructor's call loads the range.
        /// </summary>
        public int status = 1;
        public PickupNumberWin()
        {
            InitializeComponent();
            x = this.Width;
            y = this.Height;
            // Must run before any Resize, because every later scaling step starts from the Tag
            // values recorded here.
            setTag(this);

            this.getSort();
        }

        //获得控件大小
        private void setTag(Control cons)
        {
            foreach (Control con in cons.Controls)
            {
                // Stores "width;height;left;top;fontSize" for each control. For example, txtStart
                // starts as "132;34;142;25;15".
                con.Tag = con.Width.ToString() + ";" + con.Height.ToString() + ";" + con.Left.ToString()
                    + ";" + con.Top.ToString() + ";" + con.Font.Size.ToString();
                // Recurses so controls nested inside containers, such as the keypad's buttons,
                // also get a baseline.
                if (con.Controls.Count > 0)
                    setTag(con);
            }
        }

        //调整控件大小
        private void setControls(float newx, float newy, Control cons)
        {
            try
            {
                foreach (Control con in cons.Controls)
                {
                    // A control with no Tag is skipped along with its children, because the
                    // recursion happens inside this branch.
                    if (con.Tag != null)
                    {
                        string[] mytag = con.Tag.ToString().Split(new char[] { ';' });
                        // Scales the original values rather than the current ones, so repeated
                        // resizes do not compound. Example: if the height grows from 488 to 976,
                        // newy is 2 and txtStart's top goes from 25 to 50.
                        con.Width = Convert.ToInt32(Convert.ToSingle(mytag[0]) * newx);
                        con.Height = Convert.ToInt32(Convert.ToSingle(mytag[1]) * newy);
                        con.Left = Convert.ToInt32(Convert.ToSingle(mytag[2]) * newx);
                        con.Top = Convert.ToInt32(Convert.ToSingle(mytag[3]) * newy);
                        // The font uses only the vertical factor, so a form that is only widened
                        // keeps its font sizes.
                        Single currentSize = Convert.ToSingle(mytag[4]) * newy;
                        con.Font = new Font(con.Font.Name, currentSize, con.Font.Style, con.Font.Unit);
                        if (con.Controls.Count > 0)
                            setControls(newx, newy, con);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // An exception stops scaling of any controls after the one that failed. It is
                // logged rather than rethrown.
                logger.Error("setControls:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException?.ToString());
            }
        }
        private void StocktakingRangeWin_Resize(object sender, EventArgs e)
        {
            // Current size divided by the size recorded in the constructor.
            float newx = (this.Width) / x;
            float newy = this.Height / y;
            setControls(newx, newy, this);
        }

        private void PickupNumberWin_Load(object sender, EventArgs e)
        {
        }


        private void digitalKeyboard_small_1_Load(object sender, EventArgs e)
        {
            // The keypad's buttons are wired when the keypad raises Load. All digit keys and the
            // 00 key share one handler, which inserts the clicked button's text.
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
            this.digitalKeyboard_small_1.Confirm.Click += new System.EventHandler(this.Confirm_Click);

            // Cancel closes the form without touching the database.
            this.digitalKeyboard_small_1.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
        }

        private void NumberInput_Click(object sender, EventArgs e)
        {
            SoundButton btn = sender as SoundButton;
            // Digits are typed at the caret of the box last selected (texts: 1 = start, 2 = end).
            // MaxLength 3 on both boxes stops typing at three characters. "00" types two zeros.
            TextBox box = texts == 2 ? this.txtEnd : this.txtStart;
            // Counts the characters that can still go in. Selected text will be replaced, so its
            // length counts as free space. Example: with "12", no selection and MaxLength 3, room
            // is 1, so pressing 00 inserts "0" and the box shows "120".
            int room = box.MaxLength - box.TextLength + box.SelectionLength;
            // Math.Max keeps the substring length at zero or more.
            box.SelectedText = btn.Text.Substring(0, Math.Max(0, Math.Min(room, btn.Text.Length)));
        }

        private void Backspace_Click(object sender, EventArgs e)
        {
            TextBox box = texts == 2 ? this.txtEnd : this.txtStart;
            // With no selection, selects the character before the caret so the next line deletes
            // it. With a selection, only the selection is removed. At position 0 with nothing
            // selected, nothing changes.
            if (box.SelectionLength == 0 && box.SelectionStart > 0)
            {
                box.Select(box.SelectionStart - 1, 1);
            }
            box.SelectedText = "";
        }


        private void Empty_Click(object sender, EventArgs e)
        {
            // Clears only the box chosen by texts. Any other value leaves both boxes unchanged.
            switch (texts)
            {
                case 1:
                    this.txtStart.Text = "";
                    break;
                case 2:
                    this.txtEnd.Text = "";
                    break;
                default:
                    break;
            }
        }

        private void Confirm_Click(object sender, EventArgs e)
        {

            try
            {
                // If either box is empty, Confirm does nothing and shows no message.
                if (this.txtStart.Text != "" && this.txtEnd.Text != "")
                {
                    // The checks run in order: length first, then a leading zero, then whether
                    // start is below end. On each failure a tip is shown, TipsDialog.second is set
                    // to 3, its timer is enabled, and the form stays open.
                    if (this.txtStart.Text.Length != 3 || this.txtEnd.Text.Length != 3)
                    {
                        PosCommons.UI.TipsDialog.show("提示信息", "取餐号长度必须是三位！");
                        PosCommons.UI.TipsDialog.second = 3;
                        PosCommons.UI.TipsDialog.dialog.timer1.Enabled = true;
                        return;
                    }
                    else
                    {
                        if (this.txtStart.Text.StartsWith("0") || this.txtEnd.Text.StartsWith("0"))
                        {
                            PosCommons.UI.TipsDialog.show("提示信息", "取餐码首位不允许为0！");
                            PosCommons.UI.TipsDialog.second = 3;
                            PosCommons.UI.TipsDialog.dialog.timer1.Enabled = true;
                            return;
                        }
                        // The comparison is strict, so an equal start and end such as 200–200 is
                        // rejected.
                        if (Convert.ToInt32(this.txtStart.Text) < Convert.ToInt32(this.txtEnd.Text))
                        {
                            // Switching to mode 2 makes getSort write the box values instead of
                            // reloading them.
                            status = 2;
                            getSort();
                            this.Close();
                        }
                        else
                        {
                            PosCommons.UI.TipsDialog.show("提示信息", "取餐号截止位必须大于取餐号起止位！");
                            PosCommons.UI.TipsDialog.second = 3;
                            PosCommons.UI.TipsDialog.dialog.timer1.Enabled = true;
                            return;
                        }
                    }
                }
                else
                    return;
            }
            catch { }
        }

        /// <summary>
        /// Looks for a TAKE_NO row with TYPE_ID 'SX' dated today (yyyy-MM-dd). It inserts one
        /// holding start if none exists, or otherwise overwrites that row's SERIAL_NO with start.
        /// It returns "0" on success and "1" if any exception occurs.
        /// </summary>
        private string getTakeNoUUID(string start, string end)
        {
            try
            {
                // Reads the clock once so the lookup and the write use the same date.
                DateTime todayTime = System.DateTime.Now;
                DataBase dataBase = new DataBase();
                string today = todayTime.ToString("yyyyMMdd");
                string todayTime2 = todayTime.ToString("yyyy-MM-dd");
                string cmdText = "SELECT SERIAL_NO FROM TAKE_NO where TYPE_ID = 'SX' AND CREATE_TIME = '" + todayTime2 + "';";
                List<Dictionary<string, Object>> result = dataBase.getDictionaryList(cmdText);
                if (result.Count == 0)
                {
                    string cmd = "INSERT INTO TAKE_NO(TYPE_ID,SERIAL_NO,CREATE_TIME) VALUES (@TYPE_ID,@SERIAL_NO,@CREATE_TIME);";
                    SqlParameter[] parameter = new SqlParameter[]
                         {
                            new SqlParameter("@TYPE_ID","SX"),
                            new SqlParameter("@SERIAL_NO",start),
                            new SqlParameter("@CREATE_TIME",todayTime2)
                         };
                    dataBase.updateData(cmd, parameter);
                    return "0";
                }
                else
                {
                    string cmd = " UPDATE TAKE_NO SET SERIAL_NO=@SERIAL_NO WHERE TYPE_ID=@TYPE_ID AND CREATE_TIME=@CREATE_TIME;";
                    SqlParameter[] parameter2 = new SqlParameter[] { 
                     new SqlParameter("@TYPE_ID","SX"),
                      new SqlParameter("@SERIAL_NO",start),
                        new SqlParameter("@CREATE_TIME",todayTime2)
                    };
                    dataBase.updateData(cmd, parameter2);
                    return "0";
                }
            }
            catch (Exception)
            {
                return "1";
            }

        }




        /// <summary>
        /// Reads the 'SX' range from ORDER_SORT and uses only the first row. With no row, it
        /// inserts 201–999, seeds TAKE_NO with 201 and shows those values, whatever status holds.
        /// With a row, status chooses between loading and saving. It always returns "0", and
        /// database exceptions are not caught here.
        /// </summary>
        private string getSort()
        {
            DataBase dataBase = new DataBase();
            string cmdText = "SELECT SERIAL_START,SERIAL_END FROM ORDER_SORT where TYPE_ID = 'SX';";
            List<Dictionary<string, Object>> result = dataBase.getDictionaryList(cmdText);
            if (result.Count == 0)
            {
                string cmd = "INSERT INTO ORDER_SORT(TYPE_ID,SERIAL_START,SERIAL_END) VALUES (@TYPE_ID,@SERIAL_START,@SERIAL_END);";
                SqlParameter[] parameter = new SqlParameter[]
                         {
                            new SqlParameter("@TYPE_ID","SX"),
                            new SqlParameter("@SERIAL_START","201"),
                            new SqlParameter("@SERIAL_END","999")
                         };
                dataBase.updateData(cmd, parameter);
                // Seeds today's TAKE_NO row so numbering starts from the new default start.
                getTakeNoUUID("201", "999");
                this.txtStart.Text = "201";
                this.txtEnd.Text = "999";
            }
            else
            {
                if (status == 1)
                {
                    this.txtStart.Text = result[0]["SERIAL_START"].ToString();
                    this.txtEnd.Text = result[0]["SERIAL_END"].ToString();
                }
                if (status == 2)
                {
                    string cmd = " UPDATE ORDER_SORT SET SERIAL_START=@SERIAL_START,SERIAL_END=@SERIAL_END  WHERE TYPE_ID=@TYPE_ID ;";
                    SqlParameter[] parameter2 = new SqlParameter[] { 
                     new SqlParameter("@TYPE_ID","SX"),
                     new SqlParameter("@SERIAL_START",txtStart.Text),
                      new SqlParameter("@SERIAL_END", txtEnd.Text)
                    };
                    dataBase.updateData(cmd, parameter2);
                    // Makes today's TAKE_NO serial restart at the newly saved start value.
                    getTakeNoUUID(this.txtStart.Text, this.txtEnd.Text);
                }
            }
            return "0";

        }

        private void cancelBtn_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (System.Exception ex)
            {
                logger.Error("RandCode cancelBtn_Click:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException?.ToString());
            }

        }
        
        /// <summary>
        /// Blocks printable characters other than digits. Control characters such as backspace
        /// (code 8) are left to the TextBox, so physical-keyboard editing still works.
        /// </summary>
        private void TextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar > 31) //是否为整数
            { 
                e.Handled=true ; 
            } 
            else 
            { 
                if(e.KeyChar <= 31)
                { 
                    e.Handled=false ;
                } 
            }
            
        }


        /// <summary>
        /// Routes later keypad input to the start box.
        /// </summary>
        private void txtStart_Click(object sender, EventArgs e)
        {
            texts = 1;
        }

        /// <summary>
        /// Routes later keypad input to the end box.
        /// </summary>
        private void txtEnd_Click(object sender, EventArgs e)
        {
            texts = 2;
        }
    }
}
