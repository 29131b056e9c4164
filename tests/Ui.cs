using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Network_Place_Manager.Tests
{
    /// <summary>
    /// Drives the program's forms as a user would: Run gives each phase a UI thread of its own, and the
    /// dialogs it opens are answered, in the order given, by a poller that finds them open and acts on
    /// them on their own thread. A dialog that nobody answers is closed after a while and fails the run.
    /// </summary>
    static class Ui
    {
        class Pending
        {
            public Func<Form, bool> Match;
            public Action<Form> Act;
        }
        static readonly Queue<Pending> pending = new Queue<Pending>();
        static readonly Dictionary<Form, DateTime> seen = new Dictionary<Form, DateTime>();
        static readonly List<string> errors = new List<string>();
        static int running;
        static readonly System.Threading.Timer poller = new System.Threading.Timer(Poll, null, 50, 50);

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }
        public static void Click(object owner, string name)
        {
            object item = Field<object>(owner, name);
            if (item is Button)
                ((Button)item).PerformClick();
            else
                ((ToolStripItem)item).PerformClick();
        }
        public static string MessageText(Form form)
        {
            FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return text == null ? null : (string)text.GetValue(form);
        }
        public static void Answer<T>(Action<T> act) where T : Form
        {
            Enqueue(f => f is T, f => act((T)f));
        }
        /// <summary>Answers the message box whose text holds the part given.</summary>
        public static void AnswerMessage(string part, DialogResult result = DialogResult.OK)
        {
            Enqueue(f => MessageText(f) != null && MessageText(f).Contains(part), f => f.DialogResult = result);
        }
        static void Enqueue(Func<Form, bool> match, Action<Form> act)
        {
            lock (pending)
                pending.Enqueue(new Pending { Match = match, Act = act });
        }
        static void Poll(object state)
        {
            Form[] forms;
            try
            {
                forms = Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToArray();
            }
            catch (Exception)
            {
                return;
            }
            lock (pending)
            {
                foreach (Form form in forms)
                {
                    if (!seen.ContainsKey(form))
                        seen[form] = DateTime.Now;
                    else if (seen[form] == DateTime.MaxValue)
                        continue;
                    Action<Form> act = null;
                    if (pending.Count > 0 && pending.Peek().Match(form))
                        act = pending.Dequeue().Act;
                    else if (DateTime.Now - seen[form] > TimeSpan.FromSeconds(5))
                    {
                        errors.Add("unanswered dialog: " + form.Text + " " + MessageText(form));
                        act = f => f.Close();
                    }
                    if (act == null)
                        continue;
                    seen[form] = DateTime.MaxValue;
                    Interlocked.Increment(ref running);
                    form.BeginInvoke((MethodInvoker)delegate
                    {
                        try
                        {
                            act(form);
                        }
                        catch (Exception e)
                        {
                            lock (pending)
                                errors.Add(e.ToString());
                            form.Close();
                        }
                        Interlocked.Decrement(ref running);
                    });
                }
            }
        }
        /// <summary>Pumps messages until the condition holds; false after ten seconds.</summary>
        static bool Pump(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return condition();
        }
        public static void WaitFor(Func<bool> condition)
        {
            Assert.True(Pump(condition), "waited in vain");
        }
        /// <summary>Waits until every answer given has been used.</summary>
        public static void Settle()
        {
            Assert.True(Pump(() =>
            {
                lock (pending)
                    return pending.Count == 0 && running == 0;
            }), "a dialog that was answered did not open");
        }
        /// <summary>
        /// Runs the phase on a UI thread of its own, waits for every answer given to be used, then
        /// closes what is left open. Fails on an error, an unused answer or an unanswered dialog.
        /// </summary>
        public static void Run(Action phase)
        {
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                try
                {
                    phase();
                    Settle();
                }
                catch (Exception e)
                {
                    error = e;
                }
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                    form.Dispose();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromSeconds(60)), "the phase did not end");
            string[] failures;
            lock (pending)
            {
                failures = errors.ToArray();
                errors.Clear();
                pending.Clear();
                seen.Clear();
            }
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
            Assert.Empty(failures);
        }
    }
}
