using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Sale
{
    /// <summary>
    /// 口味: the product's features, offered as TasteButtons (one chosen per group; buttons of a
    /// group share a Name) or as TasteControl drop-downs. Confirm fills tasteDic with feature id →
    /// description; cancel sets the sale screen's isChooseTaste to false, so that the line is not
    /// added.
    /// </summary>
    public partial class TasteChooseWin : Form
    {
        public List<TasteButton> tasteBtnList = new List<TasteButton>();
        private readonly Dictionary<string, string> tasteDic;
        private readonly SalePanel panel;
        private readonly Dictionary<string, TasteButton> chosen = new Dictionary<string, TasteButton>();

        public TasteChooseWin(Dictionary<string, string> tasteDic, SalePanel panel)
        {
            InitializeComponent();
            this.tasteDic = tasteDic;
            this.panel = panel;
            tasteDic.Clear();
        }

        public void tb_Click(object sender, EventArgs e)
        {
            TasteButton tb = (TasteButton)sender;
            TasteButton before;
            if (chosen.TryGetValue(tb.Name, out before))
            {
                before.Appearance.BackColor = Color.Gray;
            }
            chosen[tb.Name] = tb;
            tb.Appearance.BackColor = Color.OrangeRed;
        }

        private void TasteChooseWin_Load(object sender, EventArgs e)
        {
            foreach (TasteButton tb in tasteBtnList)
            {
                tb.Click += tb_Click;
            }
        }

        private void confirmBtn_Click(object sender, EventArgs e)
        {
            tasteDic.Clear();
            foreach (TasteButton tb in chosen.Values)
            {
                tasteDic[tb.productFeatureId] = tb.Text;
            }
            foreach (Control c in flowLayoutPanel1.Controls)
            {
                TasteControl tc = c as TasteControl;
                if (tc != null && tc.comboBox1.SelectedValue != null)
                {
                    tasteDic[tc.comboBox1.SelectedValue.ToString()] = tc.comboBox1.Text;
                }
            }
            DialogResult = DialogResult.OK;
        }

        private void cancelBtn_Click(object sender, EventArgs e)
        {
            panel.isChooseTaste = false;
            DialogResult = DialogResult.Cancel;
        }
    }
}
