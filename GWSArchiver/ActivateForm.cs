/*
 * A small dialog for registering the product key. It shows the user ID from UserKey, writes the
 * entered key to the current user's registry, and then asks UserKey.CheckActivation whether the
 * key is accepted. If the check fails or throws, the key is removed again, so the value remains
 * only after a successful check.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace GWSArchiver
{
	/// <summary>
	/// ActivateForm 製品版登録
	/// </summary>
	public class ActivateForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox TB_UserID;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox TB_ProductKey;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;

		//UserKeyが使用するレジストリキー
		private const string GWS_REGISTRY_KEY_PATH = "Software\\LorreLix\\Groove Workspace Backup";

		public ActivateForm()
		{
			InitializeComponent();

			UserKey userKey = new UserKey();
			// The ID box is read-only, so the user only sees the value that UserKey returns.
			TB_UserID.Text = userKey.getUserID();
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
			this.label1 = new System.Windows.Forms.Label();
			this.TB_UserID = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.TB_ProductKey = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.ForeColor = System.Drawing.Color.Navy;
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(66, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "■ユーザーID：";
			// 
			// TB_UserID
			// 
			this.TB_UserID.Location = new System.Drawing.Point(110, 12);
			this.TB_UserID.Name = "TB_UserID";
			this.TB_UserID.ReadOnly = true;
			this.TB_UserID.Size = new System.Drawing.Size(222, 19);
			this.TB_UserID.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.ForeColor = System.Drawing.Color.Navy;
			this.label2.Location = new System.Drawing.Point(12, 43);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(90, 12);
			this.label2.TabIndex = 2;
			this.label2.Text = "■プロダクトキー：";
			// 
			// TB_ProductKey
			// 
			this.TB_ProductKey.Location = new System.Drawing.Point(110, 40);
			this.TB_ProductKey.Name = "TB_ProductKey";
			this.TB_ProductKey.Size = new System.Drawing.Size(222, 19);
			this.TB_ProductKey.TabIndex = 3;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(176, 72);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(72, 23);
			this.button1.TabIndex = 4;
			this.button1.Text = "登録";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.Location = new System.Drawing.Point(260, 72);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(72, 23);
			this.button2.TabIndex = 5;
			this.button2.Text = "キャンセル";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// ActivateForm
			// 
			this.AcceptButton = this.button1;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.button2;
			this.ClientSize = new System.Drawing.Size(344, 107);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.TB_ProductKey);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.TB_UserID);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ActivateForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "製品版登録 - Groove Workspace Backup Ver2.1";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		//登録：プロダクトキーを書き込み、UserKey.CheckActivationで確認する
		private void button1_Click(object sender, System.EventArgs e)
		{
			// CreateSubKey opens the key or creates it if it is missing, so the first registration
			// also works.
			RegistryKey retkey = Registry.CurrentUser.CreateSubKey(GWS_REGISTRY_KEY_PATH);
			retkey.SetValue("productkey", TB_ProductKey.Text);
			retkey.Close();

			bool activated = false;
			try
			{
				UserKey userKey = new UserKey();
				activated = userKey.CheckActivation();
			}
			catch (Exception)
			{
				// Any exception from the check counts as a failed activation and is not shown to
				// the user.
				activated = false;
			}

			if (activated)
			{
				MessageBox.Show("製品版として登録されました。", "Groove Workspace Backup");
				Close();
			}
			else
			{
				//正しくないキーは削除して評価版のままにする
				retkey = Registry.CurrentUser.CreateSubKey(GWS_REGISTRY_KEY_PATH);
				// Passing false means no exception is raised if the value is already gone.
				retkey.DeleteValue("productkey", false);
				retkey.Close();
				MessageBox.Show("プロダクトキーが正しくありません。", "Groove Workspace Backup");
			}
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
