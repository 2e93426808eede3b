/*
 * Opens the settings window and lets a scheduled backup fall due while no GROOVE process has been
 * started, since these classes join no fixture collection, and checks the messages shown, the
 * empty tree, the untouched backup folder and the new schedule.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace GWSArchiver.Tests
{
    // Groove が起動していないとき
    public class WithoutGrooveTests
    {
        [Fact]
        public void SettingsFormSaysGrooveIsNotRunningAndShowsNoTree()
        {
            Inf.Reset();
            using (LogForm logForm = Ui.ShowLogForm())
            using (SettingsForm settingsForm = new SettingsForm(logForm))
            {
                // The condition never becomes true, so Pump runs the full second, giving the
                // answering timer time to close the box the form raises.
                var messages = Ui.AnswerMessages(() => { settingsForm.Show(); Application.DoEvents(); Ui.Pump(() => false, 1); });

                Assert.Equal(new[] { "Grooveが起動されていないためワークスペースを表示できません。" }, messages);
                // When the check fails, no root nodes are added.
                Assert.Empty(Ui.Field<TreeView>(settingsForm, "treeView1").Nodes);
            }
        }

        [Fact]
        public void TheScheduledBackupLogsThatGrooveIsNotRunning()
        {
            Inf.Reset();
            string folder = Inf.NewFolder();
            // Two seconds ahead makes the backup fall due soon after the form opens; the seconds
            // are kept so the text can be matched in the tray tip.
            string next = DateTime.Now.AddSeconds(2).ToString("yyyy/MM/dd HH:mm:ss");
            Inf.WriteSetting(folder, "OverWrite", "unlimited", "2", next);

            using (LogForm logForm = Ui.ShowLogForm())
            {
                RichTextBox log = Ui.Field<RichTextBox>(logForm, "richTextBox1");
                NotifyIcon icon = Ui.Field<NotifyIcon>(logForm, "notifyIcon1");
                // Waits up to 15 seconds for the tray icon text to stop containing the old run
                // time, taken here as the sign that the due run was handled.
                Ui.Pump(() => !icon.Text.Contains(next), 15);

                Assert.Contains("Grooveが起動されていなかったためバックアップは開始できませんでした。", log.Text);
                // No archive may have been written to the save folder.
                Assert.Empty(Directory.GetFileSystemEntries(folder));
                // The rescheduled time must lie after the present.
                Assert.True(DateTime.Parse(logForm.StatusLabelNext.Text) > DateTime.Now);
            }
        }
    }
}
