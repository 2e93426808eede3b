/*
 * Removes the program's leftovers when the installer uninstalls it. The uninstall step waits until
 * no process named GWSArchiver is running, then lets the base installer uninstall, and deletes two
 * settings files under the local application data folder. It then removes the startup Run entry
 * and the program's registry subkey under the current user.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Uninstaller
{
    /// <summary>
    /// RunInstaller(true) lets installer tools find and run this class.
    /// </summary>
    [RunInstaller(true)]
    public class installer1 : System.Configuration.Install.Installer
    {
        public override void Uninstall(System.Collections.IDictionary savedState)
        {
            string name = "GWSArchiver";
            try
            {
                //プログラムが終了されるまで待つ
                while (System.Diagnostics.Process.GetProcessesByName(name).Length >= 1)
                {
                    MessageBox.Show("プログラムが実行中です。終了してください。", "Groove Workspace Backup Ver.2.0");
                }
                // If the base uninstall throws, the file and registry cleanup below is skipped.
                base.Uninstall(savedState);
                String AppFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                String InfFile = AppFolder + @"\LorreLix\Setting.inf";
                if (System.IO.File.Exists(InfFile))
                {
                    System.IO.File.Delete(InfFile);
                }
                InfFile = AppFolder + @"\LorreLix\Workspace.inf";
                if (System.IO.File.Exists(InfFile))
                {
                    System.IO.File.Delete(InfFile);
                }
                // スタートアップアイコン削除
                RegistryKey reg = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run", true);
                if (reg.GetValue("GWSArchiver") != null)
                {
                    // Passing false means no exception is thrown if the value is already gone.
                    reg.DeleteValue("GWSArchiver", false);
                }
                reg.Close();
                // LorreLix削除
                RegistryKey reg2 = Registry.CurrentUser.OpenSubKey(@"Software\LorreLix", true);
                if( reg2 != null )
                {
                    // With false, a missing subkey is ignored rather than raising an error.
                    reg2.DeleteSubKey("Groove Workspace Backup", false);
                    reg2.Close();
                }
            }
            catch (Exception Exc)
            {
                // Errors are only shown, never rethrown, so the uninstall is not reported as
                // failed.
                MessageBox.Show(Exc.Message, "Groove Workspace Backup Ver.2.0");
            }
        }
    }
}
