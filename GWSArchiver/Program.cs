/*
 * Starts the application as a single instance: the first process creates a named mutex and runs
 * the log form, while any later launch finds the name already taken, shows an "already running"
 * box and exits.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace GWSArchiver
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            bool createdNew;
            // With initiallyOwned true, createdNew reports whether this process created the
            // system-wide name; false means another instance already holds it.
            Mutex mutex =
                new Mutex(true, "GWSArchiver", out createdNew);

            if (createdNew == false)
            {
                // 作成できなかった時は、多重起動していると判断して終了
                MessageBox.Show("既に起動しています。", "Groove Workspace Backup");

                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new LogForm());
            // Keeps the mutex reachable until the form closes, so garbage collection cannot
            // release the name while the app is running.
            GC.KeepAlive(mutex);
        }
    }
}
