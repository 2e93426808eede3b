/*
 * Loads two text files, read as Shift-JIS, from the LorreLix folder under the local application
 * data directory. ReadWorkspaceInfo turns each line of Workspace.inf into a four-field list.
 * ReadOthersInfo fills the string properties from the header and value line pairs of Setting.inf.
 * The properties hold values exactly as read, with no parsing, and keep their earlier contents for
 * any header the file lacks. Read errors appear in a message box and are not thrown, so a caller
 * gets null or unchanged properties instead of an exception.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace GWSArchiver
{
    class SettingsReader
    {
        #region
        /// <summary>
        /// dir, infPath and line are reused by both read methods and overwritten on every call.
        /// </summary>
        private string dir = "";                // [Userfiles]のパス
        private string infPath = "";            // 設定ファイルのパス
        private string line = "";               // アーカイブプロパティの各設定行
        #endregion
        private string savedir;
        private string archivetype;             // アーカイブ形式
        private string keeplimit;
        private string generationcount;
        private string password;                // Zip暗号化時のパスワード
        private string daycount;

        private string scheduletype;            // スケジュールタイプ
        private string savetimes;               // 保存時点数
        private string firsttime;               // 保存時刻1つ目
        private string secondtime;              // 保存時刻2つめ
        private string thirdtime;               // 保存時刻3つ目
        private string termtime;                // 間隔時間

        private string nextrun;                 // 次回バックアップ予定

        private string content;
        /// <summary>
        /// Split result of the current Workspace.inf line, overwritten for each line.
        /// </summary>
        private string[] param;
        #region getter setter
        /// <summary>
        /// Null until a read sets them; SettingsWriter copies them back unchanged for every field
        /// it is not writing.
        /// </summary>
        public string SaveDir
        {
            get { return savedir; }
            set { savedir = value; }
        }
        public string ArchiveType
        {
            get { return archivetype; }
            set { archivetype = value; }
        }
        public string Password
        {
            get { return password; }
            set { password = value; }
        }
        public string KeepLimit
        {
            get { return keeplimit; }
            set { keeplimit = value; }
        }
        public string GenerationCount
        {
            get { return generationcount; }
            set {generationcount = value;}
        }
        public string DayCount
        {
            get { return daycount; }
            set { daycount = value; }
        }
        public string ScheduleType
        {
            get { return scheduletype; }
            set { scheduletype = value; }
        }
        public string SaveTimes
        {
            get { return savetimes; }
            set { savetimes = value; }
        }
        public string FirstTime
        {
            get { return firsttime; }
            set { firsttime = value; }
        }
        public string SecondTime
        {
            get { return secondtime; }
            set { secondtime = value; }
        }
        public string ThirdTime
        {
            get { return thirdtime; }
            set { thirdtime = value; }
        }
        public string TermTime
        {
            get { return termtime; }
            set { termtime = value; }
        }
        public string NextRunTime
        {
            get { return nextrun; }
            set { nextrun = value; }
        }

        /// <summary>
        /// Set to an empty string at the start of ReadOthersInfo and not filled by either read
        /// method.
        /// </summary>
        public string Content
        {
            get { return content; }
            set { content = value; }
        }
        #endregion

        //アーカイブのプロパティの読み込み
        public System.Collections.ArrayList ReadWorkspaceInfo()
        {
            dir = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            dir += "\\LorreLix";
            infPath = System.IO.Path.Combine(dir, "Workspace.inf");

            try
            {
                System.Collections.ArrayList work = new System.Collections.ArrayList();
                // A missing file gives null, while an existing but empty file gives an empty list.
                if (System.IO.File.Exists(infPath))
                {
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(infPath, System.Text.Encoding.GetEncoding("Shift-JIS")))
                    {
                        //文字コードを指定して StreamReaderを作成
                        while ((line = sr.ReadLine()) != null)
                        {
                            //ファイルを 行単位で 読み込む
                            if (line != "")
                            {
                                // Splitting into at most four parts keeps any further commas
                                // inside the last field, so "a,b,c,d,e" gives a fourth field of
                                // "d,e".
                                param = line.Split(new char[] { ',' }, 4);
                                System.Collections.ArrayList workspace = new System.Collections.ArrayList();

                                // A non-empty line with fewer than four fields makes these indexes
                                // throw; the catch then shows the message and returns null,
                                // discarding every line already read.
                                workspace.Add(param[0]);     //アイデンティティのURL
                                workspace.Add(param[1]);     //ワークスペースのURI
                                workspace.Add(param[2]);     //アイデンティティ名
                                workspace.Add(param[3]);     //ワークスペース名

                                // Each entry is its own ArrayList, so callers read the fields by
                                // index 0 to 3 in the order added above.
                                work.Add(workspace);
                            }
                        }
                        sr.Close();


                        return work;
                    }
                }
                return null;



            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }

        }


        //アーカイブの以外のプロパティの読み込み
        public void ReadOthersInfo()
        {
            dir = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            dir += "\\LorreLix";
            // Setting.inf is a sequence of header lines such as "[DayCount]", each followed by one
            // value line.
            infPath = System.IO.Path.Combine(dir, "Setting.inf");
            Content = "";

            try
            {
                if (System.IO.File.Exists(infPath))
                {
                    // This first read only checks that the file has at least one line before it is
                    // read again as Shift-JIS.
                    string[] str = System.IO.File.ReadAllLines(infPath);
                    if (str.Length != 0)  //ファイルが存在するがファイルが空でない
                    {
                        using (System.IO.StreamReader sr = new System.IO.StreamReader(infPath, System.Text.Encoding.GetEncoding("Shift-JIS")))
                        {
                            while ((line = sr.ReadLine()) != null)
                            {
                                // Headers must match exactly, with no surrounding spaces; each
                                // value line is consumed inside its case, so it is never itself
                                // tested as a header, and unknown lines are skipped.
                                switch (line)
                                {
                                    case "[SaveDir]":
                                        // If a header is the last line, ReadLine returns null and
                                        // the property becomes null.
                                        SaveDir = sr.ReadLine();
                                        break;
                                    case "[Password]":
                                        Password = sr.ReadLine();
                                        break;
                                    case "[ArchiveType]":
                                        ArchiveType = sr.ReadLine();
                                        break;
                                    case "[KeepLimit]":
                                        KeepLimit = sr.ReadLine();
                                        break;
                                    case "[GenerationCount]":
                                        GenerationCount = sr.ReadLine();
                                        break;
                                    case "[DayCount]":
                                        DayCount = sr.ReadLine();
                                        break;
                                    case "[ScheduleType]":
                                        ScheduleType = sr.ReadLine();
                                        break;
                                    case "[SaveTimes]":
                                        SaveTimes = sr.ReadLine();
                                        break;
                                    case "[FirstTime]":
                                        FirstTime = sr.ReadLine();
                                        break;
                                    case "[SecondTime]":
                                        SecondTime = sr.ReadLine();
                                        break;
                                    case "[ThirdTime]":
                                        ThirdTime = sr.ReadLine();
                                        break;
                                    case "[TermTime]":
                                        TermTime = sr.ReadLine();
                                        break;
                                    case "[NextRunTime]":
                                        NextRunTime = sr.ReadLine();
                                        break;
                                }
                            }
                            sr.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Properties set before the failure keep their new values, and the rest keep their
                // old ones.
                MessageBox.Show(ex.Message);
            }
        }
    }
}
