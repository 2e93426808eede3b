using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using Uninstaller;
using Xunit;

namespace GWSArchiver.Tests
{
    public class UninstallTests
    {
        [Fact]
        public void UninstallRemovesTheInfFilesTheRunValueAndTheProductKey()
        {
            Inf.WriteSetting("/tmp", "OverWrite", "unlimited", "2", "0001/01/01 00:00:00");
            Inf.Write("Workspace.inf", "a,b,c,d\n");
            using (RegistryKey run = Registry.CurrentUser.CreateSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run"))
            {
                run.SetValue("GWSArchiver", "\"GWSArchiver.exe\"");
            }
            new UserKey().getUserID();

            // Windows インストーラーと同じく、空の保存状態で呼ぶ
            new installer1().Uninstall(new Hashtable());

            Assert.False(File.Exists(Inf.PathOf("Setting.inf")));
            Assert.False(File.Exists(Inf.PathOf("Workspace.inf")));
            using (RegistryKey run = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run"))
            {
                Assert.Null(run.GetValue("GWSArchiver"));
            }
            Assert.Null(Registry.CurrentUser.OpenSubKey("Software\\LorreLix\\Groove Workspace Backup"));
        }

        [Fact]
        public void UninstallWaitsUntilTheRunningProgramIsClosed()
        {
            Inf.WriteSetting("/tmp", "OverWrite", "unlimited", "2", "0001/01/01 00:00:00");
            // プロセス名が GWSArchiver になるよう、ビルドが置いた起動用ランタイムから起動する
            string dir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "..", "..", "..", "..", "..", "001_GWSArchiver", "bin", new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent.Name, "net48"));
            Process program = Process.Start(new ProcessStartInfo(Path.Combine(dir, "GWSArchiver"), "\"" + Path.Combine(dir, "GWSArchiver.exe") + "\"")
            {
                UseShellExecute = false
            });
            try
            {
                Ui.Pump(() => Process.GetProcessesByName("GWSArchiver").Length >= 1, 10);
                // 利用者がメッセージに答えてから 2 秒後にプログラムを終える
                var messages = Ui.AnswerMessages(() =>
                {
                    ThreadPool.QueueUserWorkItem(state => { Thread.Sleep(2000); program.Kill(); });
                    new installer1().Uninstall(new Hashtable());
                });

                Assert.True(program.HasExited);
                Assert.Contains("プログラムが実行中です。終了してください。", messages);
                Assert.False(File.Exists(Inf.PathOf("Setting.inf")));
            }
            finally
            {
                if (!program.HasExited)
                {
                    program.Kill();
                }
            }
        }
    }
}
