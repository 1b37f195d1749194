using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BriraVex.Tests
{
    /// <summary>
    /// Runs every test body on one long-lived UI thread (Mono's WinForms wants one), against a fresh
    /// database built from src/DortalixDb.sql, and answers the dialogs the test expects.
    /// </summary>
    public static class Ui
    {
        static readonly BlockingCollection<Action> mQueue = new BlockingCollection<Action>();
        static readonly string mOutDir = Path.GetDirectoryName(new Uri(typeof(Ui).Assembly.CodeBase).LocalPath);

        static Ui()
        {
            Thread lThread = new Thread(() => { foreach (Action a in mQueue.GetConsumingEnumerable()) a(); });
            lThread.IsBackground = true;
            lThread.SetApartmentState(ApartmentState.STA);
            lThread.Start();
        }

        /// <summary>Runs the body on the UI thread with a fresh database; open forms are closed after.</summary>
        public static void Run(Action body)
        {
            Exception lError = null;
            ManualResetEventSlim lDone = new ManualResetEventSlim();
            mQueue.Add(() =>
            {
                Dialogs.Reset();
                try { FreshDatabase(); body(); }
                catch (Exception ex) { lError = ex; }
                finally
                {
                    Dialogs.Stop();
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
                    lDone.Set();
                }
            });
            if (!lDone.Wait(TimeSpan.FromMinutes(2))) throw new TimeoutException("UI thread did not finish");
            if (lError != null) throw new Exception(lError.Message, lError);
        }

        static void FreshDatabase()
        {
            string lDir = Path.Combine(Path.GetTempPath(), "brv-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(lDir);
            ProcessStartInfo lInfo = new ProcessStartInfo("sqlite3", "\"" + Path.Combine(lDir, "DortalixDb.sdf") + "\"");
            lInfo.UseShellExecute = false;
            lInfo.RedirectStandardInput = true;
            using (Process p = Process.Start(lInfo))
            {
                p.StandardInput.Write(File.ReadAllText(Path.Combine(mOutDir, "DortalixDb.sql")));
                p.StandardInput.Close();
                p.WaitForExit();
            }
            AppDomain.CurrentDomain.SetData("DataDirectory", lDir);
        }

        /// <summary>Runs SQL on the test database (for arranging rows and settings).</summary>
        public static object Sql(string sql)
        {
            using (System.Data.SqlServerCe.SqlCeConnection c = new System.Data.SqlServerCe.SqlCeConnection(@"Data Source=|DataDirectory|\DortalixDb.sdf"))
            {
                c.Open();
                return new System.Data.SqlServerCe.SqlCeCommand(sql, c).ExecuteScalar();
            }
        }

        public static void SetSetting(string code, string value)
        {
            Sql("UPDATE ApplicationSettings SET SettingValue = '" + value + "' WHERE SettingCode = '" + code + "'");
        }

        /// <summary>Shows the form as the program does, pointing its report path at the templates
        /// copied next to the exe (the test host's own folder is not the exe's).</summary>
        public static T Show<T>(T form) where T : Form
        {
            FieldInfo lPath = typeof(T).GetField("mReportPath", BindingFlags.NonPublic | BindingFlags.Instance);
            if (lPath != null) lPath.SetValue(form, mOutDir + "\\Reports\\");
            form.Show();
            Pump();
            return form;
        }

        public static void Pump()
        {
            for (int i = 0; i < 5; i++) { Application.DoEvents(); Thread.Sleep(10); }
        }

        public static T Ctl<T>(Control parent, string name) where T : Control
        {
            Control[] lFound = parent.Controls.Find(name, true);
            Assert.True(lFound.Length == 1, "control " + name);
            return (T)lFound[0];
        }

        public static object Call(object target, string method, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        /// <summary>Raises a control's event the way the control itself does (OnKeyDown, OnCellEndEdit, ...).</summary>
        public static void Raise(Control c, string onMethod, EventArgs e)
        {
            MethodInfo m = c.GetType().GetMethod(onMethod, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null);
            try { m.Invoke(c, new object[] { e }); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
            Pump();
        }

        /// <summary>Moves the focus away from a control, so its Leave handler runs as a user's tab would.</summary>
        public static void Leave(Control from, Control to)
        {
            from.Focus();
            Pump();
            to.Focus();
            Pump();
        }
    }

    /// <summary>
    /// Answers modal dialogs as a user would: each expectation matches a dialog (a message box by its
    /// text, or a form by type) and acts on it. A dialog nobody expected is noted and cancelled.
    /// </summary>
    public static class Dialogs
    {
        class Expectation { public Func<Form, bool> Match; public Action<Form> Act; }
        static readonly List<Expectation> mExpected = new List<Expectation>();
        static readonly HashSet<Form> mSeen = new HashSet<Form>();
        public static readonly List<string> Messages = new List<string>();
        public static readonly List<string> Unexpected = new List<string>();
        static System.Windows.Forms.Timer mTimer;

        public static void Reset()
        {
            mExpected.Clear(); mSeen.Clear(); Messages.Clear(); Unexpected.Clear();
            mTimer = new System.Windows.Forms.Timer();
            mTimer.Interval = 40;
            mTimer.Tick += (s, e) => Scan();
            mTimer.Start();
        }

        public static void Stop() { if (mTimer != null) { mTimer.Stop(); mTimer.Dispose(); mTimer = null; } }

        public static string TextOf(Form f)
        {
            FieldInfo lText = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return lText == null ? null : (string)lText.GetValue(f);
        }

        /// <summary>Answers the next message box whose text contains the given words.</summary>
        public static void Message(string contains, DialogResult answer)
        {
            mExpected.Add(new Expectation
            {
                Match = f => TextOf(f) != null && TextOf(f).Contains(contains),
                Act = f => f.DialogResult = answer
            });
        }

        /// <summary>Acts on the next dialog of type T (fill it in, click its buttons).</summary>
        public static void Form<T>(Action<T> act) where T : Form
        {
            mExpected.Add(new Expectation { Match = f => f is T, Act = f => act((T)f) });
        }

        static void Scan()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!f.Modal || !f.Visible || mSeen.Contains(f)) continue;
                mSeen.Add(f);
                string lText = TextOf(f);
                if (lText != null) Messages.Add(lText);
                Expectation e = mExpected.FirstOrDefault(x => x.Match(f));
                if (e != null)
                {
                    mExpected.Remove(e);
                    // Acted on after this tick, so dialogs the act opens are answered in turn.
                    f.BeginInvoke(new Action(() => e.Act(f)));
                }
                else
                {
                    Unexpected.Add(lText ?? f.GetType().Name);
                    f.DialogResult = DialogResult.Cancel;
                }
            }
        }

        public static void AllAnswered()
        {
            Assert.Empty(Unexpected);
            Assert.Empty(mExpected.Select(x => x.Match.Method.Name));
        }
    }
}
