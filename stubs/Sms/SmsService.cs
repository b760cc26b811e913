// Stand-in for the SMS service that sends a text message to a member's phone (the verification code of 验证会员).
// No message leaves the machine: each one is "sent" by appending the time, the phone number and the text as a line
// to sms.log beside the program.
using System;
using System.IO;

namespace Sms
{
    public static class SmsService
    {
        public static void Send(string phone, string text)
        {
            File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sms.log"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + phone + " " + text + Environment.NewLine);
        }
    }
}
