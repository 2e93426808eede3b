/*
 * Lets the user choose whether the program starts with Windows, using the GWSArchiver value under
 * the current user's Run key. The constructor preselects a radio button by whether that value
 * exists. OK adds or deletes the value, then passes the chosen mode's label to the log form.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace GWSArchiver
{
	/// <summary>
	/// StartUpForm 起動設定
	/// </summary>
	public class StartUpForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton RB_OSStart;
		private System.Windows.Forms.RadioButton RB_MenuStart;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;

		//スタートアップのレジストリキー
		private const string RUN_REGISTRY_KEY_PATH = "Software\\Microsoft\\Windows\\CurrentVersion\\Run";

		LogForm LogFrm;

		public StartUpForm(LogForm Frm1)
		{
			LogFrm = Frm1;

			InitializeComponent();

			//スタートレジストリあるかないか。
			RegistryKey sKey = Registry.CurrentUser.OpenSubKey(RUN_REGISTRY_KEY_PATH, false);
			// Presence alone decides; the stored path is never compared with the running
			// executable.
			if (sKey != null && sKey.GetValue("GWSArchiver") != null)
			{
				RB_OSStart.Checked = true;
			}
			else
			{
				RB_MenuStart.Checked = true;
			}
			// OpenSubKey returns null when the Run key is absent, so the key is closed only when
			// it was opened.
			if (sKey != null)
			{
				sKey.Close();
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
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.RB_OSStart = new System.Windows.Forms.RadioButton();
			this.RB_MenuStart = new System.Windows.Forms.RadioButton();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.RB_OSStart);
			this.groupBox1.Controls.Add(this.RB_MenuStart);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(240, 72);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "起動方法";
			// 
			// RB_OSStart
			// 
			this.RB_OSStart.AutoSize = true;
			this.RB_OSStart.Location = new System.Drawing.Point(16, 20);
			this.RB_OSStart.Name = "RB_OSStart";
			this.RB_OSStart.Size = new System.Drawing.Size(101, 16);
			this.RB_OSStart.TabIndex = 0;
			this.RB_OSStart.Text = "OSと同時起動";
			this.RB_OSStart.UseVisualStyleBackColor = true;
			// 
			// RB_MenuStart
			// 
			this.RB_MenuStart.AutoSize = true;
			this.RB_MenuStart.Location = new System.Drawing.Point(16, 44);
			this.RB_MenuStart.Name = "RB_MenuStart";
			this.RB_MenuStart.Size = new System.Drawing.Size(109, 16);
			this.RB_MenuStart.TabIndex = 1;
			this.RB_MenuStart.Text = "メニューから起動";
			this.RB_MenuStart.UseVisualStyleBackColor = true;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(96, 96);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(72, 23);
			this.button1.TabIndex = 1;
			this.button1.Text = "OK";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.Location = new System.Drawing.Point(180, 96);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(72, 23);
			this.button2.TabIndex = 2;
			this.button2.Text = "キャンセル";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// StartUpForm
			// 
			this.AcceptButton = this.button1;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.button2;
			this.ClientSize = new System.Drawing.Size(264, 131);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "StartUpForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "起動設定 - Groove Workspace Backup Ver2.1";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		//OK：選んだ起動方法をレジストリに保存する
		private void button1_Click(object sender, System.EventArgs e)
		{
			RegistryKey sKey = Registry.CurrentUser.CreateSubKey(RUN_REGISTRY_KEY_PATH);
			if (RB_OSStart.Checked == true)
			{
				// The quotes keep a path that contains spaces together as one command.
				sKey.SetValue("GWSArchiver", "\"" + Application.ExecutablePath + "\"");
				LogFrm.changeExText("(OSと同時起動）");
			}
			else
			{
				// Passing false makes deleting an absent value do nothing instead of throwing.
				sKey.DeleteValue("GWSArchiver", false);
				LogFrm.changeExText("(メニューから起動）");
			}
			sKey.Close();
			Close();
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
