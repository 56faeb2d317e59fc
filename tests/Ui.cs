using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace CallaTor.Tests
{
    /// <summary>
    /// Runs a test on a UI thread of its own and answers the modal boxes that would block it:
    /// a dialog of a type a test names gets the test's action; a message box is noted in <see cref="Messages"/>
    /// and answered with its first button (OK / Yes), or with <see cref="BoxAnswers"/> when the test queued one.
    /// </summary>
    public static class Ui
    {
        /// <summary>
        /// Static state shared by all tests. Each Run clears it, and the assembly disables parallel
        /// tests.
        /// </summary>
        public static readonly List<string> Messages = new List<string>();
        public static readonly Queue<DialogResult> BoxAnswers = new Queue<DialogResult>();
        static readonly Dictionary<Type, Action<Form>> dialogs = new Dictionary<Type, Action<Form>>();
        static readonly HashSet<Form> handled = new HashSet<Form>();
        static DateTime started;
        static Exception dialogError;

        /// <summary>What the test does when a dialog of type T opens.</summary>
        public static void OnDialog<T>(Action<T> act) where T : Form
        {
            // A later handler for the same form type replaces the earlier one.
            dialogs[typeof(T)] = f => act((T)f);
        }

        public static void Run(Action body)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                Messages.Clear(); BoxAnswers.Clear(); dialogs.Clear(); handled.Clear();
                started = DateTime.Now;
                dialogError = null;
                // This timer is created on the test thread, so it ticks only while that thread
                // pumps messages, in modal loops or Pump.
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) => Answer();
                timer.Start();
                try { body(); }
                catch (Exception ex) { error = ex; }
                finally
                {
                    timer.Stop();
                    // Every open form is disposed so none carries over into the next test.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
                }
            });
            // WinForms dialogs and controls need a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            // An error in the body wins over one from a dialog action. It is rethrown here, on the
            // caller's thread, with the original as inner exception.
            error = error ?? dialogError;
            if (error != null) throw new Exception(error.Message, error);
        }

        /// <summary>A private field (a control) of a form, a control or their bases.</summary>
        public static T Field<T>(object o, string name)
        {
            // GetField does not return private fields declared on base types, so each base type is
            // searched in turn.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        /// <summary>Clicks a button as a user does: the focus moves to it first (a grid commits the row it was editing).</summary>
        public static void Click(object o, string button)
        {
            Button b = Field<Button>(o, button);
            b.Focus();
            Pump();
            b.PerformClick();
            Pump();
        }

        /// <summary>The DataGridView in which a GridView (stand-in) shows its rows.</summary>
        public static DataGridView Grid(DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            return (DataGridView)view.GridControl.Controls[0];
        }

        /// <summary>
        /// Clicks the middle of a grid cell as the mouse does (press, click, release);
        /// clicks = 2 is the second press of a double-click.
        /// </summary>
        public static void ClickCell(DataGridView g, int column, int row, int clicks = 1)
        {
            System.Drawing.Rectangle r = g.GetCellDisplayRectangle(column, row, false);
            var e = new MouseEventArgs(MouseButtons.Left, clicks, r.X + r.Width / 2, r.Y + r.Height / 2, 0);
            // The protected mouse handlers are invoked directly, since no real mouse input reaches
            // the grid.
            foreach (string m in new[] { "OnMouseDown", "OnMouseClick", "OnMouseUp" })
                typeof(Control).GetMethod(m, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(g, new object[] { e });
            Pump();
        }

        /// <summary>The ticks a check-box column draws, row by row ("True,False"): the cell's own toggled state where it has one.</summary>
        public static string Ticks(DataGridView g, int column)
        {
            return string.Join(",", g.Rows.Cast<DataGridViewRow>().Select(r => (DataGridViewCheckBoxCell)r.Cells[column])
                .Select(c => c.EditingCellValueChanged ? c.EditingCellFormattedValue : c.Value));
        }

        /// <summary>Lets the window process what is queued (painting, focus, events).</summary>
        public static void Pump()
        {
            // Several rounds let messages posted by handlers, such as BeginInvoke, run in turn.
            for (int i = 0; i < 5; i++) { Application.DoEvents(); Thread.Sleep(10); }
        }

        static void Answer()
        {
            // After 120 seconds every modal form is cancelled, so a stuck test ends and fails.
            if ((DateTime.Now - started).TotalSeconds > 120)
            {
                // a test that hangs on a box it did not expect: close the boxes so that it ends and fails
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.Modal).ToList()) f.DialogResult = DialogResult.Cancel;
                if (!Messages.Contains("timeout")) Messages.Add("timeout");
                return;
            }
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                // Only visible modal forms are answered, each form only once.
                if (!f.Modal || !f.Visible || handled.Contains(f)) continue;
                handled.Add(f);
                // A message box is recognised by its msgbox_text field.
                FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null)
                {
                    Messages.Add((string)text.GetValue(f));
                    var buttons = (MessageBoxButtons)f.GetType().GetField("msgbox_buttons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                    f.DialogResult = BoxAnswers.Count > 0 ? BoxAnswers.Dequeue()
                        : buttons == MessageBoxButtons.YesNo || buttons == MessageBoxButtons.YesNoCancel ? DialogResult.Yes : DialogResult.OK;
                }
                else if (dialogs.ContainsKey(f.GetType()))
                {
                    // posted, so that a box the action opens is answered by the next tick
                    Action<Form> act = dialogs[f.GetType()];
                    f.BeginInvoke(new Action(() =>
                    {
                        try { act(f); }
                        catch (Exception ex) { dialogError = ex; f.DialogResult = DialogResult.Cancel; }
                    }));
                }
                else
                {
                    // An unexpected dialog is cancelled and noted in Messages, so the test fails
                    // on its assertions instead of hanging.
                    Messages.Add("unanswered " + f.GetType().Name);
                    f.DialogResult = DialogResult.Cancel;
                }
                // One form per tick; any other open form is answered on the next tick, 50 ms
                // later.
                return;
            }
        }
    }
}
