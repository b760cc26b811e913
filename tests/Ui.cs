/*
 * Helpers let tests drive WinForms by hand. Both Answering overloads start a 50 ms UI timer, run
 * an action that opens modal forms, and on each tick deal with modal forms that were not open
 * before. Field and Call use reflection to reach members by name, so tests can read and click
 * private controls. DiscountKeepingTotals combines the two: it clicks btnChonGia on a voucher and
 * fills in the frmCHONGIA form that opens.
 */
namespace Tests
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>Drives forms as a person would: answers the message boxes that a click opens.</summary>
    public static class Ui
    {
        /// <summary>Runs action; each modal dialog that it opens is answered with answer. Returns their captions.</summary>
        public static List<string> Answering(Action action, DialogResult answer = DialogResult.OK)
        {
            List<string> captions = new List<string>();
            // Forms open before the action are recorded so that only dialogs the action opens are
            // answered.
            HashSet<Form> before = new HashSet<Form>();
            foreach (Form form in Application.OpenForms)
            {
                before.Add(form);
            }
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form form in new List<Form>(OpenForms()))
                {
                    if (!before.Contains(form) && form.Modal)
                    {
                        captions.Add(form.Text);
                        // A form that is still open on a later tick is recorded and answered
                        // again.
                        form.DialogResult = answer;
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                // The timer is stopped in finally, so an exception from action does not leave it
                // firing at later forms.
                timer.Stop();
                timer.Dispose();
            }
            return captions;
        }

        /// <summary>Runs action; each modal form that it opens goes to handle, and is answered OK when handle declines it.</summary>
        public static void Answering(Action action, Func<Form, bool> handle)
        {
            // seen starts with the forms already open; seen.Add returns false for forms handled
            // earlier, so each new form reaches handle once.
            HashSet<Form> seen = new HashSet<Form>();
            foreach (Form form in Application.OpenForms)
            {
                seen.Add(form);
            }
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form open in new List<Form>(OpenForms()))
                {
                    // Visible and Modal are checked before seen.Add, so a form that is not yet
                    // shown is not marked seen and is offered again once it appears.
                    if (open.Visible && open.Modal && seen.Add(open) && !handle(open))
                    {
                        open.DialogResult = DialogResult.OK;
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
        }

        /// <summary>The voucher's price tool (btnChonGia): every line at this discount, its total kept.</summary>
        public static void DiscountKeepingTotals(Form voucher, decimal percent)
        {
            // handle returns false for any form other than frmCHONGIA, and the overload then
            // answers that form OK.
            Answering(() => Field<DevExpress.XtraEditors.SimpleButton>(voucher, "btnChonGia").PerformClick(), open =>
            {
                if (!(open is GARROLIO.frmCHONGIA))
                {
                    return false;
                }
                Field<DevExpress.XtraEditors.CheckEdit>(open, "checkEdit_taochietkhau").Checked = true;
                Field<DevExpress.XtraEditors.CheckEdit>(open, "checkEdit_datlaichietkhau").Checked = true;
                Field<DevExpress.XtraEditors.CheckEdit>(open, "checkEdit_giugiachietkhau").Checked = true;
                Field<DevExpress.XtraEditors.SpinEdit>(open, "spinEdit_ptchietkhau").Value = percent;
                // Clicking btnOK is expected to close frmCHONGIA; returning true stops the
                // overload from also answering it.
                Field<DevExpress.XtraEditors.SimpleButton>(open, "btnOK").PerformClick();
                return true;
            });
        }

        /// <summary>
        /// The forms are yielded one at a time; callers copy them into a list before acting.
        /// </summary>
        private static IEnumerable<Form> OpenForms()
        {
            foreach (Form form in Application.OpenForms)
            {
                yield return form;
            }
        }

        /// <summary>
        /// GetField searches instance fields declared on the runtime type. A misspelt name gives
        /// null and then a NullReferenceException, and a wrong T gives an InvalidCastException.
        /// </summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>
        /// GetMethod finds an instance method by name only, and args are passed straight to Invoke.
        /// </summary>
        public static object Call(object owner, string name, params object[] args)
        {
            return owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(owner, args);
        }
    }
}
