/*
 * Updates one entry of Setting.inf by reading all current values through SettingsReader, replacing
 * the value whose header equals FieldName, and rewriting the whole file in a fixed header order.
 * FieldName must include the brackets, for example "[DayCount]"; a name that matches no branch
 * rewrites the file with its current values.
 */
using System;
using System.Text;
using System.IO;

namespace GWSArchiver
{
    class SettingsWriter
    {
        // スケジュールの設定書き込みメソッド
        public void PutScheduleSetting(string FieldName,string FieldValue)
        {
            string archivetype;             // アーカイブ形式
            string keeplimit;
            string generationcount;
            string password;                // Zip暗号化時のパスワード
            string daycount;

            string scheduletype;            // スケジュールタイプ
            string savetimes;               // 保存時点数
            string firsttime;               // 保存時刻1つ目
            string secondtime;              // 保存時刻2つめ
            string thirdtime;               // 保存時刻3つ目
            string termtime;                // 間隔時間

            string nextrun;                 // 次回バックアップ予定

            string dir = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            dir += "\\LorreLix";
            string content = "";

            // Reading first is what preserves the other fields; any field the file lacks comes
            // back null and is written as an empty value line.
            SettingsReader reader = new SettingsReader();
            reader.ReadOthersInfo();

            // Example: PutScheduleSetting("[DayCount]", "3") takes the reader's value for every
            // field except DayCount and writes "[DayCount]" followed by "3".
            if (FieldName == "[Password]")
            {
                password = FieldValue;
            }
            else
            {
                password = reader.Password;
            }

            if (FieldName == "[ArchiveType]")
            {
                archivetype = FieldValue;
            }
            else
            {
                archivetype = reader.ArchiveType;
            }

            if (FieldName == "[KeepLimit]")
            {
                keeplimit = FieldValue;
            }
            else
            {
                keeplimit = reader.KeepLimit;
            }

            if (FieldName == "[GenerationCount]")
            {
                generationcount = FieldValue;
            }
            else
            {
                generationcount = reader.GenerationCount;
            }

            if (FieldName == "[DayCount]")
            {
                daycount = FieldValue;
            }
            else
            {
                daycount = reader.DayCount;
            }

            if (FieldName == "[ScheduleType]")
            {
                scheduletype = FieldValue;
            }
            else
            {
                scheduletype = reader.ScheduleType;
            }

            if (FieldName == "[SaveTimes]")
            {
                savetimes = FieldValue;
            }
            else
            {
                savetimes = reader.SaveTimes;
            }

            if (FieldName == "[FirstTime]")
            {
                firsttime = FieldValue;
            }
            else
            {
                firsttime = reader.FirstTime;
            }

            if (FieldName == "[SecondTime]")
            {
                secondtime = FieldValue;
            }
            else
            {
                secondtime = reader.SecondTime;
            }

            if (FieldName == "[ThirdTime]")
            {
                thirdtime = FieldValue;
            }
            else
            {
                thirdtime = reader.ThirdTime;
            }

            if (FieldName == "[TermTime]")
            {
                termtime = FieldValue;
            }
            else
            {
                termtime = reader.TermTime;
            }

            if (FieldName == "[NextRunTime]")
            {
                nextrun = FieldValue;
            }
            else
            {
                nextrun = reader.NextRunTime;
            }

            // SaveDir has no branch above, so it is always copied from the reader and cannot be
            // set through this method; lines are joined with "\n", which StreamReader.ReadLine
            // splits on just as it does "\r\n".
            content = "[SaveDir]\n" + reader.SaveDir +
                "\n[Password]\n" + password +
                "\n[ArchiveType]\n" + archivetype + "\n[KeepLimit]\n" + keeplimit +
                "\n[GenerationCount]\n" + generationcount + "\n[DayCount]\n" + daycount +
                "\n[ScheduleType]\n" + scheduletype + "\n[SaveTimes]\n" + savetimes +
                "\n[FirstTime]\n" + firsttime + "\n[SecondTime]\n" + secondtime + "\n[ThirdTime]\n" + thirdtime +
                "\n[TermTime]\n" + termtime + "\n[NextRunTime]\n" + nextrun + "\n";


            // 設定ファイルの生成
            string setPath = Path.Combine(dir, "Setting.inf");
            // Passing false overwrites rather than appends; the LorreLix folder must already exist
            // or the constructor throws, and nothing here catches that, so write errors reach the
            // caller.
            using (StreamWriter sw = new StreamWriter(setPath, false, System.Text.Encoding.GetEncoding("Shift_JIS")))
            {
                // content already ends with "\n" and WriteLine adds a line break, so the file ends
                // with an empty line, which the reader's switch skips.
                sw.WriteLine(content);
                sw.Close();
            }
        }
    }

}
