/*
 * Works out the next backup time from schedule settings, given either as numbers from a form or as
 * strings from Setting.inf, and keeps the result in Nextrun.
 */
using System;

namespace GWSArchiver
{
    class Scheduler
    {
        private DateTime nextrun;               // 次回バックアップ予定

        public DateTime Nextrun
        {
            get { return nextrun; }
        }

        /*  画面の設定値から次回実行時刻を求める
         *  scheduleKind（1:回数指定 2:間隔指定）  **/
        public DateTime getNextActivationTimefromForm(DateTime now, int intervalDays, int hour1, int min1, int scheduleKind, int timesPerDay,
            int hour2, int min2, int hour3, int min3, int termHour, int termMin)
        {
            // Count mode example: now 10:30, times 09:00, 12:00 and 18:00, timesPerDay 2; 09:00 is
            // past, so 12:00 is returned, and at 13:00 neither of the first two is later, so the
            // result is 09:00 plus intervalDays days.
            DateTime today = now.Date;
            DateTime first = today.AddHours(hour1).AddMinutes(min1);
            nextrun = DateTime.MinValue;

            if (scheduleKind == 1)
            {
                //初回、2回目、3回目のうち今より後の最初の時刻
                DateTime[] times = { first, today.AddHours(hour2).AddMinutes(min2), today.AddHours(hour3).AddMinutes(min3) };
                // Only the first timesPerDay slots, at most three, are tried; zero or less tries
                // none.
                for (int i = 0; i < timesPerDay && i < times.Length; i++)
                {
                    if (times[i] > now)
                    {
                        nextrun = times[i];
                        return nextrun;
                    }
                }
            }
            else
            {
                //初回から等間隔で、その日のうちの今より後の最初の時刻
                TimeSpan term = new TimeSpan(termHour, termMin, 0);
                // A zero or negative interval would never advance the loop below, so
                // DateTime.MinValue is returned instead.
                if (term <= TimeSpan.Zero)
                {
                    return nextrun;
                }
                // Interval mode: a first time of 09:00 with a term of 3:00 gives 09:00, 12:00,
                // 15:00, 18:00 and 21:00; the step to midnight changes the date and ends the loop.
                for (DateTime time = first; time.Date == today; time += term)
                {
                    if (time > now)
                    {
                        nextrun = time;
                        return nextrun;
                    }
                }
            }

            //その日の時刻が残っていなければ、実行頻度の日数後の初回
            nextrun = first.AddDays(intervalDays);
            return nextrun;
        }

        /*  Setting.infの設定値から次回実行時刻を求める  **/
        public DateTime getNextActivationTimefromFile(DateTime now, string DayCount, string ArchiveType, string ScheduleType, string SaveTimes,
            string FirstTime, string SecondTime, string ThirdTime, string TermTime)
        {
            // Any ScheduleType other than "ByTerm" is treated as count mode.
            int scheduleKind = (ScheduleType == "ByTerm") ? 2 : 1;
            return getNextActivationTimefromForm(now, Convert.ToInt32(DayCount), Hour(FirstTime), Minute(FirstTime), scheduleKind,
                Convert.ToInt32(SaveTimes), Hour(SecondTime), Minute(SecondTime), Hour(ThirdTime), Minute(ThirdTime), Hour(TermTime), Minute(TermTime));
        }

        // "HH:mm"の時・分
        private static int Hour(string time)
        {
            // Fixed positions of "HH:mm": "09:30" gives 9 and 30; a null or shorter string throws.
            return Convert.ToInt32(time.Substring(0, 2));
        }

        private static int Minute(string time)
        {
            return Convert.ToInt32(time.Substring(3, 2));
        }
    }
}
