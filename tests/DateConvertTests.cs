/*
 * Checks Shamsi–Miladi conversion both ways, handling of a day past a month's end, how splitDate
 * reads input and rejects bad input, and the spellings the str2bool helpers accept.
 */
using System;
using Dalvovio.Convert;
using Xunit;

namespace BankingSystem.Tests
{
    public class DateConvertTests
    {
        [Fact]
        public void ConvertsBothWays()
        {
            // The same date pair used as an example in the command-line converter.
            Assert.Equal(new DateTime(2024, 3, 20), DateConvert.Shamsi2Miladi("1403/01/01"));
            Assert.Equal("1403/01/01", DateConvert.Miladi2Shamsi("2024-03-20"));
        }

        [Fact]
        public void ClampsDayToMonthEnd()
        {
            // 1402/12/30 gives the day before 1403/01/01, which is 2024-03-20, so day 30 falls
            // back to the month's last day.
            Assert.Equal(new DateTime(2024, 3, 19), DateConvert.Shamsi2Miladi("1402/12/30"));
        }

        [Fact]
        public void SplitDateReadsDayFirstAndRejectsBadInput()
        {
            // Dashed input is read day first, but the result is always year, month, day.
            Assert.Equal(new[] { 1402, 5, 9 }, DateConvert.splitDate("09-05-1402"));
            // Too few parts, month 13, month 0 and day 0 each give the fallback year 1970, month
            // 1, day 1.
            Assert.Equal(new[] { 1970, 1, 1 }, DateConvert.splitDate("1402/05"));
            Assert.Equal(new[] { 1970, 1, 1 }, DateConvert.splitDate("1402/13/01"));
            Assert.Equal(new[] { 1970, 1, 1 }, DateConvert.splitDate("1402/00/10"));
            Assert.Equal(new[] { 1970, 1, 1 }, DateConvert.splitDate("1402/05/00"));
        }

        [Fact]
        public void MonthZeroGivesTheBadInputDate()
        {
            // Month 0 is rejected, so the conversion uses the fallback date's parts, which equal
            // the literal 1970/1/1.
            Assert.Equal(DateConvert.Shamsi2Miladi("1970/1/1"), DateConvert.Shamsi2Miladi("1402/00/10"));
        }

        [Fact]
        public void Str2BoolReadsTheListedSpellings()
        {
            // The true spellings asserted here include "10" and "Yes"; null gives false rather
            // than an exception.
            Assert.True(str2bool.con2bool("10"));
            Assert.True(str2bool.con2bool("Yes"));
            Assert.False(str2bool.con2bool("0"));
            Assert.False(str2bool.con2bool(null));
            Assert.Equal("true", str2bool.con2str("True"));
            // con2str matches case exactly: "True" gives "true", but "TRUE" gives "false".
            Assert.Equal("false", str2bool.con2str("TRUE"));
            Assert.Equal(1, str2bool.con2int("true"));
            // con2int gives 1 for "true" but 0 for "yes", even though con2bool accepts "Yes".
            Assert.Equal(0, str2bool.con2int("yes"));
        }
    }
}
