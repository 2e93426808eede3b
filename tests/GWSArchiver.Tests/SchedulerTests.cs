/*
 * Checks Scheduler's next-run calculation against a fixed clock for both schedule kinds: fixed
 * times of day, and a repeating interval from a first time. The overload taking form numbers also
 * stores its result in Nextrun, and the overload taking setting-file strings must agree with it
 * for the same values.
 */
using System;
using Xunit;

namespace GWSArchiver.Tests
{
    public class SchedulerTests
    {
        /// <summary>
        /// A fixed now keeps every expected time independent of the machine clock; the 45 seconds
        /// put it just after 10:30, which the interval test relies on.
        /// </summary>
        private static readonly DateTime Now = new DateTime(2026, 12, 18, 10, 30, 45);

        [Fact]
        public void ByTimesGivesTheNextOfTodaysTimesOrTheFirstTimeIntervalDaysLater()
        {
            // Arguments in order: now, day interval, first hour and minute, schedule kind (1
            // times, 2 interval), times per day, second and third hour and minute, interval hour
            // and minute.
            Scheduler scheduler = new Scheduler();
            // 初回 09:00、2回目 12:00、3回目 18:00 のうち今より後の最初
            Assert.Equal(new DateTime(2026, 12, 18, 12, 0, 0), scheduler.getNextActivationTimefromForm(Now, 3, 9, 0, 1, 3, 12, 0, 18, 0, 0, 0));
            // The call leaves its result in Nextrun as well.
            Assert.Equal(new DateTime(2026, 12, 18, 12, 0, 0), scheduler.Nextrun);
            // 1日1回なら 2回目・3回目は使わず、3日後の初回
            Assert.Equal(new DateTime(2026, 12, 21, 9, 0, 0), scheduler.getNextActivationTimefromForm(Now, 3, 9, 0, 1, 1, 12, 0, 18, 0, 0, 0));
            // その日の時刻が残っていなければ 3日後の初回
            Assert.Equal(new DateTime(2026, 12, 21, 9, 0, 0), scheduler.getNextActivationTimefromForm(Now.AddHours(9), 3, 9, 0, 1, 3, 12, 0, 18, 0, 0, 0));
        }

        [Fact]
        public void ByTermStepsFromTheFirstTimeWithinTheDay()
        {
            // At 23:10 the day is spent: 08:00 plus six steps of 2:30 reaches 23:00, and a seventh
            // step would pass midnight.
            Scheduler scheduler = new Scheduler();
            // 08:00 から 2時間30分毎: 08:00, 10:30, 13:00 ...（10:30:45 は 10:30 を過ぎている）
            Assert.Equal(new DateTime(2026, 12, 18, 13, 0, 0), scheduler.getNextActivationTimefromForm(Now, 2, 8, 0, 2, 1, 0, 0, 0, 0, 2, 30));
            // 最後の 23:00 を過ぎたら 2日後の 08:00
            Assert.Equal(new DateTime(2026, 12, 20, 8, 0, 0), scheduler.getNextActivationTimefromForm(new DateTime(2026, 12, 18, 23, 10, 0), 2, 8, 0, 2, 1, 0, 0, 0, 0, 2, 30));
            // 間隔 00:00 は次回なし
            Assert.Equal(DateTime.MinValue, scheduler.getNextActivationTimefromForm(Now, 1, 8, 0, 2, 1, 0, 0, 0, 0, 0, 0));
            // An empty interval yields MinValue and leaves that same value in Nextrun.
            Assert.Equal(DateTime.MinValue, scheduler.Nextrun);
        }

        [Fact]
        public void TheSettingInfValuesGiveTheSameTimeAsTheForm()
        {
            // The file overload takes day count, archive type, schedule kind, times per day, the
            // three times and the interval as text; ByTimes matches form kind 1 and ByTerm kind 2.
            Scheduler scheduler = new Scheduler();
            Assert.Equal(scheduler.getNextActivationTimefromForm(Now, 2, 9, 5, 1, 2, 11, 15, 0, 0, 1, 0),
                scheduler.getNextActivationTimefromFile(Now, "2", "OverWrite", "ByTimes", "2", "09:05", "11:15", "00:00", "01:00"));
            // The archive type differs between the two cases but has no counterpart among the form
            // arguments, so equality shows it does not change the time for these inputs.
            Assert.Equal(scheduler.getNextActivationTimefromForm(Now, 2, 9, 5, 2, 2, 11, 15, 0, 0, 1, 20),
                scheduler.getNextActivationTimefromFile(Now, "2", "Indivisual", "ByTerm", "2", "09:05", "11:15", "00:00", "01:20"));
        }
    }
}
