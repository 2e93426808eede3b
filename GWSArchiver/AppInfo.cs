/*
 * Holds the archiver's settings as a bag of string properties, each one a plain pass-through to
 * its own private field, with no validation, conversion or defaults beyond null.
 */
namespace GWSArchiver
{
    /// <summary>
    /// Every setting, including the counts and times, is kept as text and starts out null, so code
    /// that reads these values must handle null itself and parse the numbers or times; a malformed
    /// value is accepted here without error.
    /// </summary>
    class AppInfo
    {
        private string savedir;
        private string archivetype;             // アーカイブ形式
        /// <summary>
        /// Held as text like the other counts; nothing here checks that it is numeric or positive.
        /// </summary>
        private string generationcount;
        private string password;                // Zip暗号化時のパスワード
        /// <summary>
        /// Also plain text; an empty or non-numeric value passes through unchanged.
        /// </summary>
        private string daycount;

        private string scheduletype;            // スケジュールタイプ
        private string savetimes;               // 保存時点数
        private string firsttime;               // 保存時刻1つ目
        private string secondtime;              // 保存時刻2つめ
        private string thirdtime;               // 保存時刻3つ目
        /// <summary>
        /// Whether this is read or ignored depends on code outside this class, since nothing here
        /// links it to ScheduleType.
        /// </summary>
        private string termtime;                // 間隔時間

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
        public string GenerationCount
        {
            get { return generationcount; }
            set { generationcount = value; }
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


    }
}
