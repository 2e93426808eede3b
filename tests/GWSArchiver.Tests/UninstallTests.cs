/*
 * Checks that the uninstaller's Uninstall step removes what the program leaves behind: both
 * setting files, the Run value and the product registry key, after the test has created the files
 * and the Run value itself.
 */
using System.Collections;
using System.IO;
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
            // The next run time is DateTime.MinValue written in the setting file's format.
            Inf.WriteSetting("/tmp", "OverWrite", "unlimited", "2", "0001/01/01 00:00:00");
            Inf.Write("Workspace.inf", "a,b,c,d\n");
            using (RegistryKey run = Registry.CurrentUser.CreateSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run"))
            {
                run.SetValue("GWSArchiver", "\"GWSArchiver.exe\"");
            }
            // The user ID is requested before uninstalling; the LogForm test shows a started
            // program storing it under the product key checked at the end.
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
    }
}
