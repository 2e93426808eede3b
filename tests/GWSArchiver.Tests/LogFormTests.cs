/*
 * Drives the log window end to end: each test resets or writes the setting files through Inf,
 * opens a LogForm with Ui.ShowLogForm, and reads its private controls by name through Ui.Field.
 * Menu commands that raise message boxes or a save dialog run inside Ui.AnswerMessages, which
 * answers them so the modal calls return. One test runs the Isochronic timer on its own, with no
 * form.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace GWSArchiver.Tests
{
    public class LogFormTests
    {
        [Fact]
        public void StartShowsTheStartMessagesAndTheNextRunTimeFromSettingInf()
        {
            Inf.Reset();
            // Tomorrow's date keeps the stored run time in the future, and the test expects
            // StatusLabelNext to show exactly this text.
            string next = DateTime.Now.AddDays(1).ToString("yyyy/MM/dd") + " 12:34:00";
            Inf.WriteSetting("/tmp", "OverWrite", "unlimited", "2", next);

            using (LogForm logForm = Ui.ShowLogForm())
            {
                string log = Ui.Field<RichTextBox>(logForm, "richTextBox1").Text;
                Assert.Contains("Workspace Backup を開始しました。", log);
                Assert.Contains("保存するワークスペースの情報が設定されていません。", log);
                Assert.Contains("バックアップスケジュールが作成済みであることを確認しました。", log);
                Assert.Equal(next, logForm.StatusLabelNext.Text);
                // The now label may still be empty right after Show, so messages are pumped for up
                // to three seconds until it has text; Pump does not fail on timeout, the next
                // assert does.
                Ui.Pump(() => Ui.Field<ToolStripStatusLabel>(logForm, "StatusLabelNow").Text != "", 3);
                Assert.NotEqual("", Ui.Field<ToolStripStatusLabel>(logForm, "StatusLabelNow").Text);
            }
            // 起動時に保存されるユーザーIDはこのマシンのネットワークアダプタから作られる
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\LorreLix\\Groove Workspace Backup"))
            {
                Assert.NotEqual("0", (string)key.GetValue("userid"));
            }
        }

        [Fact]
        public void TheClockTimerCallsHandlersAddedAroundRunOnceATick()
        {
            // 時計のタイマーは Run の前後に登録したハンドラを、一度の発生につき一度だけ呼ぶ
            Isochronic iso = new Isochronic(50);
            // Both the handler and the final check lock the list, so it stays consistent if the
            // timer raises its event on another thread.
            List<EventArgs> ticks = new List<EventArgs>();
            iso.Run();
            iso.evt += (s, e) => { lock (ticks) { ticks.Add(e); } };
            iso.Run();
            Thread.Sleep(400);
            iso.Stop();

            lock (ticks)
            {
                Assert.NotEmpty(ticks);
                // EventArgs compares by reference, so a handler called twice with the same object
                // would leave the set one short, for example 8 entries but 7 in the set.
                Assert.Equal(ticks.Count, new HashSet<EventArgs>(ticks).Count);
            }
        }

        [Fact]
        public void TheLogIsSavedToAFileAndClearedAfterSavingOnDelete()
        {
            Inf.Reset();
            string folder = Inf.NewFolder();
            using (LogForm logForm = Ui.ShowLogForm())
            {
                RichTextBox log = Ui.Field<RichTextBox>(logForm, "richTextBox1");
                string text = log.Text;

                // The answering timer fills the save dialog with saved.txt; the file is read back
                // as Shift-JIS and must match the log text exactly, while the log itself stays
                // unchanged.
                Ui.AnswerMessages(() => Ui.Field<ToolStripMenuItem>(logForm, "toolStripMenuItem2").PerformClick(), saveAs: Path.Combine(folder, "saved.txt"));
                Assert.Equal(text, File.ReadAllText(Path.Combine(folder, "saved.txt"), Encoding.GetEncoding("Shift-JIS")));
                Assert.Equal(text, log.Text);

                // Answering Yes to the delete prompt leads to a save dialog, which gets
                // deleted.txt; the file must hold the log as it was before clearing.
                Ui.AnswerMessages(() => Ui.Field<ToolStripMenuItem>(logForm, "削除ToolStripMenuItem").PerformClick(), DialogResult.Yes, Path.Combine(folder, "deleted.txt"));
                Assert.Equal(text, File.ReadAllText(Path.Combine(folder, "deleted.txt"), Encoding.GetEncoding("Shift-JIS")));
                Assert.Equal("", log.Text);
            }
        }

        [Fact]
        public void DeletingTheLogWithoutSavingClearsIt()
        {
            Inf.Reset();
            using (LogForm logForm = Ui.ShowLogForm())
            {
                RichTextBox log = Ui.Field<RichTextBox>(logForm, "richTextBox1");
                Assert.NotEqual("", log.Text);

                var messages = Ui.AnswerMessages(() => Ui.Field<ToolStripMenuItem>(logForm, "削除ToolStripMenuItem").PerformClick(), DialogResult.No);

                // With No, the prompt is the only message box shown, and the log is still cleared.
                Assert.Equal(new[] { "ログを削除する前に保存しますか？" }, messages);
                Assert.Equal("", log.Text);
            }
        }
    }
}
