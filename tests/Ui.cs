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
            // Forms already open are left alone; only dialogs opened by the action get answered.
            HashSet<Form> before = new HashSet<Form>();
            foreach (Form form in Application.OpenForms)
            {
                before.Add(form);
            }
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                // The forms are copied out first because setting DialogResult closes a form and
                // changes Application.OpenForms while it is being enumerated.
                foreach (Form form in new List<Form>(OpenForms()))
                {
                    if (!before.Contains(form) && form.Modal)
                    {
                        captions.Add(form.Text);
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
                // The timer is stopped even if the action throws, so it cannot answer dialogs in
                // later code.
                timer.Stop();
                timer.Dispose();
            }
            return captions;
        }

        private static IEnumerable<Form> OpenForms()
        {
            foreach (Form form in Application.OpenForms)
            {
                yield return form;
            }
        }

        public static T Field<T>(object owner, string name)
        {
            // Only fields of the runtime type are searched, not private fields of base classes; if
            // the name is missing, GetField gives null and this throws NullReferenceException.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        public static object Call(object owner, string name, params object[] args)
        {
            // An exception thrown by the called method arrives wrapped in a
            // TargetInvocationException.
            return owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(owner, args);
        }
    }
}
