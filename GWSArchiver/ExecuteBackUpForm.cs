/*
 * A window for one-off backups. When a Groove process is running, it fills a checkbox tree with
 * accounts and workspaces. The backup button archives each checked workspace into the chosen
 * folder with the entered password and appends one result line per workspace. Without activation,
 * clicking a checked node once more than three workspaces are selected unchecks that node again.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace GWSArchiver
{
	/// <summary>
	/// ExecuteBackUpForm 個別バックアップ実行
	/// </summary>
	public class ExecuteBackUpForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TreeView treeView1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox TB_ArchFilePath;
		private System.Windows.Forms.Button button_FolderSelect;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox TB_Password;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RichTextBox richTextBox1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;

		/// <summary>
		/// These values index into each per-workspace ArrayList from TreeViewInfo.getTreeViewInfo,
		/// so IdURL reads element 0 and SpName reads element 3. Reordering the members changes
		/// which element is read.
		/// </summary>
		private enum WorkspaceKey
		{
			IdURL,
			SpURI,
			IdName,
			SpName,
		}

		public ExecuteBackUpForm()
		{
			InitializeComponent();
			// If Groove is not running, the tree stays empty; the Shown handler then warns, and a
			// backup finds nothing to save.
			if (GrooveAPIs.IsGrooveRun())
			{
				new TreeViewInfo().SetTreeView(treeView1, GrooveAPIs.GrooveElements.getAccounts(), false);
				treeView1.ExpandAll();
			}
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExecuteBackUpForm));
			this.label3 = new System.Windows.Forms.Label();
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.label5 = new System.Windows.Forms.Label();
			this.TB_ArchFilePath = new System.Windows.Forms.TextBox();
			this.button_FolderSelect = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.TB_Password = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.SuspendLayout();
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.ForeColor = System.Drawing.Color.Navy;
			this.label3.Location = new System.Drawing.Point(12, 9);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(106, 12);
			this.label3.TabIndex = 0;
			this.label3.Text = "■ワークスペース選択";
			// 
			// treeView1
			// 
			this.treeView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.treeView1.CheckBoxes = true;
			this.treeView1.Location = new System.Drawing.Point(12, 27);
			this.treeView1.Name = "treeView1";
			this.treeView1.Size = new System.Drawing.Size(456, 250);
			this.treeView1.TabIndex = 1;
			this.treeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCheck);
			this.treeView1.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseClick);
			// 
			// label5
			// 
			this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label5.AutoSize = true;
			this.label5.ForeColor = System.Drawing.Color.Navy;
			this.label5.Location = new System.Drawing.Point(12, 292);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(96, 12);
			this.label5.TabIndex = 2;
			this.label5.Text = "■保存先フォルダ：";
			// 
			// TB_ArchFilePath
			// 
			this.TB_ArchFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.TB_ArchFilePath.Location = new System.Drawing.Point(120, 289);
			this.TB_ArchFilePath.Name = "TB_ArchFilePath";
			this.TB_ArchFilePath.Size = new System.Drawing.Size(305, 19);
			this.TB_ArchFilePath.TabIndex = 3;
			// 
			// button_FolderSelect
			// 
			this.button_FolderSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_FolderSelect.Location = new System.Drawing.Point(431, 287);
			this.button_FolderSelect.Name = "button_FolderSelect";
			this.button_FolderSelect.Size = new System.Drawing.Size(37, 23);
			this.button_FolderSelect.TabIndex = 4;
			this.button_FolderSelect.Text = "参照";
			this.button_FolderSelect.UseVisualStyleBackColor = true;
			this.button_FolderSelect.Click += new System.EventHandler(this.button_FolderSelect_Click);
			// 
			// label6
			// 
			this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label6.AutoSize = true;
			this.label6.ForeColor = System.Drawing.Color.Navy;
			this.label6.Location = new System.Drawing.Point(12, 320);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(78, 12);
			this.label6.TabIndex = 5;
			this.label6.Text = "■パスワード：";
			// 
			// TB_Password
			// 
			this.TB_Password.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.TB_Password.Location = new System.Drawing.Point(120, 317);
			this.TB_Password.Name = "TB_Password";
			this.TB_Password.Size = new System.Drawing.Size(180, 19);
			this.TB_Password.TabIndex = 6;
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label1.AutoSize = true;
			this.label1.ForeColor = System.Drawing.Color.Navy;
			this.label1.Location = new System.Drawing.Point(12, 348);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(66, 12);
			this.label1.TabIndex = 7;
			this.label1.Text = "■実行結果";
			// 
			// richTextBox1
			// 
			this.richTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.richTextBox1.BackColor = System.Drawing.Color.White;
			this.richTextBox1.Location = new System.Drawing.Point(12, 366);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.ReadOnly = true;
			this.richTextBox1.Size = new System.Drawing.Size(456, 80);
			this.richTextBox1.TabIndex = 8;
			this.richTextBox1.Text = "";
			// 
			// button1
			// 
			this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button1.Location = new System.Drawing.Point(312, 456);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(72, 23);
			this.button1.TabIndex = 9;
			this.button1.Text = "バックアップ";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button2.Location = new System.Drawing.Point(396, 456);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(72, 23);
			this.button2.TabIndex = 10;
			this.button2.Text = "閉じる";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// ExecuteBackUpForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(480, 491);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.richTextBox1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.TB_Password);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.button_FolderSelect);
			this.Controls.Add(this.TB_ArchFilePath);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.treeView1);
			this.Controls.Add(this.label3);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(488, 525);
			this.Name = "ExecuteBackUpForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "個別バックアップ実行 - Groove Workspace Backup Ver2.1";
			this.Shown += new System.EventHandler(this.ExecuteBackUpForm_Shown);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void ExecuteBackUpForm_Shown(object sender, System.EventArgs e)
		{
			if (!GrooveAPIs.IsGrooveRun())
			{
				MessageBox.Show("Grooveが起動されていないためワークスペースを表示できません。", "Groove Workspace Backup");
			}
		}

		private void treeView1_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			SettingsForm.SetCheck(e.Node, e.Node.Checked);
			if (e.Node.Checked == true)
			{
				e.Node.ExpandAll();
			}
		}

		private void treeView1_NodeMouseClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
		{
			UserKey key = new UserKey();
			if (key.CheckActivation() == false)
			{
				if (e.Node.Checked)
				{
					// A count above 3 rejects the click, so with three workspaces already checked
					// a fourth is unchecked and the method returns.
					int count = new TreeViewInfo().getTreeViewInfo(treeView1).Count;
					if (count > 3)
					{
						MessageBox.Show("評価版ではワークスペース3つまでがバックアップ対象です。\n制限なくバックアップするには製品版をご購入ください。", "Groove Workspace Backup");
						e.Node.Checked = false;
						return;
					}
				}
			}
		}

		private void button_FolderSelect_Click(object sender, System.EventArgs e)
		{
			if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
			{
				TB_ArchFilePath.Text = folderBrowserDialog1.SelectedPath;
			}
		}

		//バックアップ実行
		private void button1_Click(object sender, System.EventArgs e)
		{
			if (TB_ArchFilePath.Text == "")
			{
				MessageBox.Show("保存先が設定されていないためバックアップは実行できません。", "Groove Workspace Backup");
				return;
			}

			ArrayList worklist = new ArrayList();
			// With an empty tree the list stays empty, and the run ends with the zero-workspaces
			// message.
			if (treeView1.Nodes.Count != 0)
			{
				worklist = new TreeViewInfo().getTreeViewInfo(treeView1);
			}
			if (worklist.Count == 0)
			{
				richTextBox1.AppendText(" 保存対象のワークスペースは未登録(0)でした。\n");
				return;
			}

			GrooveAPIs lib = new GrooveAPIs();
			foreach (ArrayList ws in worklist)
			{
				string wsname = ws[(int)WorkspaceKey.SpName].ToString();
				// The path is the folder, a backslash, a 12-digit timestamp from year to second,
				// an underscore, and the workspace name passed through LogForm.ValidFileName.
				// ArchiveSpaces then appends the .gsa extension.
				string createdfilepath = TB_ArchFilePath.Text + "\\" + DateTime.Now.ToString("yyMMddHHmmss") + "_" + LogForm.ValidFileName(wsname);
				// A failed archive only adds a line to the log, and the loop goes on with the next
				// workspace.
				if (lib.ArchiveSpaces(ws[(int)WorkspaceKey.IdURL].ToString(), ws[(int)WorkspaceKey.SpURI].ToString(), createdfilepath, TB_Password.Text))
				{
					richTextBox1.AppendText(" [" + wsname + "] をバックアップしました。\n");
				}
				else
				{
					richTextBox1.AppendText(" [" + wsname + "] はバックアップできませんでした。\n");
				}
			}
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
