using System;
using System.Collections.Generic;
using System.Windows.Forms;
using sale.BLL;

namespace Sale
{
    /// <summary>
    /// 会员信息 of a member found by PartyWindowNew (member code, phone or card): the member is
    /// already on the sale. A member found by phone or card is confirmed with a 4-digit code sent
    /// to the member's phone (button1 → RandCode, checked against ranx); 优惠券 lists the member's
    /// coupons.
    /// </summary>
    public partial class PartyInfoWinNew : Form
    {
        public string partyId;
        public int ranx;
        public List<CouponInfo> couponinfoList = new List<CouponInfo>();

        public PartyInfoWinNew()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            ranx = new Random().Next(1000, 10000);
            // The code goes to the member's phone as a text message.
            Sms.SmsService.Send(YinPhone.Text, "您的会员验证码为" + ranx + "，请告知收银员。");
            new sale.RandCode(this).ShowDialog();
            Close();
        }

        private void couponBtn_Click(object sender, EventArgs e)
        {
            new PartyCoupon(couponinfoList ?? new List<CouponInfo>()).ShowDialog();
        }

        private void confirmBtn_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
