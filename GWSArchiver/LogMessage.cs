/*
 * Builds the status lines shown at start-up, in a Japanese set and an English set: a start notice,
 * a check on the workspace list file and a check on the schedule settings file, both kept in a
 * fixed subfolder of the user's local application data. Each check method rebuilds the folder and
 * file path into shared fields and overwrites the message field it returns, so the calls can run
 * in any order. The Japanese checks also treat an existing but empty file as unset, while the
 * English checks look only at whether the file exists.
 */
using System;
using System.Windows.Forms;
using System.IO;
using GrooveAccounts=GWSArchiver.GrooveAccounts;
using GrooveSpaces=GWSArchiver.GrooveSpaces;

namespace GWSArchiver
{
    class LogMessage
    {
        /// <summary>
        /// Each message field holds the last value returned by its method and is overwritten on
        /// every call, so callers should use the return value rather than rely on the field.
        /// </summary>
        string startmsg;
        string wsmsg;
        string othersmsg;
        /// <summary>
        /// Both path fields are reassigned at the start of every check method, so their empty
        /// initial values are never read.
        /// </summary>
        string infPath = "";
        string infdir = "";

        /// <summary>
        /// Starting
        /// </summary>
        /// <returns>message</returns>
		public String Starting()
        {
            startmsg = " Workspace Backup を開始しました。";
            return startmsg;
        }

        /// <summary>
        /// CheckingWorkspaceFile
        /// </summary>
        /// <returns>message</returns>
        public String CheckingWorkspaceFile()
        {
            // The path is recomputed on every call; the subfolder is appended with a literal
            // backslash, so it follows Windows path rules.
            this.infdir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
            this.infdir += "\\LorreLix";
            this.infPath = System.IO.Path.Combine(this.infdir, "Workspace.inf");
            if (System.IO.File.Exists(this.infPath))
            {
                // The whole file is read only to count its lines: a zero-byte file gives Length 0,
                // while a file holding just one line break gives one empty line and counts as set.
                String[] wsdata = System.IO.File.ReadAllLines(this.infPath);
                //infファイルにデータが存在するかチェック
                if (wsdata.Length != 0)
                {
                    wsmsg = " 保存するワークスペースの情報が設定済みであることを確認しました。.....";
                }
                else
                {
                    // A missing file and an empty file produce the same text, so the caller cannot
                    // tell the two apart.
                    wsmsg = " 保存するワークスペースの情報が設定されていません。.....";
                }
            }
            else
            {
                wsmsg = " 保存するワークスペースの情報が設定されていません。.....";
            }
            
            return wsmsg;
        }

        /// <summary>
        /// CheckingOtersFile
        /// </summary>
        /// <returns>message</returns>
        public String CheckingOtersFile()
        {
            this.infdir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
            this.infdir += "\\LorreLix";
            // Same flow as the workspace check, but applied to the schedule settings file.
            this.infPath = System.IO.Path.Combine(this.infdir, "Setting.inf");
            if (System.IO.File.Exists(this.infPath))
            {
                String[] data = System.IO.File.ReadAllLines(this.infPath);
                //infファイルにデータが存在するかチェック
                if (data.Length != 0)
                {
                    othersmsg = " バックアップスケジュールが作成済みであることを確認しました。.....";
                }
                else
                {
                    // Unlike the workspace check, an empty file and a missing file get different
                    // texts here.
                    othersmsg = " バックアップスケジュール確認。設定情報がありませんでした。.....";
                }
            }
            else
            {
                othersmsg = " バックアップスケジュールが設定されていません。.....";
                // The embedded newline makes this a two-line message: the second line points the
                // user to the bulk backup setting in the Tools menu.
                othersmsg += "\n 定期的にワークスペースをバックアップしたい場合は、ツールメニューの「一括バックアップ設定」を行ってください。 ";
            }

            return othersmsg;
        }
        #region ENGLISH
        /// <summary>
        /// EStarting
        /// </summary>
        /// <returns>message</returns>
        public String EStarting()
        {
            startmsg = " Workspace Archiver now starting.....";
            return startmsg;
        }

        /// <summary>
        /// ECheckingWorkspaceFile
        /// </summary>
        /// <returns>message</returns>
        public String ECheckingWorkspaceFile()
        {
            this.infdir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
            this.infdir += "\\LorreLix";
            this.infPath = System.IO.Path.Combine(this.infdir, "Workspace.inf");
            if (System.IO.File.Exists(this.infPath))
            {
                // Only existence is checked here, so an empty file reports as existing in English
                // but as unset in the Japanese variant.
                wsmsg = " Information File Of Archiving Workspaces is existing.....";
            }
            else
            {
                wsmsg = " Information File Of Archiving Workspaces is NOT existing.....";
            }

            return wsmsg;
        }

        /// <summary>
        /// ECheckingOtersFile
        /// </summary>
        /// <returns>message</returns>
        public String ECheckingOtersFile()
        {
            this.infdir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
            this.infdir += "\\LorreLix";
            this.infPath = System.IO.Path.Combine(this.infdir, "Setting.inf");
            if (System.IO.File.Exists(this.infPath))
            {
                othersmsg = " Information File Of Archiving Enviroment is existing.....";
            }
            else
            {
                // The order is the reverse of the Japanese text: the hint comes first and the
                // not-existing line second, and each ends in a newline.
                othersmsg = " If you want to archive your spaces periodcaly,You need to input the Archiving Enviroment at Tool Menu of 'Settings' \n";
                othersmsg += " Information File Of Archiving Enviroment is NOT existing.....\n";
            }

            return othersmsg;
        }
        #endregion
    }
}
