/*
 * xUnit tests that drive GWSArchiver's forms and Groove calls against the stub Groove service,
 * using the rows of the workspaces.txt that the stub serves as expected data. WorkspaceLine asks
 * the program's own GrooveAPIs for a workspace's identity and space URIs, so the Workspace.inf
 * lines that tests write or expect are the ones the program itself would record. Tests set form
 * controls, press buttons, then check the tree, the written inf and archive files, messages and
 * log text. They share the stub, the inf files and the registry, so they sit in one xUnit
 * collection, which runs them one at a time.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using GWSArchiver.GrooveAccounts;
using Microsoft.Win32;
using Xunit;

namespace GWSArchiver.Tests
{
    // Groove のスタンドインを相手にする仕事
    [Collection("Groove")]
    public class GrooveTests
    {
        // スタンドインのデータファイルの行（account|identity|workspace|local）
        private static string[][] Data = File.ReadAllLines(Path.Combine(GrooveFixture.StubDir, "workspaces.txt"), Encoding.UTF8)
            .Select(line => line.Split('|')).ToArray();

        // Workspace.inf の行（identityURL,spaceURI,identityName,spaceName）をプログラムの GrooveAPIs で得る
        private static string WorkspaceLine(string spaceName)
        {
            // Walks accounts, identities and spaces in order and returns the first space with that
            // name, so a name must be unique across the data for the line to be the intended one.
            foreach (Account2 account in GrooveAPIs.GrooveElements.getAccounts())
            {
                foreach (Identity2 identity in account.Identities)
                {
                    // identity.Spaces holds the path that the stub's Read2 answer put in Spaces;
                    // the stub's Read finds the identity by that request path and faults on any
                    // other.
                    foreach (GrooveSpaces.Space space in GrooveAPIs.GrooveElements.getSpaces(identity.URI, identity.Spaces))
                    {
                        if (space.Name == spaceName)
                        {
                            // The four fields joined by commas form the Workspace.inf line, which
                            // the batch-settings test expects the settings form to write in
                            // exactly this shape.
                            return identity.URI + "," + space.URI + "," + identity.Name + "," + space.Name;
                        }
                    }
                }
            }
            // A name served by no identity fails the calling test here instead of yielding an
            // empty line.
            throw new ArgumentException(spaceName);
        }

        private static TreeNode Node(TreeView tree, string spaceName)
        {
            // Single throws when no node or more than one node has this text, so only names of
            // local workspaces that appear once in the tree can be used.
            return Ui.Workspaces(tree).Single(node => node.Text == spaceName);
        }

        /// <summary>
        /// Data[1] must be a local row, since its node is expected checked, and the single
        /// non-local row's identity must still have a node in the tree.
        /// </summary>
        [Fact]
        public void SettingsFormShowsTheLocalWorkspacesAndChecksThoseOfWorkspaceInf()
        {
            Inf.Reset();
            // Only this workspace is listed, so afterwards exactly its node should be checked.
            Inf.Write("Workspace.inf", WorkspaceLine(Data[1][2]) + "\n");
            using (LogForm logForm = Ui.ShowLogForm())
            using (SettingsForm settingsForm = new SettingsForm(logForm))
            {
                TreeView tree = Ui.Field<TreeView>(settingsForm, "treeView1");
                TreeNode root = tree.Nodes.Cast<TreeNode>().Single();
                Assert.Equal("GWS", root.Text);
                // One account node per distinct account name, and below them one identity node per
                // distinct identity name.
                Assert.Equal(Data.Select(d => d[0]).Distinct().Count(), root.Nodes.Count);
                Assert.Equal(Data.Select(d => d[1]).Distinct().Count(), root.Nodes.Cast<TreeNode>().Sum(account => account.Nodes.Count));
                // Workspace nodes follow data order and leave out rows whose local field is not
                // "true", which the stub's Read reports as Local false.
                Assert.Equal(Data.Where(d => d[3] == "true").Select(d => d[2]), Ui.Workspaces(tree).Select(node => node.Text));
                Assert.Equal(new[] { Data[1][2] }, Ui.Workspaces(tree).Where(node => node.Checked).Select(node => node.Text));
                // 件数は TreeViewInfo が付け加える（表示するローカルのものだけを数える）
                string[] suzuki = Data.Single(d => d[3] == "false");
                TreeNode identityNode = root.Nodes.Cast<TreeNode>().SelectMany(a => a.Nodes.Cast<TreeNode>()).Single(n => n.Text.StartsWith(" Identity = " + suzuki[1] + " "));
                // If that identity served two local workspaces besides the non-local one, the text
                // would end with "WorkSpaces = 2 )", not 3.
                Assert.EndsWith(" : ( WorkSpaces = " + identityNode.Nodes.Count + " )", identityNode.Text);
            }
        }

        [Fact]
        public void ArchiveSpacesWritesTheArchiveAndFailsForAMissingFolder()
        {
            // Splits the line back into identity URI and space URI, the two values ArchiveSpaces
            // takes.
            string[] line = WorkspaceLine(Data[0][2]).Split(',');
            string folder = Inf.NewFolder();
            GrooveAPIs lib = new GrooveAPIs();

            // Given a path without extension, the archive appears as backup.gsa, and the stub's
            // text holds the workspace name and "Passphrase: yes" because a non-empty passphrase
            // was sent.
            Assert.True(lib.ArchiveSpaces(line[0], line[1], Path.Combine(folder, "backup"), "secret"));
            string archive = File.ReadAllText(Path.Combine(folder, "backup.gsa"));
            Assert.Contains(Data[0][2], archive);
            Assert.Contains("Passphrase: yes", archive);

            // The stub's File.WriteAllText throws for the missing folder, Main's catch turns that
            // into a 500 SOAP fault, and ArchiveSpaces reports false.
            Assert.False(lib.ArchiveSpaces(line[0], line[1], Path.Combine(folder, "missing", "backup"), ""));
            // No stub workspace has this URI, so Answer throws "No workspace at ..." and the call
            // again returns false.
            Assert.False(lib.ArchiveSpaces(line[0], "/GWS/Groove/2.0/Spaces/none/", Path.Combine(folder, "other"), ""));
        }

        [Fact]
        public void SavingTheBatchSettingsWritesTheInfFilesAndShowsTheNextRun()
        {
            Inf.Reset();
            string folder = Inf.NewFolder();
            using (LogForm logForm = Ui.ShowLogForm())
            using (SettingsForm settingsForm = new SettingsForm(logForm))
            {
                settingsForm.Show();
                TreeView tree = Ui.Field<TreeView>(settingsForm, "treeView1");
                Node(tree, Data[0][2]).Checked = true;
                Node(tree, Data[3][2]).Checked = true;
                Ui.Field<TextBox>(settingsForm, "TB_ArchFilePath").Text = folder;
                // 木をスクロールして先頭に見えるのが根でなくても、根から数えて集める
                tree.Height = 60;
                // Parent.Parent of a workspace node is its account node, one level below the root,
                // so after this TopNode is no longer Nodes[0].
                tree.TopNode = Node(tree, Data[3][2]).Parent.Parent;
                Assert.NotSame(tree.Nodes[0], tree.TopNode);
                Assert.Equal(2, new TreeViewInfo().getTreeViewInfo(tree).Count);

                Assert.Empty(Ui.AnswerMessages(() => Ui.Click(settingsForm, "button1")));

                Assert.Equal("2", Ui.Field<TextBox>(settingsForm, "TB_WorkspaceCount").Text);

                // Lines keep the tree's order, Data[0] before Data[3], and the empty piece after
                // the trailing newline is dropped before comparing.
                Assert.Equal(new[] { WorkspaceLine(Data[0][2]), WorkspaceLine(Data[3][2]) },
                    Inf.Read("Workspace.inf").Split('\n').Where(l => l != ""));
                SettingsReader settings = new SettingsReader();
                settings.ReadOthersInfo();
                Assert.Equal(folder, settings.SaveDir);
                // NextRunTime is stored as text that DateTime.Parse must read, and the same text
                // must appear in the status label and the tray icon text.
                Assert.True(DateTime.Parse(settings.NextRunTime) > DateTime.Now);
                Assert.Equal(settings.NextRunTime, logForm.StatusLabelNext.Text);
                Assert.Contains(settings.NextRunTime, Ui.Field<NotifyIcon>(logForm, "notifyIcon1").Text);
                Assert.Contains("設定が更新されました。次回スケジュールが登録されました。", Ui.Field<RichTextBox>(logForm, "richTextBox1").Text);
            }
        }

        [Fact]
        public void AnEmptySaveFolderIsRefused()
        {
            Inf.Reset();
            using (LogForm logForm = Ui.ShowLogForm())
            using (SettingsForm settingsForm = new SettingsForm(logForm))
            {
                settingsForm.Show();
                Node(Ui.Field<TreeView>(settingsForm, "treeView1"), Data[0][2]).Checked = true;

                // With a workspace checked but no save folder, the expected list holds only the
                // refusal text, and nothing may be saved or scheduled.
                var messages = Ui.AnswerMessages(() => Ui.Click(settingsForm, "button1"));

                Assert.Equal(new[] { "保存先が設定されていないためスケジュールは保存できません。" }, messages);
                Assert.Equal("", Inf.Read("Setting.inf"));
                Assert.Equal("", logForm.StatusLabelNext.Text);
            }
        }

        [Fact]
        public void TheScheduledBackupArchivesEachWorkspaceAndKeepsTheGenerations()
        {
            Inf.Reset();
            string folder = Inf.NewFolder();
            // Two older generation folders exist before the run; the new one makes three, and the
            // asserts below expect only two left, the oldest gone.
            Directory.CreateDirectory(Path.Combine(folder, "g00-01-01 00-00-00"));
            Directory.CreateDirectory(Path.Combine(folder, "g00-01-02 00-00-00"));
            Inf.Write("Workspace.inf", WorkspaceLine(Data[0][2]) + "\n" + WorkspaceLine(Data[4][2]) + "\n");
            // The next run is set three seconds ahead so the scheduled backup starts while the log
            // form is open, in yyyy/MM/dd HH:mm:ss form.
            Inf.WriteSetting(folder, "Indivisual", "limited", "2", DateTime.Now.AddSeconds(3).ToString("yyyy/MM/dd HH:mm:ss"));

            using (LogForm logForm = Ui.ShowLogForm())
            {
                RichTextBox log = Ui.Field<RichTextBox>(logForm, "richTextBox1");
                Ui.Pump(() => log.Text.Contains("バックアップ処理を完了しました。"), 15);

                Assert.Contains("[" + Data[0][2] + "] をバックアップしました。", log.Text);
                Assert.Contains("[" + Data[4][2] + "] をバックアップしました。", log.Text);
                string[] generations = Directory.GetDirectories(folder).Select(Path.GetFileName).OrderBy(d => d).ToArray();
                Assert.Equal(2, generations.Length);
                // The new generation folder sorts after g00-01-02, so the kept old folder comes
                // first and the new one second.
                Assert.Equal("g00-01-02 00-00-00", generations[0]);
                string[] archives = Directory.GetFiles(Path.Combine(folder, generations[1])).Select(Path.GetFileName).OrderBy(f => f).ToArray();
                Assert.Equal(2, archives.Length);
                // Each archive name is twelve digits, an underscore, at least one more character
                // and .gsa.
                Assert.All(archives, a => Assert.Matches(@"^\d{12}_.+\.gsa$", a));
                // 次回は Setting.inf と画面に
                SettingsReader settings = new SettingsReader();
                settings.ReadOthersInfo();
                Assert.True(DateTime.Parse(settings.NextRunTime) > DateTime.Now);
                Assert.Equal(settings.NextRunTime, logForm.StatusLabelNext.Text);
            }
        }

        [Fact]
        public void ExecuteBackUpFormArchivesTheCheckedWorkspaces()
        {
            string folder = Inf.NewFolder();
            using (ExecuteBackUpForm form = new ExecuteBackUpForm())
            {
                form.Show();
                TreeView tree = Ui.Field<TreeView>(form, "treeView1");
                RichTextBox results = Ui.Field<RichTextBox>(form, "richTextBox1");
                // The tree lists only workspaces whose data row says local "true", and starts with
                // none checked.
                Assert.Equal(Data.Count(d => d[3] == "true"), Ui.Workspaces(tree).Count());
                Assert.DoesNotContain(Ui.Workspaces(tree), node => node.Checked);

                // Without a save folder the button only shows the refusal; with a folder but no
                // checked node it runs and logs that zero workspaces were registered.
                Assert.Equal(new[] { "保存先が設定されていないためバックアップは実行できません。" }, Ui.AnswerMessages(() => Ui.Click(form, "button1")));
                Ui.Field<TextBox>(form, "TB_ArchFilePath").Text = folder;
                Ui.Click(form, "button1");
                Assert.Contains("保存対象のワークスペースは未登録(0)でした。", results.Text);

                Node(tree, Data[0][2]).Checked = true;
                Node(tree, Data[3][2]).Checked = true;
                Ui.Field<TextBox>(form, "TB_Password").Text = "secret";
                Ui.Click(form, "button1");

                string[] archives = Directory.GetFiles(folder);
                Assert.Equal(2, archives.Length);
                Assert.All(archives, a => Assert.EndsWith(".gsa", a));
                // Every archive shows "Passphrase: yes" because the stub notes whether the
                // passphrase it received was non-empty, which shows that TB_Password reached the
                // export call.
                Assert.All(archives, a => Assert.Contains("Passphrase: yes", File.ReadAllText(a)));
                Assert.Contains("[" + Data[0][2] + "] をバックアップしました。", results.Text);
                Assert.Contains("[" + Data[3][2] + "] をバックアップしました。", results.Text);
            }
        }

        [Fact]
        public void AWrongProductKeyIsRefusedAndTheEvaluationLimitStillHolds()
        {
            Inf.Reset();
            using (ActivateForm activateForm = new ActivateForm())
            {
                activateForm.Show();
                // The form must show a user ID other than "0" before any key is tried.
                Assert.NotEqual("0", Ui.Field<TextBox>(activateForm, "TB_UserID").Text);
                // 誤ったキー、空のキー、形の崩れたキー
                foreach (string productKey in new[] { "ZZZZ-ZZZZ-ZZZZ-ZZZZ", "", "ZZZZ" })
                {
                    Ui.Field<TextBox>(activateForm, "TB_ProductKey").Text = productKey;
                    // Each bad key must draw exactly this one error and leave no productkey value
                    // in the registry.
                    Assert.Equal(new[] { "プロダクトキーが正しくありません。" }, Ui.AnswerMessages(() => Ui.Click(activateForm, "button1")));
                    // OpenSubKey gives null when the key is absent, so this check needs the
                    // program's registry key to exist already.
                    using (RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\LorreLix\\Groove Workspace Backup"))
                    {
                        Assert.Null(key.GetValue("productkey"));
                    }
                }
            }

            using (LogForm logForm = Ui.ShowLogForm())
            using (SettingsForm settingsForm = new SettingsForm(logForm))
            {
                settingsForm.Show();
                TreeView tree = Ui.Field<TreeView>(settingsForm, "treeView1");
                // OnNodeMouseClick is protected, so reflection calls it to raise NodeMouseClick as
                // a real click would; setting Checked alone does not raise that event.
                MethodInfo click = typeof(TreeView).GetMethod("OnNodeMouseClick", BindingFlags.NonPublic | BindingFlags.Instance);
                // Needs at least four local workspaces; with fewer, nodes[3] below would be out of
                // range.
                TreeNode[] nodes = Ui.Workspaces(tree).Take(4).ToArray();
                var messages = Ui.AnswerMessages(() =>
                {
                    foreach (TreeNode node in nodes)
                    {
                        node.Checked = true;
                        click.Invoke(tree, new object[] { new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0) });
                    }
                });

                // Only the fourth click draws the evaluation limit message, and that node ends up
                // unchecked, leaving three checked.
                Assert.Equal(new[] { "評価版ではワークスペース3つまでがバックアップ対象です。\n制限なくバックアップするには製品版をご購入ください。" }, messages);
                Assert.Equal(3, Ui.Workspaces(tree).Count(node => node.Checked));
                Assert.False(nodes[3].Checked);
            }
        }
    }
}
