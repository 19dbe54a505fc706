using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace MOM.Tests
{
    /// <summary>
    /// Plays the user for the tests: answers each modal dialog a job opens (message boxes by
    /// the queued answers, Yes/OK by default; other forms by the handler registered for their
    /// type) and records every message shown.
    /// </summary>
    public static class UI
    {
        public static readonly List<string> Messages = new List<string>();
        private static readonly Queue<DialogResult> oAnswers = new Queue<DialogResult>();
        private static readonly Dictionary<Type, Action<Form>> oHandlers = new Dictionary<Type, Action<Form>>();
        private static readonly HashSet<Form> oSeen = new HashSet<Form>();
        private static Timer oTimer;

        /// <summary>A fresh session as the login, with nothing queued.</summary>
        public static Shared.Tools Session(string sLogin)
        {
            Release();
            Messages.Clear();
            oAnswers.Clear();
            oHandlers.Clear();
            Search.frmPickList.TestChooser = null;
            // The timer ticks in the modal loops of the thread that runs this test.
            if (oTimer != null) oTimer.Dispose();
            oTimer = new Timer { Interval = 50 };
            oTimer.Tick += delegate { Tick(); };
            oTimer.Start();
            return new Shared.Tools(sLogin);
        }

        /// <summary>
        /// Disposes the dialogs handled so far: the jobs never dispose their dialogs, and Mono
        /// finalizes an undisposed one by laying out its (disposed) owner, which fails once the
        /// test domain unloads.
        /// </summary>
        public static void Release()
        {
            foreach (Form oForm in oSeen)
                oForm.Dispose();
            oSeen.Clear();
        }

        public static void Answer(params DialogResult[] aoAnswers)
        {
            foreach (DialogResult o in aoAnswers) oAnswers.Enqueue(o);
        }

        /// <summary>What to do when a modal form of type T opens (fill it, click its buttons, close it).</summary>
        public static void On<T>(Action<T> oAction) where T : Form
        {
            oHandlers[typeof(T)] = f => oAction((T)f);
        }

        /// <summary>The rows a picker offers that match the filter, as the user would tick them.</summary>
        public static void Pick(Func<DataRow, bool> oWhich)
        {
            Search.frmPickList.TestChooser = dt =>
            {
                DataRow[] aoRows = dt.Rows.Cast<DataRow>().Where(oWhich).ToArray();
                return aoRows.Length == 0 ? null : aoRows.CopyToDataTable();
            };
        }

        /// <summary>The rows of a parameterised query (@p0, @p1 ...); the test fails on an SQL error.</summary>
        public static DataTable Rows(Shared.Tools oTools, string sSql, params object[] aoValues)
        {
            DataTable oDt = null;
            string sErr = string.Empty;
            Xunit.Assert.True(oTools.GetDataParam(sSql, aoValues, ref oDt, ref sErr) == 1, sErr);
            return oDt;
        }

        /// <summary>Runs a parameterised statement (@p0, @p1 ...); the test fails on an SQL error.</summary>
        public static void Exec(Shared.Tools oTools, string sSql, params object[] aoValues)
        {
            int iRows = 0;
            string sErr = string.Empty;
            Xunit.Assert.True(oTools.ExecuteParam(sSql, aoValues, ref iRows, ref sErr) == 1, sErr);
        }

        /// <summary>The first value of a parameterised query, as an int.</summary>
        public static int Scalar(Shared.Tools oTools, string sSql, params object[] aoValues)
        {
            return Convert.ToInt32(oTools.GetScalarParam(sSql, aoValues));
        }

        /// <summary>The id a new MOM takes: removed MOMs count too, as in frmMOM's own, since their rows stay under their id.</summary>
        public static int NextMOMId(Shared.Tools oTools)
        {
            return Scalar(oTools, "SELECT COALESCE(MAX(MOM_ID), 0) + 1 FROM (SELECT MOM_ID FROM MOM_MASTER UNION ALL SELECT MOM_ID FROM MOM_MASTER_DEL) A");
        }

        public static object Call(object oTarget, string sMethod, params object[] aoArgs)
        {
            MethodInfo oMethod = oTarget.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .First(m => m.Name == sMethod && m.GetParameters().Length == aoArgs.Length);
            return oMethod.Invoke(oTarget, aoArgs);
        }

        public static T Get<T>(object oTarget, string sField)
        {
            return (T)oTarget.GetType().GetField(sField, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(oTarget);
        }

        private static void Tick()
        {
            foreach (Form oForm in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (!oForm.Visible || oSeen.Contains(oForm))
                    continue;
                if (oForm.GetType().FullName.Contains("MessageBox"))
                {
                    oSeen.Add(oForm);
                    FieldInfo oText = oForm.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    Messages.Add(oText == null ? oForm.Text : Convert.ToString(oText.GetValue(oForm)));
                    DialogResult oAnswer = oAnswers.Count > 0 ? oAnswers.Dequeue() : DialogResult.Yes;
                    // A box with only OK takes any answer as OK.
                    Button[] aoButtons = oForm.Controls.OfType<Button>().ToArray();
                    (aoButtons.FirstOrDefault(b => b.DialogResult == oAnswer) ?? aoButtons.FirstOrDefault(b => b.Text.Replace("&", "") == oAnswer.ToString())
                        ?? aoButtons.First()).PerformClick();
                }
                else if (oHandlers.ContainsKey(oForm.GetType()))
                {
                    oSeen.Add(oForm);
                    Action<Form> oHandler = oHandlers[oForm.GetType()];
                    oForm.BeginInvoke(new Action(() => oHandler(oForm)));
                }
            }
        }
    }
}
