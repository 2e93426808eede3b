/*
 * Shared helpers for the form tests. Ui shows a LogForm, pumps window messages, reads private
 * fields by reflection, and answers modal boxes while a test action runs. Inf resets, writes and
 * reads the Shift-JIS setting files under the local application data folder and makes scratch
 * folders. GrooveFixture starts the GROOVE program from the stubs build on a free loopback port
 * and kills it when its xUnit collection ends.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// フォームは一つの X 接続を共有するので、テストは順に走らせる
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GWSArchiver.Tests
{
    static class Ui
    {
        // action の間に開いたメッセージボックスに answer で答えて閉じ、その本文を返す
        // （ファイルの保存ダイアログには saveAs を入れて保存する）
        public static List<string> AnswerMessages(Action action, DialogResult answer = DialogResult.OK, string saveAs = null)
        {
            List<string> texts = new List<string>();
            // A Windows Forms timer ticks on the UI thread, and modal boxes run their own message
            // loops, so Tick still fires while action is blocked inside one.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // ToList copies the matches before any are changed, because setting DialogResult
                // closes a modal form and alters OpenForms while it is being walked.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    // One text per box, in the order the boxes are found.
                    texts.Add(Field<string>(form, "msgbox_text"));
                    form.DialogResult = answer;
                }
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "DialogForm").ToList())
                {
                    // The FileDialog is reached through the dialog form's owner field, and its
                    // file name box and save button through its private fields.
                    FileDialog dialog = Field<FileDialog>(form, "owner");
                    Field<ComboBox>(dialog, "fileNameComboBox").Text = saveAs;
                    Field<Button>(dialog, "openSaveButton").PerformClick();
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                // Disposing in finally stops the timer even when action throws, so it cannot
                // answer boxes raised later.
                timer.Dispose();
            }
            return texts;
        }

        // until が真になるまで（最長 seconds 秒）メッセージを処理する
        public static void Pump(Func<bool> until, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            // The condition is tested before each pass, and a timeout returns silently, leaving
            // the caller's assert to fail; with 3 seconds and 20 ms sleeps that is roughly 150
            // passes at most.
            while (!until() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public static T Field<T>(object target, string name)
        {
            // Walks from the runtime type toward object, because GetField does not return private
            // fields declared in base classes; the first match from the most derived type wins.
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (field != null)
                {
                    // The cast throws if the field holds another type.
                    return (T)field.GetValue(target);
                }
            }
            // Reached only when no class in the chain declares the field.
            throw new MissingFieldException(target.GetType().Name, name);
        }

        public static void Click(object form, string button)
        {
            Field<Button>(form, button).PerformClick();
        }

        // 表示した LogForm（起動メッセージの出力まで）
        public static LogForm ShowLogForm()
        {
            LogForm logForm = new LogForm();
            logForm.Show();
            // One DoEvents lets messages queued during Show be handled before the caller reads the
            // log; the caller owns and disposes the form.
            Application.DoEvents();
            return logForm;
        }

        public static IEnumerable<TreeNode> Workspaces(TreeView tree)
        {
            // Yields only nodes four levels deep: under each root its account nodes, under those
            // their identity nodes, and then the children of those.
            return tree.Nodes.Cast<TreeNode>().SelectMany(root => root.Nodes.Cast<TreeNode>())
                .SelectMany(account => account.Nodes.Cast<TreeNode>()).SelectMany(identity => identity.Nodes.Cast<TreeNode>());
        }
    }

    // LocalApplicationData\LorreLix の設定ファイル
    static class Inf
    {
        /// <summary>
        /// Every path below is built from this folder; Reset and Write create it first so file
        /// calls do not fail on a missing directory.
        /// </summary>
        public static string Dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "LorreLix");

        public static string PathOf(string name)
        {
            return Path.Combine(Dir, name);
        }

        public static void Reset()
        {
            Directory.CreateDirectory(Dir);
            // File.Delete does nothing for a missing file, so resetting twice is harmless.
            File.Delete(PathOf("Setting.inf"));
            File.Delete(PathOf("Workspace.inf"));
        }

        public static void Write(string name, string content)
        {
            Directory.CreateDirectory(Dir);
            File.WriteAllText(PathOf(name), content, Encoding.GetEncoding("Shift_JIS"));
        }

        public static string Read(string name)
        {
            return File.ReadAllText(PathOf(name), Encoding.GetEncoding("Shift_JIS"));
        }

        public static void WriteSetting(string saveDir, string archiveType, string keepLimit, string generationCount, string nextRunTime)
        {
            // Each section is a bracketed name line followed by a value line; Password is empty
            // and the schedule is fixed at one day, ByTerm, once a day, all times 00:00 and a
            // 00:30 interval, so only the arguments vary.
            Write("Setting.inf", "[SaveDir]\n" + saveDir + "\n[Password]\n\n[ArchiveType]\n" + archiveType + "\n[KeepLimit]\n" + keepLimit
                + "\n[GenerationCount]\n" + generationCount + "\n[DayCount]\n1\n[ScheduleType]\nByTerm\n[SaveTimes]\n1\n[FirstTime]\n00:00"
                + "\n[SecondTime]\n00:00\n[ThirdTime]\n00:00\n[TermTime]\n00:30\n[NextRunTime]\n" + nextRunTime + "\n");
        }

        public static string NewFolder()
        {
            // A GUID in N format, 32 hex digits, gives each caller its own empty folder.
            string dir = Path.Combine(Path.GetTempPath(), "gwsarchiver-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }

    // stubs/GROOVE のスタンドインを空いたポートで起動し、終わったら止める
    public class GrooveFixture : IDisposable
    {
        /// <summary>
        /// From a base directory ending in bin/Debug/net48, five parent steps reach the folder
        /// above tests, and the parent's name, Debug here, selects the same build configuration of
        /// the stubs project.
        /// </summary>
        public static string StubDir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
            "..", "..", "..", "..", "..", "stubs", "GROOVE", "bin", new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent.Name, "net48"));

        private Process groove;

        public GrooveFixture()
        {
            // Binding to port 0 lets the system pick a free loopback port, which is read and then
            // released before the program is told to use it.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            groove = Process.Start(new ProcessStartInfo(Path.Combine(StubDir, "GROOVE"), "\"" + Path.Combine(StubDir, "GROOVE.exe") + "\" " + port)
            {
                UseShellExecute = false
            });
            // Polls up to 100 times, 100 ms apart, about ten seconds in all, until a TCP
            // connection is accepted; the first success ends the constructor.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    new TcpClient("localhost", port).Close();
                    return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new InvalidOperationException("GROOVE stand-in did not start");
        }

        public void Dispose()
        {
            // WaitForExit makes sure the process is gone before Dispose returns.
            groove.Kill();
            groove.WaitForExit();
        }
    }

    /// <summary>
    /// xUnit creates one GrooveFixture shared by every test class marked with the Groove collection
    /// and disposes it after the last of them.
    /// </summary>
    [CollectionDefinition("Groove")]
    public class GrooveCollection : ICollectionFixture<GrooveFixture>
    {
    }
}
