/*
 * A settings dialog for choosing which workspaces to back up and how and when to archive them. The
 * user picks workspaces in a checkbox tree, and the saved options are stored in two Shift-JIS text
 * files in a fixed subfolder of the local application data folder. On Load, Setting.inf is loaded
 * into the controls through SettingsReader, and Workspace.inf is summarised in the read-only rich
 * text box. The update button recounts the checked workspace nodes and asks Scheduler for the next
 * run time, reporting both to the owning LogForm before rewriting both files. ValueChanged
 * handlers make the hour and minute pickers wrap around, keep the daily run times in ascending
 * order, and mirror each value as two digits into a read-only text box.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Drawing;
using GWSArchiver.GrooveAccounts;

namespace GWSArchiver
{
	/// <summary>
	/// SettingsForm の概要の説明です。
	/// </summary>
	/// 
	public class SettingsForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TreeView treeView1;
		private System.Windows.Forms.RichTextBox richTextBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox TB_WorkspaceCount;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox TB_Password;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.RadioButton RB_Individual;
		protected System.Windows.Forms.RadioButton RB_Overwite;
		private System.Windows.Forms.Button button_FolderSelect;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox TB_ArchFilePath;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.RadioButton Unlimitedradio;
		private System.Windows.Forms.RadioButton Limitedradio;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.NumericUpDown GenerationUpDown1;
		private System.Windows.Forms.Label labelR31;
		private System.Windows.Forms.Label labelR21;
		private System.Windows.Forms.Label labelR11;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label labelR33;
		private System.Windows.Forms.NumericUpDown DailyMUpDown3;
		private System.Windows.Forms.Label labelR32;
		private System.Windows.Forms.NumericUpDown DailyHUpDown3;
		private System.Windows.Forms.Label labelR23;
		private System.Windows.Forms.NumericUpDown DailyMUpDown2;
		private System.Windows.Forms.Label labelR22;
		private System.Windows.Forms.NumericUpDown DailyHUpDown2;
		private System.Windows.Forms.RadioButton DailyTermradio;
		private System.Windows.Forms.Label labelR13;
		private System.Windows.Forms.NumericUpDown DailyMUpDown1;
		private System.Windows.Forms.Label labelR12;
		private System.Windows.Forms.NumericUpDown DailyHUpDown1;
		private System.Windows.Forms.RadioButton DailyTimesradio;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.NumericUpDown DaysUpDown;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.NumericUpDown TermUpDown2;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.NumericUpDown TermUpDown1;
		private System.Windows.Forms.NumericUpDown TimesUpDown;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label18;
		/// <summary>
		/// Read-only text boxes that show the paired NumericUpDown values as two-digit text; only
		/// the ValueChanged handlers update them, so they show their designer text until a picker
		/// changes.
		/// </summary>
		private System.Windows.Forms.TextBox DailyHtextBox;
		private System.Windows.Forms.TextBox DailyMtextBox;
		private System.Windows.Forms.TextBox DailyHtextBox2;
		private System.Windows.Forms.TextBox DailyMtextBox2;
		private System.Windows.Forms.TextBox DailyMtextBox3;
		private System.Windows.Forms.TextBox DailyHtextBox3;
		private System.Windows.Forms.TextBox TermtextBox2;
		private System.Windows.Forms.TextBox TermtextBox1;

		/// <summary>
		/// Positions inside the ArrayList kept in an identity node's Tag; getTreeInfo reads only
		/// IdName from it.
		/// </summary>
		private enum IdNodeKey
		{
			IdName,
			IdURL
		}

		private enum SpNodeKey
		{
			spName,
			spURI,
		}

		/// <summary>
		/// Column order of each Workspace.inf line and of each row ArrayList. setWorkspaceInfo
		/// reads and ChangeSettingFile writes by these values, so reordering the members changes
		/// the file format.
		/// </summary>
		private enum WorkspaceKey
		{
			IdURL,
			SpURI,
			IdName,
			SpName,
		}

		string[] Ex_Hour = {"00:00", "01:00", "02:00", "03:00", "04:00", "05:00", "06:00", "07:00", "08:00", "09:00","10:00",
							   "11:00", "12:00", "13:00", "14:00", "15:00", "16:00", "17:00", "18:00", "19:00", "20:00","21:00",
							   "22:00", "23:00"};
		private System.Text.Encoding sjis = System.Text.Encoding.GetEncoding("Shift-JIS");

		/// <summary>
		/// Settings folder, filled in SettingsForm_Load; it stays empty until then, so every file
		/// helper must run after Load.
		/// </summary>
		private string infdir = "";
		private string infPath = "";
		/// <summary>
		/// Current line read by setWorkspaceInfo, shared as a field together with param below.
		/// </summary>
		private string line = "";

		private string identityName = "";
        private string spaceName = "";

		/// <summary>
		/// Owning log window; button1_Click writes the next run time and a log entry to it.
		/// </summary>
		LogForm LogFrm;
		string[] param;

		/// <summary>
		/// Stores the log window, builds the controls, then fills the tree; InitializeComponent
		/// must run first because SetTree writes into treeView1.
		/// </summary>
		public SettingsForm(LogForm Frm1)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			LogFrm = Frm1;

			InitializeComponent();
			// The tree is filled only when Groove reports it is running. Otherwise it stays empty,
			// SettingsForm_Shown warns the user, and button1_Click skips its tree steps.
			if (GrooveAPIs.IsGrooveRun())
			{
				SetTree();
				treeView1.ExpandAll();
			}
	
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Standard designer dispose pattern: managed components are released only when
			// disposing is true.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.TB_WorkspaceCount = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.label7 = new System.Windows.Forms.Label();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.GenerationUpDown1 = new System.Windows.Forms.NumericUpDown();
			this.label13 = new System.Windows.Forms.Label();
			this.Limitedradio = new System.Windows.Forms.RadioButton();
			this.Unlimitedradio = new System.Windows.Forms.RadioButton();
			this.label10 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.RB_Individual = new System.Windows.Forms.RadioButton();
			this.RB_Overwite = new System.Windows.Forms.RadioButton();
			this.button_FolderSelect = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.TB_ArchFilePath = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.TB_Password = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.TermtextBox2 = new System.Windows.Forms.TextBox();
			this.TermtextBox1 = new System.Windows.Forms.TextBox();
			this.DailyMtextBox3 = new System.Windows.Forms.TextBox();
			this.DailyHtextBox3 = new System.Windows.Forms.TextBox();
			this.DailyMtextBox2 = new System.Windows.Forms.TextBox();
			this.DailyHtextBox2 = new System.Windows.Forms.TextBox();
			this.DailyMtextBox = new System.Windows.Forms.TextBox();
			this.DailyHtextBox = new System.Windows.Forms.TextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.TimesUpDown = new System.Windows.Forms.NumericUpDown();
			this.label14 = new System.Windows.Forms.Label();
			this.TermUpDown2 = new System.Windows.Forms.NumericUpDown();
			this.label15 = new System.Windows.Forms.Label();
			this.TermUpDown1 = new System.Windows.Forms.NumericUpDown();
			this.labelR31 = new System.Windows.Forms.Label();
			this.labelR21 = new System.Windows.Forms.Label();
			this.labelR11 = new System.Windows.Forms.Label();
			this.label24 = new System.Windows.Forms.Label();
			this.labelR33 = new System.Windows.Forms.Label();
			this.DailyMUpDown3 = new System.Windows.Forms.NumericUpDown();
			this.labelR32 = new System.Windows.Forms.Label();
			this.DailyHUpDown3 = new System.Windows.Forms.NumericUpDown();
			this.labelR23 = new System.Windows.Forms.Label();
			this.DailyMUpDown2 = new System.Windows.Forms.NumericUpDown();
			this.labelR22 = new System.Windows.Forms.Label();
			this.DailyHUpDown2 = new System.Windows.Forms.NumericUpDown();
			this.DailyTermradio = new System.Windows.Forms.RadioButton();
			this.labelR13 = new System.Windows.Forms.Label();
			this.DailyMUpDown1 = new System.Windows.Forms.NumericUpDown();
			this.labelR12 = new System.Windows.Forms.Label();
			this.DailyHUpDown1 = new System.Windows.Forms.NumericUpDown();
			this.DailyTimesradio = new System.Windows.Forms.RadioButton();
			this.label16 = new System.Windows.Forms.Label();
			this.DaysUpDown = new System.Windows.Forms.NumericUpDown();
			this.label11 = new System.Windows.Forms.Label();
			this.statusStrip1.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.groupBox5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.GenerationUpDown1)).BeginInit();
			this.tabPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.TimesUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TermUpDown2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TermUpDown1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DailyMUpDown3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DailyHUpDown3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DailyMUpDown2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DailyHUpDown2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DailyMUpDown1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DailyHUpDown1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DaysUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// treeView1
			// 
			this.treeView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.treeView1.CheckBoxes = true;
			this.treeView1.Location = new System.Drawing.Point(8, 58);
			this.treeView1.Name = "treeView1";
			this.treeView1.Size = new System.Drawing.Size(312, 422);
			this.treeView1.TabIndex = 0;
			this.treeView1.TabStop = false;
			this.treeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCheck);
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			this.treeView1.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseClick);
			// 
			// richTextBox1
			// 
			this.richTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.richTextBox1.Location = new System.Drawing.Point(326, 58);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.ReadOnly = true;
			this.richTextBox1.Size = new System.Drawing.Size(308, 128);
			this.richTextBox1.TabIndex = 1;
			this.richTextBox1.TabStop = false;
			this.richTextBox1.Text = "";
			this.richTextBox1.WordWrap = false;
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label1.AutoSize = true;
			this.label1.ForeColor = System.Drawing.Color.Navy;
			this.label1.Location = new System.Drawing.Point(324, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(154, 12);
			this.label1.TabIndex = 2;
			this.label1.Text = "■保存対象ワークスペース一覧";
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label2.AutoSize = true;
			this.label2.ForeColor = System.Drawing.Color.Navy;
			this.label2.Location = new System.Drawing.Point(510, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 12);
			this.label2.TabIndex = 3;
			this.label2.Text = "ワークスペース数：";
			// 
			// TB_WorkspaceCount
			// 
			this.TB_WorkspaceCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.TB_WorkspaceCount.Location = new System.Drawing.Point(604, 37);
			this.TB_WorkspaceCount.Name = "TB_WorkspaceCount";
			this.TB_WorkspaceCount.Size = new System.Drawing.Size(30, 19);
			this.TB_WorkspaceCount.TabIndex = 4;
			this.TB_WorkspaceCount.TabStop = false;
			this.TB_WorkspaceCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.ForeColor = System.Drawing.Color.Navy;
			this.label3.Location = new System.Drawing.Point(12, 40);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(106, 12);
			this.label3.TabIndex = 13;
			this.label3.Text = "■ワークスペース選択";
			// 
			// button1
			// 
			this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button1.Location = new System.Drawing.Point(478, 462);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(72, 23);
			this.button1.TabIndex = 14;
			this.button1.TabStop = false;
			this.button1.Text = "設定更新";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button2.Location = new System.Drawing.Point(562, 462);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(72, 23);
			this.button2.TabIndex = 15;
			this.button2.TabStop = false;
			this.button2.Text = "閉じる";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
			this.statusStrip1.Location = new System.Drawing.Point(0, 494);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(642, 22);
			this.statusStrip1.TabIndex = 16;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(66, 17);
			this.toolStripStatusLabel1.Text = "ステータス　　";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label7.Location = new System.Drawing.Point(12, 9);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(446, 12);
			this.label7.TabIndex = 18;
			this.label7.Text = "◆複数のワークスペースを指定するスケジュールに従ってアーカイブファイルとしてバックアップします";
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Location = new System.Drawing.Point(326, 189);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(310, 274);
			this.tabControl1.TabIndex = 0;
			this.tabControl1.TabStop = false;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.groupBox5);
			this.tabPage1.Controls.Add(this.label10);
			this.tabPage1.Controls.Add(this.label8);
			this.tabPage1.Controls.Add(this.label4);
			this.tabPage1.Controls.Add(this.RB_Individual);
			this.tabPage1.Controls.Add(this.RB_Overwite);
			this.tabPage1.Controls.Add(this.button_FolderSelect);
			this.tabPage1.Controls.Add(this.label5);
			this.tabPage1.Controls.Add(this.TB_ArchFilePath);
			this.tabPage1.Controls.Add(this.label9);
			this.tabPage1.Controls.Add(this.TB_Password);
			this.tabPage1.Controls.Add(this.label6);
			this.tabPage1.Location = new System.Drawing.Point(4, 21);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(302, 249);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "保存設定";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.GenerationUpDown1);
			this.groupBox5.Controls.Add(this.label13);
			this.groupBox5.Controls.Add(this.Limitedradio);
			this.groupBox5.Controls.Add(this.Unlimitedradio);
			this.groupBox5.Location = new System.Drawing.Point(36, 138);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(258, 42);
			this.groupBox5.TabIndex = 2;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "保存世代数";
			// 
			// GenerationUpDown1
			// 
			this.GenerationUpDown1.BackColor = System.Drawing.Color.White;
			this.GenerationUpDown1.Enabled = false;
			this.GenerationUpDown1.Location = new System.Drawing.Point(164, 16);
			this.GenerationUpDown1.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
			this.GenerationUpDown1.Name = "GenerationUpDown1";
			this.GenerationUpDown1.ReadOnly = true;
			this.GenerationUpDown1.Size = new System.Drawing.Size(41, 19);
			this.GenerationUpDown1.TabIndex = 0;
			this.GenerationUpDown1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.GenerationUpDown1.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(205, 21);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(48, 12);
			this.label13.TabIndex = 39;
			this.label13.Text = "世代まで";
			// 
			// Limitedradio
			// 
			this.Limitedradio.AutoSize = true;
			this.Limitedradio.Location = new System.Drawing.Point(91, 18);
			this.Limitedradio.Name = "Limitedradio";
			this.Limitedradio.Size = new System.Drawing.Size(66, 16);
			this.Limitedradio.TabIndex = 38;
			this.Limitedradio.Text = "制限する";
			this.Limitedradio.UseVisualStyleBackColor = true;
			this.Limitedradio.CheckedChanged += new System.EventHandler(this.Limitedradio_CheckedChanged);
			// 
			// Unlimitedradio
			// 
			this.Unlimitedradio.AutoSize = true;
			this.Unlimitedradio.Location = new System.Drawing.Point(12, 19);
			this.Unlimitedradio.Name = "Unlimitedradio";
			this.Unlimitedradio.Size = new System.Drawing.Size(66, 16);
			this.Unlimitedradio.TabIndex = 1;
			this.Unlimitedradio.Text = "制限なし";
			this.Unlimitedradio.UseVisualStyleBackColor = true;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Font = new System.Drawing.Font("MS UI Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label10.Location = new System.Drawing.Point(10, 23);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(150, 11);
			this.label10.TabIndex = 34;
			this.label10.Text = "※バックアップしたファイルの格納先";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label8.Location = new System.Drawing.Point(9, 80);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(247, 11);
			this.label8.TabIndex = 33;
			this.label8.Text = "※バックアップはワークスペース単位にファイル保存されます";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.ForeColor = System.Drawing.Color.Navy;
			this.label4.Location = new System.Drawing.Point(8, 64);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(71, 12);
			this.label4.TabIndex = 32;
			this.label4.Text = "■保存方法：";
			// 
			// RB_Individual
			// 
			this.RB_Individual.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.RB_Individual.Location = new System.Drawing.Point(22, 117);
			this.RB_Individual.Name = "RB_Individual";
			this.RB_Individual.Size = new System.Drawing.Size(276, 18);
			this.RB_Individual.TabIndex = 31;
			this.RB_Individual.Text = "タイムスタンプを付けて毎回異なるファイルとして保存";
			// 
			// RB_Overwite
			// 
			this.RB_Overwite.Checked = true;
			this.RB_Overwite.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.RB_Overwite.Location = new System.Drawing.Point(22, 95);
			this.RB_Overwite.Name = "RB_Overwite";
			this.RB_Overwite.Size = new System.Drawing.Size(276, 16);
			this.RB_Overwite.TabIndex = 30;
			this.RB_Overwite.TabStop = true;
			this.RB_Overwite.Text = "毎回同じファイルとしてバックアップ（タイムスタンプ無し）";
			this.RB_Overwite.CheckedChanged += new System.EventHandler(this.RB_Overwite_CheckedChanged);
			// 
			// button_FolderSelect
			// 
			this.button_FolderSelect.Font = new System.Drawing.Font("MS UI Gothic", 8.25F);
			this.button_FolderSelect.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.button_FolderSelect.Location = new System.Drawing.Point(263, 36);
			this.button_FolderSelect.Name = "button_FolderSelect";
			this.button_FolderSelect.Size = new System.Drawing.Size(37, 23);
			this.button_FolderSelect.TabIndex = 29;
			this.button_FolderSelect.TabStop = false;
			this.button_FolderSelect.Text = "参照";
			this.button_FolderSelect.Click += new System.EventHandler(this.button_FolderSelect_Click);
			// 
			// label5
			// 
			this.label5.ForeColor = System.Drawing.Color.Navy;
			this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label5.Location = new System.Drawing.Point(9, 8);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(287, 14);
			this.label5.TabIndex = 28;
			this.label5.Text = "■保存先フォルダ：";
			// 
			// TB_ArchFilePath
			// 
			this.TB_ArchFilePath.Location = new System.Drawing.Point(11, 38);
			this.TB_ArchFilePath.Name = "TB_ArchFilePath";
			this.TB_ArchFilePath.Size = new System.Drawing.Size(252, 19);
			this.TB_ArchFilePath.TabIndex = 1;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label9.Location = new System.Drawing.Point(10, 206);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(258, 11);
			this.label9.TabIndex = 23;
			this.label9.Text = "※バックアップしたファイルはパスワードで保護できます（任意）";
			// 
			// TB_Password
			// 
			this.TB_Password.Location = new System.Drawing.Point(12, 221);
			this.TB_Password.Name = "TB_Password";
			this.TB_Password.Size = new System.Drawing.Size(146, 19);
			this.TB_Password.TabIndex = 3;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.ForeColor = System.Drawing.Color.Navy;
			this.label6.Location = new System.Drawing.Point(8, 191);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(70, 12);
			this.label6.TabIndex = 21;
			this.label6.Text = "■パスワード：";
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.TermtextBox2);
			this.tabPage2.Controls.Add(this.TermtextBox1);
			this.tabPage2.Controls.Add(this.DailyMtextBox3);
			this.tabPage2.Controls.Add(this.DailyHtextBox3);
			this.tabPage2.Controls.Add(this.DailyMtextBox2);
			this.tabPage2.Controls.Add(this.DailyHtextBox2);
			this.tabPage2.Controls.Add(this.DailyMtextBox);
			this.tabPage2.Controls.Add(this.DailyHtextBox);
			this.tabPage2.Controls.Add(this.label18);
			this.tabPage2.Controls.Add(this.label20);
			this.tabPage2.Controls.Add(this.label19);
			this.tabPage2.Controls.Add(this.label17);
			this.tabPage2.Controls.Add(this.label12);
			this.tabPage2.Controls.Add(this.TimesUpDown);
			this.tabPage2.Controls.Add(this.label14);
			this.tabPage2.Controls.Add(this.TermUpDown2);
			this.tabPage2.Controls.Add(this.label15);
			this.tabPage2.Controls.Add(this.TermUpDown1);
			this.tabPage2.Controls.Add(this.labelR31);
			this.tabPage2.Controls.Add(this.labelR21);
			this.tabPage2.Controls.Add(this.labelR11);
			this.tabPage2.Controls.Add(this.label24);
			this.tabPage2.Controls.Add(this.labelR33);
			this.tabPage2.Controls.Add(this.DailyMUpDown3);
			this.tabPage2.Controls.Add(this.labelR32);
			this.tabPage2.Controls.Add(this.DailyHUpDown3);
			this.tabPage2.Controls.Add(this.labelR23);
			this.tabPage2.Controls.Add(this.DailyMUpDown2);
			this.tabPage2.Controls.Add(this.labelR22);
			this.tabPage2.Controls.Add(this.DailyHUpDown2);
			this.tabPage2.Controls.Add(this.DailyTermradio);
			this.tabPage2.Controls.Add(this.labelR13);
			this.tabPage2.Controls.Add(this.DailyMUpDown1);
			this.tabPage2.Controls.Add(this.labelR12);
			this.tabPage2.Controls.Add(this.DailyHUpDown1);
			this.tabPage2.Controls.Add(this.DailyTimesradio);
			this.tabPage2.Controls.Add(this.label16);
			this.tabPage2.Controls.Add(this.DaysUpDown);
			this.tabPage2.Controls.Add(this.label11);
			this.tabPage2.Location = new System.Drawing.Point(4, 21);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(302, 249);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "スケジュール";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// TermtextBox2
			// 
			this.TermtextBox2.BackColor = System.Drawing.Color.White;
			this.TermtextBox2.Location = new System.Drawing.Point(148, 215);
			this.TermtextBox2.Name = "TermtextBox2";
			this.TermtextBox2.ReadOnly = true;
			this.TermtextBox2.Size = new System.Drawing.Size(24, 19);
			this.TermtextBox2.TabIndex = 68;
			this.TermtextBox2.Text = "00";
			this.TermtextBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// TermtextBox1
			// 
			this.TermtextBox1.BackColor = System.Drawing.Color.White;
			this.TermtextBox1.Location = new System.Drawing.Point(74, 214);
			this.TermtextBox1.Name = "TermtextBox1";
			this.TermtextBox1.ReadOnly = true;
			this.TermtextBox1.Size = new System.Drawing.Size(24, 19);
			this.TermtextBox1.TabIndex = 67;
			this.TermtextBox1.Text = "00";
			this.TermtextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// DailyMtextBox3
			// 
			this.DailyMtextBox3.BackColor = System.Drawing.Color.White;
			this.DailyMtextBox3.Location = new System.Drawing.Point(147, 156);
			this.DailyMtextBox3.Name = "DailyMtextBox3";
			this.DailyMtextBox3.ReadOnly = true;
			this.DailyMtextBox3.Size = new System.Drawing.Size(24, 19);
			this.DailyMtextBox3.TabIndex = 66;
			this.DailyMtextBox3.Text = "00";
			this.DailyMtextBox3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.DailyMtextBox3.Visible = false;
			// 
			// DailyHtextBox3
			// 
			this.DailyHtextBox3.BackColor = System.Drawing.Color.White;
			this.DailyHtextBox3.Location = new System.Drawing.Point(74, 156);
			this.DailyHtextBox3.Name = "DailyHtextBox3";
			this.DailyHtextBox3.ReadOnly = true;
			this.DailyHtextBox3.Size = new System.Drawing.Size(24, 19);
			this.DailyHtextBox3.TabIndex = 65;
			this.DailyHtextBox3.Text = "00";
			this.DailyHtextBox3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.DailyHtextBox3.Visible = false;
			// 
			// DailyMtextBox2
			// 
			this.DailyMtextBox2.BackColor = System.Drawing.Color.White;
			this.DailyMtextBox2.Location = new System.Drawing.Point(147, 134);
			this.DailyMtextBox2.Name = "DailyMtextBox2";
			this.DailyMtextBox2.ReadOnly = true;
			this.DailyMtextBox2.Size = new System.Drawing.Size(24, 19);
			this.DailyMtextBox2.TabIndex = 64;
			this.DailyMtextBox2.Text = "00";
			this.DailyMtextBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.DailyMtextBox2.Visible = false;
			// 
			// DailyHtextBox2
			// 
			this.DailyHtextBox2.BackColor = System.Drawing.Color.White;
			this.DailyHtextBox2.Location = new System.Drawing.Point(74, 134);
			this.DailyHtextBox2.Name = "DailyHtextBox2";
			this.DailyHtextBox2.ReadOnly = true;
			this.DailyHtextBox2.Size = new System.Drawing.Size(24, 19);
			this.DailyHtextBox2.TabIndex = 63;
			this.DailyHtextBox2.Text = "00";
			this.DailyHtextBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.DailyHtextBox2.Visible = false;
			// 
			// DailyMtextBox
			// 
			this.DailyMtextBox.BackColor = System.Drawing.Color.White;
			this.DailyMtextBox.Location = new System.Drawing.Point(223, 28);
			this.DailyMtextBox.Name = "DailyMtextBox";
			this.DailyMtextBox.ReadOnly = true;
			this.DailyMtextBox.Size = new System.Drawing.Size(24, 19);
			this.DailyMtextBox.TabIndex = 62;
			this.DailyMtextBox.Text = "00";
			this.DailyMtextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// DailyHtextBox
			// 
			this.DailyHtextBox.BackColor = System.Drawing.Color.White;
			this.DailyHtextBox.Location = new System.Drawing.Point(151, 28);
			this.DailyHtextBox.Name = "DailyHtextBox";
			this.DailyHtextBox.ReadOnly = true;
			this.DailyHtextBox.Size = new System.Drawing.Size(24, 19);
			this.DailyHtextBox.TabIndex = 61;
			this.DailyHtextBox.Text = "00";
			this.DailyHtextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(41, 114);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(23, 12);
			this.label18.TabIndex = 60;
			this.label18.Text = "1日";
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Font = new System.Drawing.Font("MS UI Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label20.Location = new System.Drawing.Point(43, 200);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(164, 11);
			this.label20.TabIndex = 59;
			this.label20.Text = "(※初回から等間隔で実行する場合)";
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Font = new System.Drawing.Font("MS UI Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label19.Location = new System.Drawing.Point(43, 93);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(208, 11);
			this.label19.TabIndex = 58;
			this.label19.Text = "(※実行時刻を指定する場合[ 3回目まで可 ]）";
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Font = new System.Drawing.Font("MS UI Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label17.Location = new System.Drawing.Point(77, 8);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(193, 11);
			this.label17.TabIndex = 56;
			this.label17.Text = "※バックアップする日次の間隔を指定します。";
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.ForeColor = System.Drawing.Color.Navy;
			this.label12.Location = new System.Drawing.Point(9, 57);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(149, 12);
			this.label12.TabIndex = 55;
			this.label12.Text = "■実行日一日のスケジュール：";
			// 
			// TimesUpDown
			// 
			this.TimesUpDown.BackColor = System.Drawing.Color.White;
			this.TimesUpDown.Location = new System.Drawing.Point(73, 108);
			this.TimesUpDown.Maximum = new decimal(new int[] {
            3,
            0,
            0,
            0});
			this.TimesUpDown.Name = "TimesUpDown";
			this.TimesUpDown.ReadOnly = true;
			this.TimesUpDown.Size = new System.Drawing.Size(42, 19);
			this.TimesUpDown.TabIndex = 4;
			this.TimesUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.TimesUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.TimesUpDown.ValueChanged += new System.EventHandler(this.TimesUpDown_ValueChanged);
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(190, 220);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(29, 12);
			this.label14.TabIndex = 53;
			this.label14.Text = "分毎";
			// 
			// TermUpDown2
			// 
			this.TermUpDown2.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			this.TermUpDown2.BackColor = System.Drawing.Color.White;
			this.TermUpDown2.Enabled = false;
			this.TermUpDown2.Location = new System.Drawing.Point(171, 215);
			this.TermUpDown2.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
			this.TermUpDown2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
			this.TermUpDown2.Name = "TermUpDown2";
			this.TermUpDown2.ReadOnly = true;
			this.TermUpDown2.Size = new System.Drawing.Size(18, 19);
			this.TermUpDown2.TabIndex = 10;
			this.TermUpDown2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.TermUpDown2.ValueChanged += new System.EventHandler(this.TermUpDown2_ValueChanged);
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(118, 219);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(29, 12);
			this.label15.TabIndex = 51;
			this.label15.Text = "時間";
			// 
			// TermUpDown1
			// 
			this.TermUpDown1.BackColor = System.Drawing.Color.White;
			this.TermUpDown1.Enabled = false;
			this.TermUpDown1.Location = new System.Drawing.Point(97, 214);
			this.TermUpDown1.Maximum = new decimal(new int[] {
            24,
            0,
            0,
            0});
			this.TermUpDown1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
			this.TermUpDown1.Name = "TermUpDown1";
			this.TermUpDown1.ReadOnly = true;
			this.TermUpDown1.Size = new System.Drawing.Size(18, 19);
			this.TermUpDown1.TabIndex = 9;
			this.TermUpDown1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.TermUpDown1.ValueChanged += new System.EventHandler(this.TermUpDown1_ValueChanged);
			// 
			// labelR31
			// 
			this.labelR31.AutoSize = true;
			this.labelR31.Location = new System.Drawing.Point(30, 160);
			this.labelR31.Name = "labelR31";
			this.labelR31.Size = new System.Drawing.Size(35, 12);
			this.labelR31.TabIndex = 48;
			this.labelR31.Text = "3回目";
			this.labelR31.Visible = false;
			// 
			// labelR21
			// 
			this.labelR21.AutoSize = true;
			this.labelR21.Location = new System.Drawing.Point(30, 139);
			this.labelR21.Name = "labelR21";
			this.labelR21.Size = new System.Drawing.Size(35, 12);
			this.labelR21.TabIndex = 47;
			this.labelR21.Text = "2回目";
			this.labelR21.Visible = false;
			// 
			// labelR11
			// 
			this.labelR11.AutoSize = true;
			this.labelR11.Location = new System.Drawing.Point(120, 33);
			this.labelR11.Name = "labelR11";
			this.labelR11.Size = new System.Drawing.Size(29, 12);
			this.labelR11.TabIndex = 46;
			this.labelR11.Text = "初回";
			// 
			// label24
			// 
			this.label24.AutoSize = true;
			this.label24.Location = new System.Drawing.Point(118, 114);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(17, 12);
			this.label24.TabIndex = 45;
			this.label24.Text = "回";
			// 
			// labelR33
			// 
			this.labelR33.AutoSize = true;
			this.labelR33.Location = new System.Drawing.Point(190, 161);
			this.labelR33.Name = "labelR33";
			this.labelR33.Size = new System.Drawing.Size(17, 12);
			this.labelR33.TabIndex = 43;
			this.labelR33.Text = "分";
			this.labelR33.Visible = false;
			// 
			// DailyMUpDown3
			// 
			this.DailyMUpDown3.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			this.DailyMUpDown3.BackColor = System.Drawing.Color.White;
			this.DailyMUpDown3.Location = new System.Drawing.Point(170, 156);
			this.DailyMUpDown3.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
			this.DailyMUpDown3.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
			this.DailyMUpDown3.Name = "DailyMUpDown3";
			this.DailyMUpDown3.ReadOnly = true;
			this.DailyMUpDown3.Size = new System.Drawing.Size(18, 19);
			this.DailyMUpDown3.TabIndex = 8;
			this.DailyMUpDown3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.DailyMUpDown3.Visible = false;
			this.DailyMUpDown3.ValueChanged += new System.EventHandler(this.DailyMUpDown3_ValueChanged);
			// 
			// labelR32
			// 
			this.labelR32.AutoSize = true;
			this.labelR32.Location = new System.Drawing.Point(118, 161);
			this.labelR32.Name = "labelR32";
			this.labelR32.Size = new System.Drawing.Size(17, 12);
			this.labelR32.TabIndex = 41;
			this.labelR32.Text = "時";
			this.labelR32.Visible = false;
			// 
			// DailyHUpDown3
			// 
			this.DailyHUpDown3.BackColor = System.Drawing.Color.White;
			this.DailyHUpDown3.Location = new System.Drawing.Point(97, 156);
			this.DailyHUpDown3.Maximum = new decimal(new int[] {
            24,
            0,
            0,
            0});
			this.DailyHUpDown3.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
			this.DailyHUpDown3.Name = "DailyHUpDown3";
			this.DailyHUpDown3.ReadOnly = true;
			this.DailyHUpDown3.Size = new System.Drawing.Size(18, 19);
			this.DailyHUpDown3.TabIndex = 7;
			this.DailyHUpDown3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.DailyHUpDown3.Visible = false;
			this.DailyHUpDown3.ValueChanged += new System.EventHandler(this.DailyHUpDown3_ValueChanged);
			// 
			// labelR23
			// 
			this.labelR23.AutoSize = true;
			this.labelR23.Location = new System.Drawing.Point(190, 139);
			this.labelR23.Name = "labelR23";
			this.labelR23.Size = new System.Drawing.Size(17, 12);
			this.labelR23.TabIndex = 39;
			this.labelR23.Text = "分";
			this.labelR23.Visible = false;
			// 
			// DailyMUpDown2
			// 
			this.DailyMUpDown2.BackColor = System.Drawing.Color.White;
			this.DailyMUpDown2.Location = new System.Drawing.Point(170, 134);
			this.DailyMUpDown2.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
			this.DailyMUpDown2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
			this.DailyMUpDown2.Name = "DailyMUpDown2";
			this.DailyMUpDown2.ReadOnly = true;
			this.DailyMUpDown2.Size = new System.Drawing.Size(18, 19);
			this.DailyMUpDown2.TabIndex = 6;
			this.DailyMUpDown2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.DailyMUpDown2.Visible = false;
			this.DailyMUpDown2.ValueChanged += new System.EventHandler(this.DailyMUpDown2_ValueChanged);
			// 
			// labelR22
			// 
			this.labelR22.AutoSize = true;
			this.labelR22.Location = new System.Drawing.Point(118, 139);
			this.labelR22.Name = "labelR22";
			this.labelR22.Size = new System.Drawing.Size(17, 12);
			this.labelR22.TabIndex = 37;
			this.labelR22.Text = "時";
			this.labelR22.Visible = false;
			// 
			// DailyHUpDown2
			// 
			this.DailyHUpDown2.BackColor = System.Drawing.Color.White;
			this.DailyHUpDown2.Location = new System.Drawing.Point(97, 134);
			this.DailyHUpDown2.Maximum = new decimal(new int[] {
            24,
            0,
            0,
            0});
			this.DailyHUpDown2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
			this.DailyHUpDown2.Name = "DailyHUpDown2";
			this.DailyHUpDown2.ReadOnly = true;
			this.DailyHUpDown2.Size = new System.Drawing.Size(18, 19);
			this.DailyHUpDown2.TabIndex = 5;
			this.DailyHUpDown2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.DailyHUpDown2.Visible = false;
			this.DailyHUpDown2.ValueChanged += new System.EventHandler(this.DailyHUpDown2_ValueChanged);
			// 
			// DailyTermradio
			// 
			this.DailyTermradio.AutoSize = true;
			this.DailyTermradio.Location = new System.Drawing.Point(26, 183);
			this.DailyTermradio.Name = "DailyTermradio";
			this.DailyTermradio.Size = new System.Drawing.Size(71, 16);
			this.DailyTermradio.TabIndex = 33;
			this.DailyTermradio.Text = "間隔指定";
			this.DailyTermradio.UseVisualStyleBackColor = true;
			this.DailyTermradio.CheckedChanged += new System.EventHandler(this.DailyTermradio_CheckedChanged);
			// 
			// labelR13
			// 
			this.labelR13.AutoSize = true;
			this.labelR13.Location = new System.Drawing.Point(267, 33);
			this.labelR13.Name = "labelR13";
			this.labelR13.Size = new System.Drawing.Size(17, 12);
			this.labelR13.TabIndex = 32;
			this.labelR13.Text = "分";
			// 
			// DailyMUpDown1
			// 
			this.DailyMUpDown1.BackColor = System.Drawing.Color.White;
			this.DailyMUpDown1.Location = new System.Drawing.Point(246, 28);
			this.DailyMUpDown1.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
			this.DailyMUpDown1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
			this.DailyMUpDown1.Name = "DailyMUpDown1";
			this.DailyMUpDown1.ReadOnly = true;
			this.DailyMUpDown1.Size = new System.Drawing.Size(18, 19);
			this.DailyMUpDown1.TabIndex = 3;
			this.DailyMUpDown1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.DailyMUpDown1.ValueChanged += new System.EventHandler(this.DailyMUpDown1_ValueChanged);
			// 
			// labelR12
			// 
			this.labelR12.AutoSize = true;
			this.labelR12.Location = new System.Drawing.Point(195, 33);
			this.labelR12.Name = "labelR12";
			this.labelR12.Size = new System.Drawing.Size(17, 12);
			this.labelR12.TabIndex = 30;
			this.labelR12.Text = "時";
			// 
			// DailyHUpDown1
			// 
			this.DailyHUpDown1.BackColor = System.Drawing.Color.White;
			this.DailyHUpDown1.Location = new System.Drawing.Point(174, 28);
			this.DailyHUpDown1.Maximum = new decimal(new int[] {
            24,
            0,
            0,
            0});
			this.DailyHUpDown1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
			this.DailyHUpDown1.Name = "DailyHUpDown1";
			this.DailyHUpDown1.ReadOnly = true;
			this.DailyHUpDown1.Size = new System.Drawing.Size(18, 19);
			this.DailyHUpDown1.TabIndex = 2;
			this.DailyHUpDown1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.DailyHUpDown1.ValueChanged += new System.EventHandler(this.DailyHUpDown1_ValueChanged);
			// 
			// DailyTimesradio
			// 
			this.DailyTimesradio.AutoSize = true;
			this.DailyTimesradio.Checked = true;
			this.DailyTimesradio.Location = new System.Drawing.Point(26, 75);
			this.DailyTimesradio.Name = "DailyTimesradio";
			this.DailyTimesradio.Size = new System.Drawing.Size(71, 16);
			this.DailyTimesradio.TabIndex = 28;
			this.DailyTimesradio.TabStop = true;
			this.DailyTimesradio.Text = "回数指定";
			this.DailyTimesradio.UseVisualStyleBackColor = true;
			this.DailyTimesradio.CheckedChanged += new System.EventHandler(this.DailyTimesradio_CheckedChanged_1);
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.ForeColor = System.Drawing.Color.Navy;
			this.label16.Location = new System.Drawing.Point(9, 8);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(71, 12);
			this.label16.TabIndex = 27;
			this.label16.Text = "■実行頻度：";
			// 
			// DaysUpDown
			// 
			this.DaysUpDown.BackColor = System.Drawing.Color.White;
			this.DaysUpDown.Location = new System.Drawing.Point(30, 28);
			this.DaysUpDown.Name = "DaysUpDown";
			this.DaysUpDown.ReadOnly = true;
			this.DaysUpDown.Size = new System.Drawing.Size(43, 19);
			this.DaysUpDown.TabIndex = 1;
			this.DaysUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.DaysUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.DaysUpDown.ValueChanged += new System.EventHandler(this.DaysUpDown_ValueChanged_1);
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(75, 33);
			this.label11.Name = "label11";
			this.label11.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.label11.Size = new System.Drawing.Size(29, 12);
			this.label11.TabIndex = 25;
			this.label11.Text = "日毎";
			// 
			// SettingsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(642, 516);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.TB_WorkspaceCount);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.richTextBox1);
			this.Controls.Add(this.treeView1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(650, 550);
			this.Name = "SettingsForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "一括バックアップ設定（スケジュールによるバックアップ実行） - Groove Workspace Backup Ver2.1";
			this.Load += new System.EventHandler(this.SettingsForm_Load);
			this.Shown += new System.EventHandler(this.SettingsForm_Shown);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.GenerationUpDown1)).EndInit();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.TimesUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TermUpDown2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TermUpDown1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DailyMUpDown3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DailyHUpDown3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DailyMUpDown2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DailyHUpDown2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DailyMUpDown1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DailyHUpDown1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DaysUpDown)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Settings are read before workspace info; both helpers need infdir, which is set here.
		/// </summary>
		private void SettingsForm_Load(object sender, System.EventArgs e)
		{
			//フルパスの取得
			infdir = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
			// Both setting files live in this subfolder; the helpers create it on first run when
			// it is missing.
			infdir += @"\LorreLix";

			//その他情報の取得
			setOthersInfo();

			//ワークスペース情報の取得
			setWorkspaceInfo();
		}

		/// <summary>
		/// Fetches the accounts and lets TreeViewInfo build the checkbox tree from them; a null
		/// account list leaves the tree empty, and a build failure is shown as a detailed exception
		/// instead of propagating.
		/// </summary>
		private void SetTree()
		{
			Account2[] accounts = GrooveAPIs.GrooveElements.getAccounts();
			if (accounts != null)
			{
				TreeViewInfo info = new TreeViewInfo();
				try
				{
					info.SetTreeView(treeView1,accounts,true);
				}
				catch(Exception e1)
				{
					GrooveValue.ShowDetailedException(e1);
				}
			}
		}


		/// <summary>
		/// Loads Workspace.inf into the summary box as "space  [identity]" lines and shows the row
		/// count. If the file is absent it creates the folder and an empty file, so the next open
		/// finds it; any I/O error is shown in a message box.
		/// </summary>
		private void setWorkspaceInfo()
		{
			string infpath = Path.Combine(infdir, @"Workspace.inf");
			try
			{
				ArrayList list = new ArrayList();
				if (File.Exists(infpath))
				{
					using (StreamReader reader = new StreamReader(infpath, Encoding.GetEncoding("Shift-JIS")))
					{
						while ((line = reader.ReadLine()) != null)
						{
							// Blank lines are skipped; ChangeSettingFile's trailing newline plus
							// WriteLine leaves one at the end of the file.
							if (line != "")
							{
								// Limits the split to four parts, so commas after the third one
								// stay inside the last field. For example, "u,s,id,My,Space" gives
								// the space name "My,Space". A line with fewer than four fields
								// makes the indexing throw, which the catch reports.
								param = line.Split(new char[] { ',' }, 4);
								ArrayList data = new ArrayList();
								data.Add(param[(int)WorkspaceKey.IdURL]);
								data.Add(param[(int)WorkspaceKey.SpURI]);
								data.Add(param[(int)WorkspaceKey.IdName]);
								data.Add(param[(int)WorkspaceKey.SpName]);
								list.Add(data);
							}

							// The summary and count are rebuilt after every line read, so once the
							// last line is read they reflect the whole file.
							string text = "";
							if (list.Count != 0)
							{
								for (int i = 0; i < list.Count; i++)
								{
									identityName = ((ArrayList)list[i])[(int)WorkspaceKey.IdName].ToString();
									spaceName = ((ArrayList)list[i])[(int)WorkspaceKey.SpName].ToString();
									text += spaceName + "  [" + identityName + "]" + "\n";
								}
							}
							richTextBox1.Text = text;
							TB_WorkspaceCount.Text = list.Count.ToString();

						}//end while
						reader.Close();
					}//end using
				}
				else
				{
					if (!Directory.Exists(infdir))
					{
						Directory.CreateDirectory(infdir);
					}
					// Creates an empty file and closes it straight away through the using block.
					using (File.Create(infpath))
					{ };
				}
			}//end try
			catch (Exception e)
			{
				MessageBox.Show(e.Message);
			}
		}

		/// <summary>
		/// Fills the save and schedule controls from Setting.inf. If the file is missing, it
		/// creates an empty one, and the controls keep their designer defaults.
		/// </summary>
		private void setOthersInfo()
		{
			string infpath = Path.Combine(infdir, @"Setting.inf");
			try
			{
				if (File.Exists(infpath))
				{
					// The contents read here only decide whether the file is non-empty; the values
					// themselves come from SettingsReader.
					string[] array = File.ReadAllLines(infpath);
					if (array.Length != 0)
					{
						SettingsReader reader = new SettingsReader();
						reader.ReadOthersInfo();

						TB_ArchFilePath.Text = reader.SaveDir;
						TB_Password.Text = reader.Password;

						// The archive type must be applied before the keep limit. Checking
						// RB_Individual unchecks RB_Overwite, whose handler forces Unlimitedradio
						// on, and the KeepLimit branch below then overrides it.
						if (reader.ArchiveType == "OverWrite")
						{
							RB_Overwite.Checked = true;
						}
						else
						{
							RB_Individual.Checked = true;
						}

						if (reader.KeepLimit == "unlimited")
						{
							Unlimitedradio.Checked = true;
						}
						else
						{
							Limitedradio.Checked = true;
						}

						// Assigning a Value raises the control's ValueChanged handler, so the
						// range and ordering rules below also apply to loaded values.
						DaysUpDown.Value = Convert.ToDecimal(reader.DayCount);

						if(reader.ScheduleType == "ByTimes")
						{
							DailyTimesradio.Checked = true;
						}
						else
						{
							DailyTermradio.Checked = true;
						}

						GenerationUpDown1.Value = Convert.ToDecimal(reader.GenerationCount);
						TimesUpDown.Value = Convert.ToDecimal(reader.SaveTimes);
						// Times are stored as "HH:mm", so characters 0-1 are the hour and 3-4 are
						// the minute; for example, "07:30" gives hour 7 and minute 30.
						DailyHUpDown1.Value = Convert.ToDecimal(reader.FirstTime.Substring(0, 2));
						DailyHUpDown2.Value = Convert.ToDecimal(reader.SecondTime.Substring(0, 2));
						DailyHUpDown3.Value = Convert.ToDecimal(reader.ThirdTime.Substring(0, 2));
						DailyMUpDown1.Value = Convert.ToDecimal(reader.FirstTime.Substring(3, 2));
						DailyMUpDown2.Value = Convert.ToDecimal(reader.SecondTime.Substring(3, 2));
						DailyMUpDown3.Value = Convert.ToDecimal(reader.ThirdTime.Substring(3, 2));
						TermUpDown1.Value = Convert.ToDecimal(reader.TermTime.Substring(0, 2));
						TermUpDown2.Value = Convert.ToDecimal(reader.TermTime.Substring(3, 2));

						// Shows the pickers for the extra daily runs directly, on top of whatever
						// the TimesUpDown handler already did.
						if (reader.SaveTimes == "2")
						{
							DailyHUpDown2.Visible = true;
							DailyMUpDown2.Visible = true;
						}
						if (reader.SaveTimes == "3")
						{
							DailyHUpDown3.Visible = true;
							DailyMUpDown3.Visible = true;
						}

					}
				}
				else
				{
					if (!Directory.Exists(infdir))
					{
						Directory.CreateDirectory(infdir);
					}

					using (File.Create(infpath))
					{ };
				}
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message);
			}
		}
	
		//設定ファイル[setting.inf]の書き換え
		private void ChangeSettingFile(DateTime nextrun)
		{
			// Rewrites Workspace.inf from the checked tree nodes, then rewrites Setting.inf from
			// the controls plus the given next run time. Any failure is shown in a message box
			// rather than thrown. It is called only from button1_Click after CheckInput.
			string data = null;

			try
			{


				//ツリー情報（ワークスペース情報）の保存
				if (treeView1.Nodes.Count != 0)
				{
					// TreeViewInfo returns one ArrayList per workspace, indexed by WorkspaceKey.
					TreeViewInfo treeviewinfo = new TreeViewInfo();
					ArrayList info = treeviewinfo.getTreeViewInfo(treeView1);

					for (int i = 0; i < info.Count; i++)
					{
						// Writes one "IdURL,SpURI,IdName,SpName" line per workspace, the same
						// layout setWorkspaceInfo splits.
						data += (((ArrayList)info[i])[((int)WorkspaceKey.IdURL)].ToString()) + ","
		                                                          + (((ArrayList)info[i])[(int)WorkspaceKey.SpURI]).ToString() + ","
					                                              + (((ArrayList)info[i])[((int)WorkspaceKey.IdName)]).ToString() + ","
				                                                  + (((ArrayList)info[i])[((int)WorkspaceKey.SpName)]).ToString() + "\n";


					}//end　for

					infPath = Path.Combine(infdir, @"Workspace.inf");
					// Opening with append false truncates the file, so when nothing is checked
					// Workspace.inf is left empty.
					using (StreamWriter sw = new StreamWriter(infPath, false, Encoding.GetEncoding("Shift_JIS")))
					{
						if (data != null)
						{
							sw.WriteLine(data);
							sw.Close();
						}
					}//end　using


				}//end　if


				// Fallback values. Most are overwritten below; dir and password keep them only
				// when their text box is empty.
				string dir = @"C:\GrooveArchive";
				string filetype = @"OverWrite";
				string keeplimit = @"unlimited";
				string generation = @"2";
				string password = "";
				string interval = @"1";
				string schedule = @"ByTimes";
				string savetimes = @"1";
				string firsttime = @"00:00";
				string time2 = @"00:00";
				string time3 = @"00:00";
				string terms = @"01:00";
				string nextrunstr = "";

				// setOthersInfo compares only against "OverWrite", so any other stored word reads
				// back as the individual mode.
				if (RB_Individual.Checked == true)
				{
					filetype = "Indivisual";
				}
				else
				{
					filetype = "OverWrite";
				}

				if (Unlimitedradio.Checked == true)
				{
					keeplimit = "unlimited";
				}
				else
				{
					keeplimit = "limited";
				}

				// The generation count is saved even when the limit is off, so the number survives
				// a mode switch.
				generation = GenerationUpDown1.Value.ToString();

				if (TB_ArchFilePath.Text != "")
				{
					dir = TB_ArchFilePath.Text;
				}

				if (TB_Password.Text != "")
				{
					password = TB_Password.Text;
				}

				interval = DaysUpDown.Value.ToString();

				savetimes = TimesUpDown.Value.ToString();
				// The "00" format pads to two digits so SettingsReader values can be cut at fixed
				// positions; for example, 9 and 5 become "09:05".
				firsttime = DailyHUpDown1.Value.ToString("00") + ":" + DailyMUpDown1.Value.ToString("00");
				time2 = DailyHUpDown2.Value.ToString("00") + ":" + DailyMUpDown2.Value.ToString("00");
				time3 = DailyHUpDown3.Value.ToString("00") + ":" + DailyMUpDown3.Value.ToString("00");
				terms = TermUpDown1.Value.ToString("00") + ":" + TermUpDown2.Value.ToString("00");

				if (DailyTermradio.Checked == false)
				{
					schedule = "ByTimes";
				}
				else
				{
					schedule = "ByTerm";
				}

				nextrunstr = nextrun.ToString("yyyy/MM/dd HH:mm:ss");

				// Each key is a bracketed header line followed by its value line; the order
				// matches what setOthersInfo reads back through SettingsReader.
				data = "[SaveDir]\n" + dir + "\n"
					  + "[Password]\n" + password + "\n"
					  + "[ArchiveType]\n" + filetype + "\n"
					  + "[KeepLimit]\n" + keeplimit + "\n"
				      + "[GenerationCount]\n" + generation + "\n"
					  + "[DayCount]\n" + interval + "\n"
				      + "[ScheduleType]\n" + schedule + "\n"
					  + "[SaveTimes]\n" + savetimes + "\n"
					  + "[FirstTime]\n" + firsttime + "\n"
					  + "[SecondTime]\n" + time2 + "\n"
					  + "[ThirdTime]\n" + time3 + "\n"
					  + "[TermTime]\n" + terms + "\n"
					  + "[NextRunTime]\n" + nextrunstr + "\n";


				// 設定ファイルの保存
				infPath = Path.Combine(infdir, @"Setting.inf");
				using (StreamWriter sw = new StreamWriter(infPath, false, Encoding.GetEncoding("Shift_JIS")))
				{
					sw.WriteLine(data);
					sw.Close();
				}//end　using

			}//end　try
			catch (Exception e)
			{
				MessageBox.Show("設定の保存中にエラーが発生しました。次のエラー内容を製造元にご報告ください。\n[エラー内容]" + e.Message);
			}

		}


		/// <summary>
		/// Checking a node checks its whole subtree and expands it so the effect is visible;
		/// unchecking clears the subtree.
		/// </summary>
		private void treeView1_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
				if(e.Node.Checked == true)
				{
					SetCheck(e.Node,true);
					e.Node.ExpandAll();
				}
				else
				{
					SetCheck(e.Node,false);
				}
		}

		/// <summary>
		/// Sets every descendant to the given state by recursion. Each assignment also raises
		/// AfterCheck for that child, which propagates the state again.
		/// </summary>
		internal static void SetCheck(TreeNode node,bool check)
		{
			foreach(TreeNode Node in node.Nodes)
			{
				Node.Checked = check;
				if (Node.Nodes.Count != 0)
				{
					SetCheck(Node, check);
				}
			}
		}
		
		private void button_FolderSelect_Click(object sender, System.EventArgs e)
		{
			if(folderBrowserDialog1.ShowDialog() == DialogResult.OK)
			{
				TB_ArchFilePath.Text = folderBrowserDialog1.SelectedPath;
			}
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Counts checked workspace nodes, which sit three levels below the root node Nodes[0];
		/// checked identity or higher nodes are not counted. The tree must have a root node, or
		/// indexing Nodes[0] throws.
		/// </summary>
		private int countArchiveSpaces()
		{
			int count = 0;

			foreach (TreeNode topNode in treeView1.Nodes[0].Nodes)
			{
				foreach (TreeNode idNode in topNode.Nodes)
				{
					foreach (TreeNode node in idNode.Nodes)
					{
						if (node.Checked == true)
						{
							count++;
						}
					}
				}
			}

			return count;
		}

		/// <summary>
		/// Returns one "workspace  [identity]" string per checked workspace node, with the identity
		/// name taken from the parent node's Tag. It collapses the tree first, so callers re-expand
		/// it.
		/// </summary>
		private ArrayList getTreeInfo()
		{
			treeView1.CollapseAll();

			ArrayList array = new ArrayList();
			string info = "";

			foreach (TreeNode topNode in treeView1.Nodes[0].Nodes)
			{
				foreach (TreeNode idNode in topNode.Nodes)
				{
					foreach (TreeNode node in idNode.Nodes)
					{
						if (node.Checked == true)
						{
							info = node.Text + "  [" + ((ArrayList)idNode.Tag)[(int)IdNodeKey.IdName].ToString() + "]";

							array.Add(info);
						}
					}
				}
			}

			return array;

		}

		/// <summary>
		/// Updates the summary from the tree, refuses to save without a destination folder, and
		/// computes the next run time. It then shows that time on the log window, saves both files
		/// and logs the update.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			if (treeView1.Nodes.Count != 0)
			{
				//情報の取得
			    int count_arch_spaces = 0;
			    string showlist = "";

				count_arch_spaces = countArchiveSpaces();//バックアップ対象ワークスペース数の取得
				TB_WorkspaceCount.Text = count_arch_spaces.ToString();//TB_WorkspaceCountへ表示

				//バックアップ対象ワークスペースの表示
				showlist = "";
				richTextBox1.Text = "";
				for (int i = 0; i < count_arch_spaces; i++)
				{
					// The list has exactly as many entries as countArchiveSpaces counted, so
					// indexes 0 to count-1 are all present.
					showlist += getTreeInfo()[i].ToString() + "\n";
				}
				richTextBox1.Text = showlist;

				// Restores the expansion undone by getTreeInfo and scrolls back to the root.
				treeView1.ExpandAll();
				treeView1.Nodes[0].EnsureVisible();
			}


			//スケジュール設定情報ファイルの保存
			if (CheckInput() == false)
			{
				// The summary above is refreshed even when saving is refused here.
				MessageBox.Show("保存先が設定されていないためスケジュールは保存できません。", "Groove Workspace Backup");
				return;
			}

			Scheduler sc = new Scheduler();

			// Schedule kind 1 runs at up to three fixed times per day, and kind 2 runs at a fixed
			// interval; Scheduler receives both sets of values regardless of which is used.
			int schedule_kind = 1;//スケジュール種別（1:回数指定 2:間隔指定）
			int save_count = Convert.ToInt32(TimesUpDown.Value);//実行回数
			int interv_day = Convert.ToInt32(DaysUpDown.Value);//間隔（日数）[実行頻度]

			int hour1 = Convert.ToInt32(DailyHUpDown1.Value);
			int min1 = Convert.ToInt32(DailyMUpDown1.Value);

			int hour2 = Convert.ToInt32(DailyHUpDown2.Value);
			int min2 = Convert.ToInt32(DailyMUpDown2.Value);

			int hour3 = Convert.ToInt32(DailyHUpDown3.Value);
			int min3 = Convert.ToInt32(DailyMUpDown3.Value);

			int term_hour = Convert.ToInt32(TermUpDown1.Value);
			int term_min = Convert.ToInt32(TermUpDown2.Value);

			if (DailyTimesradio.Checked == true)//実行回数を指定する。
			{
				schedule_kind = 1;//（回数指定する）
			}
			else//（間隔指定する）
			{
				schedule_kind = 2;
			}

			DateTime dt = sc.getNextActivationTimefromForm(DateTime.Now, interv_day, hour1, min1, schedule_kind, save_count, hour2, min2, hour3, min3, term_hour, term_min);

			// DateTime.MinValue means no next run was computed, so the label is cleared instead.
			if (dt != DateTime.MinValue)
			{
				LogFrm.StatusLabelNext.Text = (dt.ToString("yyyy/MM/dd HH:mm:ss"));
				LogFrm.putIconNextBackupTime(dt.ToString("yyyy/MM/dd HH:mm:ss"));
				
			}
			else
			{
				LogFrm.StatusLabelNext.Text = "";
			}

			// The time written to the file is the scheduler's Nextrun property, not the value
			// shown above.
			ChangeSettingFile(sc.Nextrun);

			toolStripStatusLabel1.Text = "設定を更新しました。";

		    LogFrm.putLog(" 設定が更新されました。次回スケジュールが登録されました。");

		}

		/// <summary>
		/// The only save precondition is a non-empty destination path; the path is not checked for
		/// existence.
		/// </summary>
		private bool CheckInput()
		{
			bool result = true;
			//情報を保存する条件を設定
			if (TB_ArchFilePath.Text == "")
			{
				result = false;
			}
			return result;
		}


		/// <summary>
		/// Runs after the form is displayed, so the warning appears over the visible, empty tree.
		/// </summary>
		private void SettingsForm_Shown(object sender, System.EventArgs e)
		{
			if (!GrooveAPIs.IsGrooveRun())
			{
				MessageBox.Show("Grooveが起動されていないためワークスペースを表示できません。", "Groove Workspace Backup");
			}
		}

		/// <summary>
		/// When the activation check fails, the backup is limited to three workspaces. If a click
		/// leaves more than three workspace nodes checked, the clicked node is unchecked, and
		/// AfterCheck then unchecks its subtree. For example, a fourth checked workspace gives a
		/// count of 4, shows the message and is reverted.
		/// </summary>
		private void treeView1_NodeMouseClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
		{
			UserKey key = new UserKey();
			if (key.CheckActivation() == false)
			{
				if (e.Node.Checked)
				{
					int count = countArchiveSpaces();
					if (count > 3)
					{
						MessageBox.Show("評価版ではワークスペース3つまでがバックアップ対象です。\n制限なくバックアップするには製品版をご購入ください。", "Groove Workspace Backup");
						e.Node.Checked = false;
						return;
					}
				}
			}

		}

		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{

		}

		//コントロールの状態設定
		//DailyTimesradio
		//TimesUpDown
		//DailyHUpDown1 DailyMUpDown1
		//DailyHUpDown2 DailyMUpDown2
		//DailyHUpDown3 DailyMUpDown3
		//DailyTermradio
		//TermUpDown1 TermUpDown2
		private void set_control()
		{
			// By-times mode disables the interval pickers and shows only as many time rows as
			// TimesUpDown says. Interval mode does the reverse, but rows 2 and 3 are only
			// disabled, not hidden.
			if (DailyTimesradio.Checked == true)
			{
				TermUpDown1.Enabled = false;
				TermUpDown2.Enabled = false;

			    TimesUpDown.Enabled = true;

				// The decimal value is compared as text. Values come from whole-number steps, so
				// they read "1", "2" or "3"; any other text matches no case and leaves the rows
				// unchanged.
				switch (TimesUpDown.Value.ToString())
				{
					case "1":
						DailyHUpDown1.Visible = true;
					    DailyMUpDown1.Visible = true;

						DailyHUpDown2.Visible = false;
						DailyMUpDown2.Visible = false;

						DailyHUpDown3.Visible = false;
						DailyMUpDown3.Visible = false;


						DailyHUpDown1.Enabled = true;
						DailyMUpDown1.Enabled = true;
						DailyHtextBox2.Visible = false;
						DailyMtextBox2.Visible = false;
						DailyHtextBox3.Visible = false;
						DailyMtextBox3.Visible = false;

						labelR21.Visible = false;
						labelR22.Visible = false;
						labelR23.Visible = false;
						labelR31.Visible = false;
						labelR32.Visible = false;
						labelR33.Visible = false;
						break;
					case "2":
						DailyHUpDown2.Visible = true;
						DailyMUpDown2.Visible = true;

						DailyHUpDown3.Visible = false;
						DailyMUpDown3.Visible = false;

						DailyHUpDown1.Enabled = true;
						DailyMUpDown1.Enabled = true;
						DailyHUpDown2.Enabled = true;
						DailyMUpDown2.Enabled = true;
						DailyHtextBox2.Visible = true;
						DailyMtextBox2.Visible = true;
						DailyHtextBox3.Visible = false;
						DailyMtextBox3.Visible = false;

						labelR21.Visible = true;
						labelR22.Visible = true;
						labelR23.Visible = true;
						labelR31.Visible = false;
						labelR32.Visible = false;
						labelR33.Visible = false;
						break;
					case "3":
						DailyHUpDown2.Visible = true;
						DailyMUpDown2.Visible = true;

						DailyHUpDown3.Visible = true;
						DailyMUpDown3.Visible = true;

						DailyHUpDown1.Enabled = true;
						DailyMUpDown1.Enabled = true;
						DailyHUpDown2.Enabled = true;
						DailyMUpDown2.Enabled = true;
						DailyHUpDown3.Enabled = true;
						DailyMUpDown3.Enabled = true;
						DailyHtextBox2.Visible = true;
						DailyMtextBox2.Visible = true;
						DailyHtextBox3.Visible = true;
						DailyMtextBox3.Visible = true;

						labelR21.Visible = true;
						labelR22.Visible = true;
						labelR23.Visible = true;
						labelR31.Visible = true;
						labelR32.Visible = true;
						labelR33.Visible = true;
						break;

				}

			}
			else
			{
				// Row 1 stays enabled in interval mode, so it still feeds hour1 and min1 to the
				// scheduler.
				TermUpDown1.Enabled = true;
				TermUpDown2.Enabled = true;

				TimesUpDown.Enabled = false;
				DailyHUpDown2.Enabled = false;
				DailyHUpDown3.Enabled = false;
				DailyMUpDown2.Enabled = false;
				DailyMUpDown3.Enabled = false;
			}
		}


		private void DaysUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			if (DaysUpDown.Value == 0)
			{
				DaysUpDown.Value = 1;
			}

			if (DaysUpDown.Value == 1)
			{
				this.DailyTermradio.Enabled = true;
			    TermUpDown1.Enabled = true;
			    TermUpDown2.Enabled = true;
			    TimesUpDown.Enabled = false;

			}
			else
			{
				this.DailyTermradio.Enabled = false;
			    TermUpDown1.Enabled = false;
			    TermUpDown2.Enabled = false;
			    TimesUpDown.Enabled = true;
			}
		}



		/// <summary>
		/// Wired to both mode radios indirectly: the change in one radio raises this when
		/// DailyTimesradio flips.
		/// </summary>
		private void DailyTimesradio_CheckedChanged_1(object sender, System.EventArgs e)
		{
			set_control();
		}

		/// <summary>
		/// DaysUpDown allows 0 by default, so 0 is pushed back to 1 to keep at least one day
		/// between runs.
		/// </summary>
		private void DaysUpDown_ValueChanged_1(object sender, System.EventArgs e)
		{
			if (DaysUpDown.Value == 0)
			{
				DaysUpDown.Value = 1;
			}
		}

		/// <summary>
		/// Entering interval mode with a 00:00 interval bumps it to 00:01, so a zero interval is
		/// never left selected.
		/// </summary>
		private void DailyTermradio_CheckedChanged(object sender, System.EventArgs e)
		{
			if ((DailyTermradio.Checked == true) && (TermUpDown1.Value == 0) && (TermUpDown2.Value == 0))
			{
				TermUpDown2.Value = 1;
			}
		}

		/// <summary>
		/// Keeps the run count between 1 and 3 and the active times ascending, then updates
		/// visibility. Each Value assignment here also raises that picker's own ValueChanged
		/// handler, which applies its ordering rule in turn.
		/// </summary>
		private void TimesUpDown_ValueChanged(object sender, System.EventArgs e)
		{

			if (TimesUpDown.Value == 0)
			{
				TimesUpDown.Value = 1;
			}

			// Going back to one run clears the unused second and third times.
			if (TimesUpDown.Value == 1)
			{
				DailyHUpDown2.Value = 0;
				DailyMUpDown2.Value = 0;
				DailyHUpDown3.Value = 0;
				DailyMUpDown3.Value = 0;
			}

			// With two runs, a second time earlier than the first takes the first's time; for
			// example, 09:30 and 07:00 become 09:30 and 09:30. The third time is cleared.
			if (TimesUpDown.Value == 2)
			{
				if ((DailyHUpDown2.Value < DailyHUpDown1.Value))
				{
					DailyHUpDown2.Value = DailyHUpDown1.Value;
					DailyMUpDown2.Value = DailyMUpDown1.Value;
				}

				DailyHUpDown3.Value = 0;
				DailyMUpDown3.Value = 0;
			}

			if (TimesUpDown.Value == 3)
			{
				if ((DailyHUpDown3.Value < DailyHUpDown2.Value))
				{
					DailyHUpDown3.Value = DailyHUpDown2.Value;
					DailyMUpDown3.Value = DailyMUpDown2.Value;
				}

			}

			// Must run after the values are adjusted so visibility matches the final count.
			set_control();

		}


		/// <summary>
		/// Overwrite mode keeps one file per workspace, so all generation controls are disabled.
		/// Timestamped mode enables them and resets to unlimited, and Limitedradio then controls
		/// the count picker.
		/// </summary>
		private void RB_Overwite_CheckedChanged(object sender, System.EventArgs e)
		{
			if (RB_Overwite.Checked == true)
			{
				Unlimitedradio.Enabled = false;
				Limitedradio.Enabled = false;
				GenerationUpDown1.Enabled = false;
			}
			else
			{
				Unlimitedradio.Enabled = true;
				Unlimitedradio.Checked = true;
				Limitedradio.Enabled = true;
			}
		}


		/// <summary>
		/// The designer range runs from -1 to 24, one step past each end, so the arrows can wrap:
		/// up from 23 gives 24 and becomes 0, and down from 0 gives -1 and becomes 23.
		/// </summary>
		private void DailyHUpDown1_ValueChanged(object sender, System.EventArgs e)
		{
			if (DailyHUpDown1.Value == 24)
			{
				DailyHUpDown1.Value = 0;
			}

			if (DailyHUpDown1.Value == -1)
			{
				DailyHUpDown1.Value = 23;
			}

			DailyHtextBox.Text = DailyHUpDown1.Value.ToString("00");

		}

		private void DailyHUpDown2_ValueChanged(object sender, System.EventArgs e)
		{
			if (DailyHUpDown2.Value == 24)
			{
				DailyHUpDown2.Value = 0;
			}

			if (DailyHUpDown2.Value == -1)
			{
				DailyHUpDown2.Value = 23;
			}

			// Keeps run 2 no earlier than run 1. When the hour is equal or lower, both hour and
			// minute are copied from run 1; for example, with run 1 at 10:15, setting run 2's hour
			// to 10 gives 10:15.
			if (DailyHUpDown2.Value <= DailyHUpDown1.Value)
			{
				DailyHUpDown2.Value = DailyHUpDown1.Value;
				DailyMUpDown2.Value = DailyMUpDown1.Value;
			}

			// With three runs, pushes run 3 up when run 2 overtakes it, raising its minute only if
			// it would fall below run 2's.
			if (TimesUpDown.Value == 3)
			{
				if (DailyHUpDown3.Value <= DailyHUpDown2.Value)
				{
					DailyHUpDown3.Value = DailyHUpDown2.Value;

					if (DailyMUpDown3.Value < DailyMUpDown2.Value)
					{
						DailyMUpDown3.Value = DailyMUpDown2.Value;
					}
				}
			}

			DailyHtextBox2.Text = DailyHUpDown2.Value.ToString("00");


		}

		private void DailyHUpDown3_ValueChanged(object sender, System.EventArgs e)
		{
			if (DailyHUpDown3.Value == 24)
			{
				DailyHUpDown3.Value = 0;
			}

			if (DailyHUpDown3.Value == -1)
			{
				DailyHUpDown3.Value = 23;
			}

			// Run 3 may share run 2's hour; only a strictly earlier hour is replaced by run 2's
			// full time.
			if (DailyHUpDown3.Value < DailyHUpDown2.Value)
			{
				DailyHUpDown3.Value = DailyHUpDown2.Value;
				DailyMUpDown3.Value = DailyMUpDown2.Value;
			}

			DailyHtextBox3.Text = DailyHUpDown3.Value.ToString("00");


		}

		/// <summary>
		/// Minutes wrap the same way within -1 to 60: up from 59 gives 0, and down from 0 gives 59.
		/// </summary>
		private void DailyMUpDown1_ValueChanged(object sender, System.EventArgs e)
		{
			if (DailyMUpDown1.Value == 60)
			{
				DailyMUpDown1.Value = 0;
			}

			if (DailyMUpDown1.Value == -1)
			{
				DailyMUpDown1.Value = 59;
			}

			DailyMtextBox.Text = DailyMUpDown1.Value.ToString("00");


		}

		private void DailyMUpDown2_ValueChanged(object sender, System.EventArgs e)
		{
			if (DailyMUpDown2.Value == 60)
			{
				DailyMUpDown2.Value = 0;
			}

			if (DailyMUpDown2.Value == -1)
			{
				DailyMUpDown2.Value = 59;
			}

			// Within the same hour, run 2's minute cannot fall below run 1's; for example, 10:20
			// then 10:05 becomes 10:20.
			if ((DailyHUpDown2.Value == DailyHUpDown1.Value) && (DailyMUpDown2.Value < DailyMUpDown1.Value))
			{
				DailyMUpDown2.Value = DailyMUpDown1.Value;
			}

			DailyMtextBox2.Text = DailyMUpDown2.Value.ToString("00");


		}

		private void DailyMUpDown3_ValueChanged(object sender, System.EventArgs e)
		{
			if (DailyMUpDown3.Value == 60)
			{
				DailyMUpDown3.Value = 0;
			}

			if (DailyMUpDown3.Value == -1)
			{
				DailyMUpDown3.Value = 59;
			}

			// Same rule for run 3 against run 2.
			if ((DailyHUpDown3.Value == DailyHUpDown2.Value) && (DailyMUpDown3.Value < DailyMUpDown2.Value))
			{
				DailyMUpDown3.Value = DailyMUpDown2.Value;
			}

			DailyMtextBox3.Text = DailyMUpDown3.Value.ToString("00");

		}

		/// <summary>
		/// Interval hours wrap between 0 and 23 like the daily hours.
		/// </summary>
		private void TermUpDown1_ValueChanged(object sender, System.EventArgs e)
		{
			if (TermUpDown1.Value == 24)
			{
				TermUpDown1.Value = 0;
			}

			if (TermUpDown1.Value == -1)
			{
				TermUpDown1.Value = 23;
			}

			// An interval of 0 hours 0 minutes becomes 0 hours 1 minute, so the interval is never
			// zero.
			if ((TermUpDown1.Value == 0) && (TermUpDown2.Value == 0))
			{
				TermUpDown2.Value = 1;
			}
			TermtextBox1.Text = TermUpDown1.Value.ToString("00");


		}

		private void TermUpDown2_ValueChanged(object sender, System.EventArgs e)
		{
			if (TermUpDown2.Value == 60)
			{
				TermUpDown2.Value = 0;
			}

			if (TermUpDown2.Value == -1)
			{
				TermUpDown2.Value = 59;
			}

			// Wrapping minutes down from 0 with 0 hours would give 00:59, but wrapping up from 59
			// to 0 with 0 hours gives 00:00, which this raises to 00:01.
			if ((TermUpDown1.Value == 0) && (TermUpDown2.Value == 0))
			{
				TermUpDown2.Value = 1;
			}

			TermtextBox2.Text = TermUpDown2.Value.ToString("00");


		}

		/// <summary>
		/// The generation count can be edited only while the limit is on.
		/// </summary>
		private void Limitedradio_CheckedChanged(object sender, EventArgs e)
		{
			if (Limitedradio.Checked == true)
			{
				GenerationUpDown1.Enabled = true;
			}
			else
			{
				GenerationUpDown1.Enabled = false;
			}
		}








	}
}
