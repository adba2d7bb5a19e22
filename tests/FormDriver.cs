/*
 * Runs the real Form1 inside the test process and answers its modal dialogs. The constructor
 * starts a 20 ms timer and shows the form. Click queues answers, finds the menu item by its exact
 * text and clicks it. While the item's handler waits in a modal dialog, the timer keeps ticking,
 * and AnswerDialog fills in or dismisses the topmost other visible form. Scalar opens its own
 * Npgsql connection, so tests check the database apart from the form's context. Parallel tests are
 * switched off, so only one test at a time shows forms and changes the shared database.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Linq_2;
using Npgsql;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Starts Form1 as Program does, clicks its menu items and answers its modal dialogs: each
    /// InputBoxDialog with the next queued answer (null cancels), each message box with OK,
    /// keeping what it said.
    /// </summary>
    sealed class FormDriver : IDisposable
    {
        public readonly Form1 Form = new Form1();
        public readonly List<string> Messages = new List<string>();
        readonly Queue<string> answers = new Queue<string>();
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread, so it also fires inside a modal dialog's
        /// message loop.
        /// </summary>
        readonly Timer timer = new Timer { Interval = 20 };

        public FormDriver()
        {
            timer.Tick += (sender, e) => AnswerDialog();
            timer.Start();
            Form.Show();
        }

        public DataGridView Grid => Form.Controls.OfType<DataGridView>().Single();

        public List<object> Column(string name) =>
            Grid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells[name].Value).ToList();

        public void Click(string menu, string item, params string[] answers)
        {
            foreach (var answer in answers)
                this.answers.Enqueue(answer);
            var items = ((ToolStripMenuItem)Form.MainMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == menu)).DropDownItems;
            // For "Using IQueryable>Country=\"UK\"", the part before '>' names a submenu and the
            // part after it the item; only one level of nesting is handled.
            var path = item.Split('>');
            if (path.Length > 1)
                items = ((ToolStripMenuItem)items.Cast<ToolStripItem>().Single(i => i.Text == path[0])).DropDownItems;
            items.Cast<ToolStripItem>().Single(i => i.Text == path.Last()).PerformClick();
            Application.DoEvents();
            // Fails when the menu job opened fewer dialogs than the answers it was given.
            Assert.Empty(this.answers);
        }

        void AnswerDialog()
        {
            // The last visible open form other than Form1 is taken as the dialog; when there is
            // none, the tick does nothing.
            var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != Form && f.Visible);
            if (dialog is InputBoxDialog input)
            {
                // If an input dialog appears with no queued answer, Dequeue throws.
                var answer = answers.Dequeue();
                input.InputResponse = answer;
                (answer == null ? input.CancelButton : input.AcceptButton).PerformClick();
            }
            else if (dialog != null)
            {
                // Mono's message box keeps its text in an internal property.
                Messages.Add((string)dialog.GetType().GetProperty("UIAMessage", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog));
                // Setting DialogResult on a modal form closes it, and the caller gets OK.
                dialog.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>Runs a query of the test's own on the program's database.</summary>
        public static object Scalar(string sql, params object[] values)
        {
            // Uses the program's configured server, with the database fixed to "northwnd", the
            // name the program derives from its file path.
            var server = new NpgsqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings["DataContext"].ConnectionString) { Database = "northwnd" };
            using (var connection = new NpgsqlConnection(server.ConnectionString))
            using (var command = new NpgsqlCommand(sql, connection))
            {
                connection.Open();
                // Unnamed parameters bind by position, so the first value fills $1, the second $2,
                // and so on.
                foreach (var value in values)
                    command.Parameters.AddWithValue(value);
                return command.ExecuteScalar();
            }
        }

        public void Dispose()
        {
            timer.Dispose();
            Form.Dispose();
        }
    }
}
