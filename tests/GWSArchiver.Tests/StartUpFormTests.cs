/*
 * Checks the startup choice dialog: each choice made in StartUpForm must appear in the per-user
 * Run registry value and in two menu items of the owning LogForm, and must still appear in a newly
 * opened LogForm.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace GWSArchiver.Tests
{
    public class StartUpFormTests
    {
        private const string RunKey = "Software\\Microsoft\\Windows\\CurrentVersion\\Run";

        private static object RunValue()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RunKey))
            {
                // A missing Run key is treated like a missing value and gives null.
                return key == null ? null : key.GetValue("GWSArchiver");
            }
        }

        private static void Choose(LogForm logForm, string radioButton, bool selectedBefore)
        {
            using (StartUpForm form = new StartUpForm(logForm))
            {
                form.Show();
                // The radio button's state is checked before changing it, so the form must reflect
                // the current setting when shown.
                Assert.Equal(selectedBefore, Ui.Field<RadioButton>(form, radioButton).Checked);
                Ui.Field<RadioButton>(form, radioButton).Checked = true;
                Ui.Click(form, "button1");
            }
        }

        private static void AssertMenuTexts(LogForm logForm, string text)
        {
            Assert.Equal(text, Ui.Field<ToolStripMenuItem>(logForm, "起動設定ToolStripMenuItem").Text);
            Assert.Equal(text, Ui.Field<ToolStripMenuItem>(logForm, "起動ToolStripMenuItem").Text);
        }

        [Fact]
        public void EachChoiceChangesTheRunValueAndBothMenuTexts()
        {
            using (LogForm logForm = Ui.ShowLogForm())
            {
                // OS start is expected to be preselected exactly when a Run value already exists,
                // which lets the test pass from either starting state.
                Choose(logForm, "RB_OSStart", RunValue() != null);
                Assert.Equal("\"" + Application.ExecutablePath + "\"", RunValue());
                AssertMenuTexts(logForm, "起動設定(OSと同時起動）");

                // After the first choice, menu start cannot already be selected.
                Choose(logForm, "RB_MenuStart", false);
                Assert.Null(RunValue());
                AssertMenuTexts(logForm, "起動設定(メニューから起動）");
            }
            // 次の起動でも同じ表示
            using (LogForm logForm = Ui.ShowLogForm())
            {
                // A fresh LogForm must take its menu text from the stored choice, not from the
                // form that made it.
                AssertMenuTexts(logForm, "起動設定(メニューから起動）");
            }
        }
    }
}
