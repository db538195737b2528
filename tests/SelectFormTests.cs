/*
 * Runs SelectForm through real modal ShowDialog calls and checks what it returns and shows. Each
 * test fills Items and optionally Prompt or SelectedItems, then passes an action to Show, which
 * runs it from the Shown event inside the modal loop. Find locates child controls by name for that
 * action. The tests check that the selection reads back in list order, that double-click and OK
 * accept, that Cancel cancels, and what captions appear.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace TableStructureCompare.Tests
{
    public class SelectFormTests
    {
        static readonly string[] Tables = { "roads", "rivers", "towns" };

        /// <summary>
        /// Shows the dialog modally, runs act on it once it is shown and returns what ShowDialog() gave;
        /// a dialog that act leaves open is closed with Abort after five seconds.
        /// </summary>
        static DialogResult Show(SelectForm form, Action<SelectForm> act)
        {
            // Exceptions thrown in the Shown handler happen inside the modal loop, so they are
            // kept here and rethrown once ShowDialog returns. Closing the form in the catch ends
            // the loop without waiting for the timeout.
            Exception error = null;
            // This is the Windows Forms timer, so Tick runs on the UI thread within the modal
            // loop. Setting DialogResult there closes a dialog that the action left open.
            Timer timeout = new Timer { Interval = 5000 };
            timeout.Tick += (sender, e) => form.DialogResult = DialogResult.Abort;
            timeout.Start();
            form.Shown += (sender, e) =>
            {
                try { act(form); }
                catch (Exception ex) { error = ex; form.Close(); }
            };
            DialogResult result = form.ShowDialog();
            // Disposing stops the timer, so it cannot fire later.
            timeout.Dispose();
            if (error != null)
            {
                throw new Exception("The action on the shown dialog failed.", error);
            }
            return result;
        }

        static T Find<T>(Form form, string name) where T : Control
        {
            // The true argument searches nested controls too, such as buttons inside a group box.
            // A missing name makes the [0] index throw.
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Selecting index 2 and then 0 gives roads, towns: the order follows the list, not the
        /// selection order. With nothing selected, OK still returns an empty array.
        /// </summary>
        [Theory]
        [InlineData(new[] { 2, 0 }, new[] { "roads", "towns" })]
        [InlineData(new int[0], new string[0])]
        public void OkReturnsTheSelectedNamesInListOrder(int[] selected, string[] expected)
        {
            using (SelectForm form = new SelectForm())
            {
                form.Items = Tables;
                DialogResult result = Show(form, f =>
                {
                    foreach (int index in selected)
                    {
                        Find<ListBox>(f, "listBox").SetSelected(index, true);
                    }
                    Find<Button>(f, "okBtn").PerformClick();
                });
                Assert.Equal(DialogResult.OK, result);
                Assert.Equal(expected, form.SelectedItems);
            }
        }

        [Fact]
        public void DoubleClickAcceptsTheClickedName()
        {
            using (SelectForm form = new SelectForm())
            {
                form.Items = Tables;
                DialogResult result = Show(form, f =>
                {
                    ListBox listBox = Find<ListBox>(f, "listBox");
                    listBox.SetSelected(1, true);
                    // OnDoubleClick is protected, so it is invoked by reflection to raise
                    // DoubleClick without mouse input.
                    typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(listBox, new object[] { EventArgs.Empty });
                });
                Assert.Equal(DialogResult.OK, result);
                Assert.Equal(new[] { "rivers" }, form.SelectedItems);
            }
        }

        [Fact]
        public void CancelClosesWithCancel()
        {
            using (SelectForm form = new SelectForm())
            {
                form.Items = Tables;
                Assert.Equal(DialogResult.Cancel, Show(form, f => Find<Button>(f, "cancelBtn").PerformClick()));
            }
        }

        [Fact]
        public void PreselectedNamesShowSelectedAndReadBackInListOrder()
        {
            using (SelectForm form = new SelectForm())
            {
                form.Items = Tables;
                // The names are set before the dialog is shown and in reverse order. They still
                // come out as indices 0 and 2.
                form.SelectedItems = new[] { "towns", "roads" };
                int[] shown = null;
                Show(form, f =>
                {
                    ListBox listBox = Find<ListBox>(f, "listBox");
                    // The indices are copied while the dialog is open, inside the action.
                    shown = new int[listBox.SelectedIndices.Count];
                    listBox.SelectedIndices.CopyTo(shown, 0);
                    Find<Button>(f, "okBtn").PerformClick();
                });
                Assert.Equal(new[] { 0, 2 }, shown);
                Assert.Equal(new[] { "roads", "towns" }, form.SelectedItems);
            }
        }

        [Theory]
        [InlineData(null, "Select Table", "Select Tables")]
        [InlineData("Copy fields to", "Copy fields to", "Copy fields to")]
        public void CaptionsShowThePromptElseTheResources(string prompt, string title, string group)
        {
            using (SelectForm form = new SelectForm())
            {
                if (prompt != null)
                {
                    form.Prompt = prompt;
                }
                string[] captions = null;
                Show(form, f =>
                {
                    captions = new[]
                    {
                        f.Text, Find<GroupBox>(f, "groupBoxSelect").Text,
                        Find<Button>(f, "okBtn").Text, Find<Button>(f, "cancelBtn").Text
                    };
                    // The dialog is closed directly and its result is ignored; only the captions
                    // matter here.
                    f.Close();
                });
                Assert.Equal(new[] { title, group, "OK", "Cancel" }, captions);
                // With no Prompt set, Prompt reads back as the window title, "Select Table".
                Assert.Equal(title, form.Prompt);
            }
        }
    }
}
