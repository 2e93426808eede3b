/*
 * Runs the tray-resident log window of a scheduled workspace backup. A timer callback writes the
 * current time to the status bar every tick. When that time matches the scheduled time shown in
 * StatusLabelNext, the callback archives every registered workspace, asks Scheduler for the next
 * run and stores it through SettingsWriter. StatusLabelNext is shared state: CheckArchiveTime
 * fills it at load, and OnTimedEvent both reads it as the trigger and overwrites it after each
 * run. Every UI update goes through a put* method that Invokes onto the form's thread. Closing the
 * window only hides it; the tray menu's exit item ends the process.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Configuration;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Microsoft.VisualBasic;

namespace GWSArchiver
{
	public class LogForm : System.Windows.Forms.Form
	{
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem メニューToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem3;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.ToolStripMenuItem 設定ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 削除ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ヘルプHToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem バージョン情報AToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem 設定ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem バックアップToolStripMenuItem1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ログ表示ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 終了ToolStripMenuItem;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel StatusLabel3;
        private System.Windows.Forms.ToolStripStatusLabel StatusLabelNow;
        internal System.Windows.Forms.ToolStripStatusLabel StatusLabelNext;
        private System.Windows.Forms.ToolStripMenuItem 起動設定ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 製品情報ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ﾊﾞｯｸｱｯﾌﾟ設定ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 起動ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 個別ﾊﾞｯｸｱｯﾌﾟToolStripMenuItem;

        public static DateTime dt_scheduled;
    
        // Import SetForegroundWindow

        [DllImport("user32", EntryPoint = "AllowSetForegroundWindow")]
        public static extern bool AllowSetForegroundWindow(int dwProcessId); 

        

		/// <summary>
		/// Both enums give names to positional indexes. WorkspaceKey indexes each per-workspace
		/// ArrayList returned by ReadWorkspaceInfo: IdURL is 0, SpURI is 1, IdName is 2 and SpName
		/// is 3.
		/// </summary>
		private enum OthersKey {archivePath, archiveType, pass, term, time, time_next};
		private enum WorkspaceKey {IdURL, SpURI, IdName, SpName};
        // Needed for BackUp operations
		private delegate void putLogDelegate(String s);
        /// <summary>
        /// Each delegate wraps one Set* method, so the matching put* method can pass it to Invoke.
        /// The Set* body then runs on the thread that owns the form's handle, whichever thread
        /// called put*.
        /// </summary>
        private delegate void putCurrentTimeDelegate(String s);
        private delegate void putNextTimeDelegate(String s);
        private delegate void putIconNextTimeDelegate(String s);
        private delegate void putExMenuTextDelegate(String s);
        /// <summary>
        /// Holds the folder that contains Setting.inf. It stays empty until LogForm_Load fills it,
        /// so CheckArchiveTime must not run before Load.
        /// </summary>
        private string infdir = "";

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The form starts minimized with ShowInTaskbar false, so at startup only
        /// notifyIcon1 and its contextMenuStrip1 are visible. ログ表示ToolStripMenuItem_Click is what
        /// brings the window up.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.メニューToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.削除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.設定ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.設定ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.バックアップToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.起動設定ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ヘルプHToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.バージョン情報AToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.製品情報ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ログ表示ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.起動ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ﾊﾞｯｸｱｯﾌﾟ設定ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.個別ﾊﾞｯｸｱｯﾌﾟToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.終了ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.StatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatusLabelNow = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatusLabelNext = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.メニューToolStripMenuItem,
            this.設定ToolStripMenuItem,
            this.ヘルプHToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(642, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // メニューToolStripMenuItem
            // 
            this.メニューToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem4,
            this.toolStripMenuItem2,
            this.削除ToolStripMenuItem,
            this.ToolStripMenuItem3});
            this.メニューToolStripMenuItem.Name = "メニューToolStripMenuItem";
            this.メニューToolStripMenuItem.Size = new System.Drawing.Size(66, 20);
            this.メニューToolStripMenuItem.Text = "ファイル(&F)";
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem4.Image")));
            this.toolStripMenuItem4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.toolStripMenuItem4.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem4.Text = "ログのコピー(&C)";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuItem4_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem2.Text = "ログをファイルに保存(&A)";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // 削除ToolStripMenuItem
            // 
            this.削除ToolStripMenuItem.Name = "削除ToolStripMenuItem";
            this.削除ToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.削除ToolStripMenuItem.Text = "ログの削除";
            this.削除ToolStripMenuItem.Click += new System.EventHandler(this.削除ToolStripMenuItem_Click);
            // 
            // ToolStripMenuItem3
            // 
            this.ToolStripMenuItem3.Name = "ToolStripMenuItem3";
            this.ToolStripMenuItem3.Size = new System.Drawing.Size(180, 22);
            this.ToolStripMenuItem3.Text = "閉じる";
            this.ToolStripMenuItem3.Click += new System.EventHandler(this.ToolStripMenuItem3_Click);
            // 
            // 設定ToolStripMenuItem
            // 
            this.設定ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.設定ToolStripMenuItem1,
            this.バックアップToolStripMenuItem1,
            this.起動設定ToolStripMenuItem});
            this.設定ToolStripMenuItem.Name = "設定ToolStripMenuItem";
            this.設定ToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.設定ToolStripMenuItem.Text = "ツール(&T)";
            // 
            // 設定ToolStripMenuItem1
            // 
            this.設定ToolStripMenuItem1.Name = "設定ToolStripMenuItem1";
            this.設定ToolStripMenuItem1.Size = new System.Drawing.Size(184, 22);
            this.設定ToolStripMenuItem1.Text = "一括バックアップ設定(&S)";
            this.設定ToolStripMenuItem1.Click += new System.EventHandler(this.設定ToolStripMenuItem1_Click);
            // 
            // バックアップToolStripMenuItem1
            // 
            this.バックアップToolStripMenuItem1.Name = "バックアップToolStripMenuItem1";
            this.バックアップToolStripMenuItem1.Size = new System.Drawing.Size(184, 22);
            this.バックアップToolStripMenuItem1.Text = "個別バックアップ実行(&B)";
            this.バックアップToolStripMenuItem1.Click += new System.EventHandler(this.バックアップToolStripMenuItem1_Click);
            // 
            // 起動設定ToolStripMenuItem
            // 
            this.起動設定ToolStripMenuItem.Name = "起動設定ToolStripMenuItem";
            this.起動設定ToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.起動設定ToolStripMenuItem.Text = "起動設定";
            this.起動設定ToolStripMenuItem.Click += new System.EventHandler(this.起動設定ToolStripMenuItem_Click);
            // 
            // ヘルプHToolStripMenuItem
            // 
            this.ヘルプHToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.バージョン情報AToolStripMenuItem,
            this.製品情報ToolStripMenuItem});
            this.ヘルプHToolStripMenuItem.Name = "ヘルプHToolStripMenuItem";
            this.ヘルプHToolStripMenuItem.Size = new System.Drawing.Size(110, 20);
            this.ヘルプHToolStripMenuItem.Text = "インフォメーション(&H)";
            // 
            // バージョン情報AToolStripMenuItem
            // 
            this.バージョン情報AToolStripMenuItem.Name = "バージョン情報AToolStripMenuItem";
            this.バージョン情報AToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.バージョン情報AToolStripMenuItem.Text = "バージョン情報(&A)...";
            this.バージョン情報AToolStripMenuItem.Click += new System.EventHandler(this.バージョン情報AToolStripMenuItem_Click);
            // 
            // 製品情報ToolStripMenuItem
            // 
            this.製品情報ToolStripMenuItem.Name = "製品情報ToolStripMenuItem";
            this.製品情報ToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.製品情報ToolStripMenuItem.Text = "製品版登録";
            this.製品情報ToolStripMenuItem.Click += new System.EventHandler(this.製品情報ToolStripMenuItem_Click);
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = System.Drawing.Color.White;
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox1.Location = new System.Drawing.Point(0, 24);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(642, 392);
            this.richTextBox1.TabIndex = 1;
            this.richTextBox1.Text = "";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ログ表示ToolStripMenuItem,
            this.起動ToolStripMenuItem,
            this.ﾊﾞｯｸｱｯﾌﾟ設定ToolStripMenuItem,
            this.個別ﾊﾞｯｸｱｯﾌﾟToolStripMenuItem,
            this.終了ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.ShowImageMargin = false;
            this.contextMenuStrip1.Size = new System.Drawing.Size(140, 114);
            // 
            // ログ表示ToolStripMenuItem
            // 
            this.ログ表示ToolStripMenuItem.Name = "ログ表示ToolStripMenuItem";
            this.ログ表示ToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.ログ表示ToolStripMenuItem.Text = "メイン画面 （ ログ ）";
            this.ログ表示ToolStripMenuItem.Click += new System.EventHandler(this.ログ表示ToolStripMenuItem_Click);
            // 
            // 起動ToolStripMenuItem
            // 
            this.起動ToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.起動ToolStripMenuItem.Name = "起動ToolStripMenuItem";
            this.起動ToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.起動ToolStripMenuItem.Text = "起動設定";
            this.起動ToolStripMenuItem.Click += new System.EventHandler(this.起動ToolStripMenuItem_Click);
            // 
            // ﾊﾞｯｸｱｯﾌﾟ設定ToolStripMenuItem
            // 
            this.ﾊﾞｯｸｱｯﾌﾟ設定ToolStripMenuItem.Name = "ﾊﾞｯｸｱｯﾌﾟ設定ToolStripMenuItem";
            this.ﾊﾞｯｸｱｯﾌﾟ設定ToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.ﾊﾞｯｸｱｯﾌﾟ設定ToolStripMenuItem.Text = "一括ﾊﾞｯｸｱｯﾌﾟ設定";
            this.ﾊﾞｯｸｱｯﾌﾟ設定ToolStripMenuItem.Click += new System.EventHandler(this.ﾊﾞｯｸｱｯﾌﾟ設定ToolStripMenuItem_Click);
            // 
            // 個別ﾊﾞｯｸｱｯﾌﾟToolStripMenuItem
            // 
            this.個別ﾊﾞｯｸｱｯﾌﾟToolStripMenuItem.Name = "個別ﾊﾞｯｸｱｯﾌﾟToolStripMenuItem";
            this.個別ﾊﾞｯｸｱｯﾌﾟToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.個別ﾊﾞｯｸｱｯﾌﾟToolStripMenuItem.Text = "個別ﾊﾞｯｸｱｯﾌﾟ";
            this.個別ﾊﾞｯｸｱｯﾌﾟToolStripMenuItem.Click += new System.EventHandler(this.個別ﾊﾞｯｸｱｯﾌﾟToolStripMenuItem_Click);
            // 
            // 終了ToolStripMenuItem
            // 
            this.終了ToolStripMenuItem.Name = "終了ToolStripMenuItem";
            this.終了ToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.終了ToolStripMenuItem.Text = "終了";
            this.終了ToolStripMenuItem.Click += new System.EventHandler(this.終了ToolStripMenuItem_Click);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "Groove Workspace Backup";
            this.notifyIcon1.Visible = true;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusLabel3,
            this.StatusLabelNow,
            this.toolStripStatusLabel1,
            this.StatusLabelNext});
            this.statusStrip1.Location = new System.Drawing.Point(0, 394);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(642, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // StatusLabel3
            // 
            this.StatusLabel3.ForeColor = System.Drawing.Color.Blue;
            this.StatusLabel3.Name = "StatusLabel3";
            this.StatusLabel3.Size = new System.Drawing.Size(59, 17);
            this.StatusLabel3.Text = "現在時刻：";
            // 
            // StatusLabelNow
            // 
            this.StatusLabelNow.Name = "StatusLabelNow";
            this.StatusLabelNow.Size = new System.Drawing.Size(0, 17);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.ForeColor = System.Drawing.Color.Blue;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(99, 17);
            this.toolStripStatusLabel1.Text = "\u3000\u3000次回実行時刻：";
            // 
            // StatusLabelNext
            // 
            this.StatusLabelNext.Name = "StatusLabelNext";
            this.StatusLabelNext.Size = new System.Drawing.Size(0, 17);
            // 
            // LogForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(642, 416);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.menuStrip1);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(650, 450);
            this.Name = "LogForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ログ - Groove Workspace Backup Ver2.1";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Load += new System.EventHandler(this.LogForm_Load);
            this.Shown += new System.EventHandler(this.LogForm_Shown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

		/// <summary>
		/// Sets up the form, lets the process whose PID is stored in the registry take the
		/// foreground, starts the per-tick timer and labels the startup menu items from the Run
		/// key.
		/// </summary>
		public LogForm()
		{
			InitializeComponent();

            //最初に呼び出されたときのみ前面に持ってくる
            Microsoft.Win32.RegistryKey rKey =
                Microsoft.Win32.Registry.CurrentUser.OpenSubKey(
                    "Software\\Microsoft\\Office\\12.0\\Groove");
            int mpid;
            // The PID is read only when both the key and its value exist. When either is missing,
            // no foreground permission is granted.
            if (rKey != null && (rKey.GetValue("GrooveLocalHTTPServerPID") != null))
            {
                mpid =int.Parse(rKey.GetValue("GrooveLocalHTTPServerPID").ToString()); 
                //前面に持ってくる
                LogForm.AllowSetForegroundWindow(mpid);
            }
            if (rKey != null)
            {
                rKey.Close();
            }

            // OnTimedEvent triggers a backup only on an exact match of second-precision strings,
            // so it depends on this event being raised within each second of the scheduled time.
            Isochronic iso = new Isochronic(1000);
            iso.evt += new EventHandler(OnTimedEvent);
            iso.Run();



            //スタートレジストリあるかないか。
            try
            {

                // When the Run key cannot be opened, sKey is null and the NullReferenceException
                // is swallowed below. Both menu items then keep their designer text.
                Microsoft.Win32.RegistryKey sKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", false);


                string val = (string)sKey.GetValue("GWSArchiver");

                // The text depends only on whether a value named GWSArchiver exists under the Run
                // key; its contents are not checked. Inside the try, a missing Run key leads to
                // the NullReferenceException caught below.
                if (val != null)
                {
                    起動設定ToolStripMenuItem.Text = "起動設定(OSと同時起動）";
                    起動ToolStripMenuItem.Text = "起動設定(OSと同時起動）";
                }
                else
                {
                    起動設定ToolStripMenuItem.Text = "起動設定(メニューから起動）";
                    起動ToolStripMenuItem.Text = "起動設定(メニューから起動）";
                }
                sKey.Close();
            }
            catch (NullReferenceException) { }

		}

       
        


		/// <summary>
		/// Initial log output and schedule display. Running this in Load matters because the window
		/// handle already exists here, so the Invoke inside put* can succeed.
		/// </summary>
		private void LogForm_Load(object sender, System.EventArgs e)
		{
			UserKey userKey = new UserKey();
			userKey.getUserID();
			userKey.getCommonID();
            
            // Must be assigned before CheckArchiveTime, which combines infdir with Setting.inf.
            infdir = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            infdir += "\\LorreLix";

           
            LogMessage log = new LogMessage();


            putLog(log.Starting());
            putLog(log.CheckingWorkspaceFile());
            putLog(log.CheckingOtersFile());
            CheckArchiveTime(System.DateTime.Now); //起動時アーカイブの時刻の更新

            notifyIcon1.Visible = true;
        }



        //x掲ボタンで最小化
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case 0x112:// 0x112はWM_SYSCOMMAND、0xF060はSC_CLOSEを示す
                    if ((int)m.WParam == 0xF060)
                    {
                        Hide();
                        return;
                    }
                    break;
            }
            base.WndProc(ref m);
        }

        private void CheckArchiveTime(DateTime dt_Now)
        {
            string filepath = Path.Combine(infdir, "Setting.inf"); //ファイル名のパスを取得
            if (File.Exists(filepath)) //ファイルが存在するかどうかをチェック
            {
                // An empty Setting.inf, or a missing one, leaves both next-time displays
                // untouched.
                string[] str = File.ReadAllLines(filepath); //ファイルに書かれている内容をstr配列変数に行ごと格納
                if (str.Length != 0)
                {

                    //設定を読みだす
                    SettingsReader settings = new SettingsReader();
                    settings.ReadOthersInfo();

                    string nextruntime = settings.NextRunTime;
                    // This string is how DateTime.MinValue prints with this format, and here it
                    // means no schedule is set. In that case both displays are cleared, and the
                    // empty StatusLabelNext text can never match the clock in OnTimedEvent.
                    if (nextruntime != "0001/01/01 00:00:00")
                    {
                        DateTime time = DateTime.Parse(nextruntime);
                        // A stored time still in the future is shown as is. A time already past,
                        // for example after the program was not running at the scheduled moment,
                        // is replaced by a newly computed one. The new time is displayed but not
                        // written back to the file.
                        if (time > System.DateTime.Now)
                        {
                            putNextBackupTime(nextruntime);
                            putIconNextBackupTime(nextruntime);
                        }
                        else
                        {
                            Scheduler schedule = new Scheduler();
                            DateTime nextruntime2 = schedule.getNextActivationTimefromFile(
                                dt_Now
                                , settings.DayCount
                                , settings.ArchiveType
                                , settings.ScheduleType
                                , settings.SaveTimes
                                , settings.FirstTime
                                , settings.SecondTime
                                , settings.ThirdTime
                                , settings.TermTime);

                            putNextBackupTime(nextruntime2.ToString("yyyy/MM/dd HH:mm:ss"));
                            putIconNextBackupTime(nextruntime2.ToString("yyyy/MM/dd HH:mm:ss"));
                        }

                    }
                    else
                    {
                        putNextBackupTime("");
                        putIconNextBackupTime("");
                    }
                }
            }

            
        }





        /// <summary>
        /// Prepends each entry, so the newest line is at the top. The whole text is rebuilt on
        /// every call, so each call costs more as the log grows. The timestamp uses the current
        /// culture's DateTime format.
        /// </summary>
        private void SetText(String s)
        {
            DateTime dt_now = DateTime.Now.ToLocalTime();

            richTextBox1.Text = "[" + dt_now + "] " + s + "\n" + richTextBox1.Text;
        }

        private void SetCurrentTime(String s) {
            StatusLabelNow.Text = s;
        }

        private void SetNextTime(String s) {
            StatusLabelNext.Text = s;
        }

        /// <summary>
        /// The tray tooltip shows a fixed title plus the next run time. An empty s, as set by
        /// CheckArchiveTime when no schedule exists, leaves empty parentheses after the label.
        /// </summary>
        private void SetnotifyiconNextTime(String s) {
            notifyIcon1.Text = "Groove Workspace Backup\n (次回実行：" + s + ")";
        }

        /// <summary>
        /// s is the suffix in parentheses. For example, "(OSと同時起動）" produces the same text the
        /// constructor writes when the Run value exists.
        /// </summary>
        private void SetStartUpMenuText(String s) {
            起動ToolStripMenuItem.Text = "起動設定" + s;
            起動設定ToolStripMenuItem.Text = "起動設定" + s;
        }


        /// <summary>
        /// Invoke blocks until SetText has run on the form's thread, so log lines appear in call
        /// order.
        /// </summary>
        public void putLog(String s)
		{
            // うーん、なんかUI操作なので、Threadをつかうのではなく
            // Delegateを利用してみる。
			putLogDelegate d = new putLogDelegate(SetText); 
			this.Invoke(d, new object[]{s});
        }

        public void putCurrentTime(String s)
        {
            putCurrentTimeDelegate d = new putCurrentTimeDelegate(SetCurrentTime);
            this.Invoke(d, new object[] { s });
        }

        public void putNextBackupTime(String s)
        {
            putNextTimeDelegate d = new putNextTimeDelegate(SetNextTime);
            this.Invoke(d, new object[] { s });
        }

        public void putIconNextBackupTime(String s)
        {
            putIconNextTimeDelegate d = new putIconNextTimeDelegate(SetnotifyiconNextTime);
            this.Invoke(d, new object[] { s });
        }

        public void changeExText(String s)
        {
          putExMenuTextDelegate d = new putExMenuTextDelegate(SetStartUpMenuText);
            this.Invoke(d, new object[] { s });
        }

        /// <summary>
        /// Runs on every timer tick. It always refreshes the clock label, and it does the backup
        /// work only in the second that equals StatusLabelNext.
        /// </summary>
        private void OnTimedEvent(object sender, EventArgs e)
        {
            DateTime dt_Now = DateTime.Now;
            notifyIcon1.Visible = true;
            putCurrentTime(System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
            // Both sides use the yyyy/MM/dd HH:mm:ss format, because putNextBackupTime writes
            // StatusLabelNext in that same format. A blank label, or a tick that skips that
            // second, means no run until the label changes.
            if (dt_Now.ToString("yyyy/MM/dd HH:mm:ss") == StatusLabelNext.Text)
            {
                try
                {
                    DateTime nextruntime;
                    bool completed = false;
                    SettingsReader settings = new SettingsReader();
                    settings.ReadOthersInfo();

                    // The archive runs only when GrooveAPIs.IsGrooveRun reports true and SaveDir
                    // is not a single space. Otherwise nothing is archived, but the next time is
                    // still computed below, so the schedule keeps advancing.
                    if (GrooveAPIs.IsGrooveRun())
                    {
                        //tb_logに「起動が開始される」というメッセージを出しする

                        if (settings.SaveDir != " ")
                        {
                            putLog(" バックアップ処理を開始しました。");
                            //アーカイブ回りのパターン分岐をし、実行する
                            completed = ActivateCreationArchFiles();
                        }
                    }
                    else
                    {
                        putLog("Grooveが起動されていなかったためバックアップは開始できませんでした。");
                    }

                    // The next time is computed from dt_Now, the tick that matched, rather than
                    // from the moment the backup finished. A long archive therefore does not shift
                    // the schedule.
                    Scheduler schedule = new Scheduler();
                    nextruntime = schedule.getNextActivationTimefromFile(
                        dt_Now
                        , settings.DayCount
                        , settings.ArchiveType
                        , settings.ScheduleType
                        , settings.SaveTimes
                        , settings.FirstTime
                        , settings.SecondTime
                        , settings.ThirdTime
                        , settings.TermTime);


                    putNextBackupTime(nextruntime.ToString("yyyy/MM/dd HH:mm:ss"));
                    SettingsWriter settingsWriter = new SettingsWriter();
                    // Persisting the new time lets CheckArchiveTime show it on the next start. The
                    // label is updated before this write, so if the write throws, the display and
                    // the file disagree until the next run.
                    settingsWriter.PutScheduleSetting("[NextRunTime]", nextruntime.ToString("yyyy/MM/dd HH:mm:ss"));

                    //バックアップを最後まで行ったときだけ、tb_logに「終了する。」というメッセージを出しする
                    if (completed)
                    {
                        // completed is true only when ActivateCreationArchFiles returned without
                        // throwing, even if some workspaces failed. Per-workspace failures are
                        // logged inside it.
                        putLog(" バックアップ処理を完了しました。");
                    }
                    putIconNextBackupTime(nextruntime.ToString("yyyy/MM/dd HH:mm:ss"));
                }
                catch (Exception errorMessage)
                {
                    putLog("一連のバックアップ処理中にエラーが発生しました。次のエラー内容をご報告ください。" +
                                                          "\n[エラー内容]" + errorMessage.Message);
                }
            }
        }

        private void saveNextBackupTime(string time)
        {

        }



        /// <summary>
        /// Archives every workspace listed in the settings into SaveDir, then trims old generation
        /// folders. It returns true once the loop and the trimming finish without an exception, and
        /// false after showing the error in a message box.
        /// </summary>
        private bool ActivateCreationArchFiles()
        {
            string identityURL = "";
            string spaceURI = "";
            string wsname = "";

            string destDir;
            string destParent;

            SettingsReader settings = new SettingsReader();
            settings.ReadOthersInfo();

            //ワークスペースの情報をつかんで格納する
            ArrayList worklist = settings.ReadWorkspaceInfo();

            //libの取得
            GrooveAPIs lib = new GrooveAPIs();

            string createdfilepath = "";

            
            destDir = settings.SaveDir;
            destParent = settings.SaveDir;
            string PassKey = settings.Password;
            string ArchiveType = settings.ArchiveType;

            string keepLimit = settings.KeepLimit;
            // Convert.ToInt32 throws on a non-numeric value. The throw happens before the try
            // below, so it propagates to OnTimedEvent's catch and is logged there.
            int generation_count = Convert.ToInt32(settings.GenerationCount);
            
                try
                {
                    //ワークスペースが0件の場合はバックアップしない
                    if (worklist.Count != 0)
                    {
                        // Any limit other than "unlimited" gives each run its own folder, named g
                        // followed by the time to the second, and DelFolder prunes these folders
                        // later. With "unlimited", files go straight into SaveDir.
                        if (keepLimit != "unlimited")
                        {
                            destDir += "\\g" + DateTime.Now.ToString("yy-MM-dd HH-mm-ss");
                            System.IO.Directory.CreateDirectory(destDir);
                        }

                        
                            foreach (ArrayList workspace in worklist)
                            {
                                identityURL = workspace[(int)WorkspaceKey.IdURL].ToString();
                                spaceURI = workspace[(int)WorkspaceKey.SpURI].ToString();
                                wsname = workspace[(int)WorkspaceKey.SpName].ToString();

                                //ArchiveTypeの内容に応じてファイル名やパスを組み立てる
                                if ("OverWrite" == ArchiveType)
                                {
                                    // OverWrite uses the bare sanitized name, so each run replaces
                                    // the previous file of the same workspace in the same folder.
                                    // The other branch adds a yyMMddHHmmss_ prefix so files
                                    // accumulate.
                                    createdfilepath = destDir + "\\" + ValidFileName(wsname);
                                }
                                else
                                {
                                    createdfilepath = destDir + "\\" + DateTime.Now.ToString("yyMMddHHmmss") +
                                                                "_" + ValidFileName(wsname);
                                }

                                // A false result is only logged, and the loop continues with the
                                // next workspace.
                                bool retval = lib.ArchiveSpaces(identityURL, spaceURI, createdfilepath, PassKey);

                                //アーカイブが失敗したら
                                if (!retval)
                                {
                                    putLog(" [" + wsname + "] はバックアップできませんでした。");
                                }
                                else
                                {
                                    putLog(" [" + wsname + "] をバックアップしました。");
                                }
                            }
                    }
                    else
                    {
                        putLog(" 保存対象のワークスペースは未登録(0)でした。");
                    }
                    
                    // Trimming also runs when the workspace list was empty. In that case no new
                    // folder was created this run, and only older ones are counted.
                    if (keepLimit != "unlimited")
                    {
                        //世代管理をする
                        DelFolder(destParent, generation_count);
                    }
                    return true;






                }
                catch (Exception errorMessage)
                {
                    MessageBox.Show("バックアップ中にエラーが発生しました。次のエラー内容をご報告ください。" +
                                                              "\n[エラー内容]" + errorMessage.Message);
                    return false;
                }

            
            
        }

        //世代管理
        private void DelFolder(String path, int gcount) {
            // Every top-level folder in path whose name starts with g counts as a generation.
            // Sorting by name puts the oldest first, because the g prefix is followed by a
            // fixed-width time that runs from year to second.
            String[] SubDirs = System.IO.Directory.GetDirectories(path,"g*",System.IO.SearchOption.TopDirectoryOnly);

            if (SubDirs.Length > gcount) {

                int n = 1;

                //昇順にソート
                System.Array.Sort(SubDirs);

                foreach (String dir in SubDirs) {
                    // Deletes the first Length - gcount folders and keeps the newest gcount. For
                    // example, with 5 folders and gcount 3, n = 1 and 2 are deleted and 3 remain.
                    // With gcount 0, every matching folder is deleted.
                    if (n <= SubDirs.Length - gcount) {
                        System.IO.Directory.Delete(dir, true);
                    }
                    n = n + 1;
                }
            }
            
        }



        //設定処理
        private void 設定ToolStripMenuItem1_Click(object sender, System.EventArgs e)
        {
            // From the menu bar the settings form is modal, but from the tray menu it is modeless.
            // Both pass this form in.
            SettingsForm SettingsForm_cls = new SettingsForm(this);
            SettingsForm_cls.ShowDialog();
        }

        //個別バックアップ
        private void バックアップToolStripMenuItem1_Click(object sender, System.EventArgs e)
        {
            ExecuteBackUpForm ExecuteBackUpForm_cls = new ExecuteBackUpForm();
            ExecuteBackUpForm_cls.ShowDialog();
        }

        //メインに戻る
        private void ログ表示ToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // Undoes the startup state set in InitializeComponent: the window appears in the
            // taskbar, shown and restored from minimized.
            ShowInTaskbar = true;//開いたとき TaskBarにあり
            Show();//開く
            WindowState = FormWindowState.Normal;
        
        }

        //メイン画面で閉じるとき
        private void ToolStripMenuItem3_Click(object sender, EventArgs e)
        {

            // Hides like the title-bar close button does. The timer keeps running and the tray
            // icon stays.
            this.Visible = false;
        
        }

        //終了
        private void 終了ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Hiding the icon first keeps it from lingering in the notification area after
            // Environment.Exit ends the process without closing the form normally.
            notifyIcon1.Visible = false;
            System.Environment.Exit(0);
        }
        //ログのコピー
        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            // The text is selected even when empty, but Copy runs only when there is text, so an
            // empty log does not replace the clipboard.
            richTextBox1.SelectAll();
            if (richTextBox1.Text != "") {
                richTextBox1.Copy();
            }
         }
        //ログの保存
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            try
            {

                SaveFileDialog save_file_dialog = new SaveFileDialog();

                save_file_dialog.FileName = "*.txt";          //ファイル名
                save_file_dialog.InitialDirectory = "C:\\";   //初期のディレクトリ
                save_file_dialog.Filter = "すべてのファイル(*.*)|*.*";//[ファイルの種類]に表示される選択肢 
                save_file_dialog.FilterIndex = 0;             //初期の拡張子
                save_file_dialog.Title = "保存先のファイルを選択してください"; //タイトル
                save_file_dialog.RestoreDirectory = true;     //ファイルと同じディレクトリに保存
                save_file_dialog.OverwritePrompt = true;      //上書き時確認文句を出力
                save_file_dialog.CheckPathExists = true;      //存在パス文字チェック

                if (save_file_dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    //保存するログファイル名を取得
                    string save_file_name = save_file_dialog.FileName;
                    string log_text = richTextBox1.Text;
                    // The log is written with the Shift-JIS encoding, and any existing file is
                    // replaced because append is false.
                    using (StreamWriter sw = new StreamWriter(save_file_name, false, System.Text.Encoding.GetEncoding("Shift-JIS")))
                    {
                        sw.Write(log_text); sw.Close();
                        
                    }
                }
            }

            catch (Exception errorMessage)
            {

                MessageBox.Show("ログの保存でエラーが発生しました。次のエラー内容をご報告ください。" +
                                                          "\n[エラー内容]" + errorMessage.Message);
            }

            
        }

        private void 削除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Yes clears the log only when the user then confirms a save file. Cancelling the
            // dialog leaves the log intact. No clears it without saving.
            if (MessageBox.Show(                "ログを削除する前に保存しますか？", "確認",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                == DialogResult.Yes)
            {
                SaveFileDialog save_file_dialog = new SaveFileDialog();

                save_file_dialog.FileName = "*.txt";          //ファイル名
                save_file_dialog.InitialDirectory = "C:\\";   //初期のディレクトリ
                save_file_dialog.Filter = "すべてのファイル(*.*)|*.*";//[ファイルの種類]に表示される選択肢 
                save_file_dialog.FilterIndex = 0;             //初期の拡張子
                save_file_dialog.Title = "保存先のファイルを選択してください"; //タイトル
                save_file_dialog.RestoreDirectory = true;     //ファイルと同じディレクトリに保存
                save_file_dialog.OverwritePrompt = true;      //上書き時確認文句を出力
                save_file_dialog.CheckPathExists = true;      //存在パス文字チェック

                if (save_file_dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    //保存するログファイル名を取得
                    string save_file_name = save_file_dialog.FileName;
                    string log_text = richTextBox1.Text;
                    using (StreamWriter sw = new StreamWriter(save_file_name, false, System.Text.Encoding.GetEncoding("Shift-JIS")))
                    {
                        sw.Write(log_text);
                        sw.Close();
                            
                    }
                    richTextBox1.Text = "";
                }
            }
            else {
                richTextBox1.Text = "";
            }

        }


        private void バージョン情報AToolStripMenuItem_Click(object sender, EventArgs e)
        {
            VersionForm VersionForm_cls = new VersionForm();
            VersionForm_cls.Show();
        }

        private void 起動設定ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StartUpForm StartUpForm_cls = new StartUpForm(this);
            StartUpForm_cls.Show();
        }

        private void 製品情報ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ActivateForm ActivateForm_cls = new ActivateForm();
            ActivateForm_cls.Show();
            
        }
        /// <summary>
        /// Shows the tray icon again after the form first appears. OnTimedEvent does the same on
        /// every tick.
        /// </summary>
        private void LogForm_Shown(object sender, EventArgs e)
        {
            notifyIcon1.Visible = true;
        }
        private void ﾊﾞｯｸｱｯﾌﾟ設定ToolStripMenuItem_Click(object sender, EventArgs e)
        {
           SettingsForm SettingsForm_cls = new SettingsForm(this);
           SettingsForm_cls.Show();
        }
        private void 起動ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StartUpForm StartUpForm_cls = new StartUpForm(this);
            StartUpForm_cls.Show();
        }
        private void 個別ﾊﾞｯｸｱｯﾌﾟToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ExecuteBackUpForm ExecuteBackUpForm_cls = new ExecuteBackUpForm();
            ExecuteBackUpForm_cls.Show();
        }
        /// <summary>
        /// Replaces each character that is invalid in Windows file names with an underscore. For
        /// example, "a:b" becomes "a_b". Other characters, including path separators inside the
        /// name, are replaced the same way, so the result always names a single file inside
        /// destDir.
        /// </summary>
        internal static string ValidFileName(string orgFileName)
        {
            string validName = orgFileName;

            //ファイル名に使用できない文字を_（アンダーバー）に置き換える
            foreach (char c in System.IO.Path.GetInvalidFileNameChars())
            {
                validName = validName.Replace(c, '_');
            }
            return validName;
        }
	}
}
