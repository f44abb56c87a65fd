/*
 * Checks OMSTimeStamp, which holds an int count of seconds after BASEDATE, and the types built on
 * it. The tests cover conversions, date and text formats, parsing, the two range checks, the
 * wrapper that shows a time or a date, and the update time that only moves forward. One test
 * changes the static OMSTimeStampWrapper.TimeFormat and restores it in a finally block, so the
 * other tests see the default.
 */
using System;
using DataTypes;
using Xunit;

namespace Tests
{
    public class TimeStampTests
    {
        [Fact]
        public void TimeStampCountsSecondsFromTheBaseDate()
        {
            Assert.Equal(new DateTime(1980, 1, 1), OMSTimeStamp.BASEDATE);
            // A DateTime with whole seconds converts in and back unchanged.
            OMSTimeStamp ts = new DateTime(2024, 3, 15, 10, 30, 5);
            Assert.Equal(new DateTime(2024, 3, 15, 10, 30, 5), (DateTime)ts);
            // GET_YYYYMMDD packs the date into an int: 2024-03-15 gives 20240315.
            Assert.Equal(20240315, ts.GET_YYYYMMDD);
            Assert.Equal("15Mar2024", ts.GET_DDMMMYYYY);
            // The display form is dd/MM/yyyy HH:mm:ss and the storage form is yyyy-MM-dd HH:mm:ss;
            // the named formats give only the date part.
            Assert.Equal("15/03/2024 10:30:05", ts.ToString());
            Assert.Equal("2024-03-15 10:30:05", ts.ToDBString());
            Assert.Equal("15/03/2024", ts.ToString("NormalDateFormat", null));
            Assert.Equal("20240315", ts.ToString("SpanDateFormat", null));
            // Parsing the seconds count as text gives back the same stamp.
            Assert.Equal(ts, OMSTimeStamp.Parse(((int)ts).ToString()));
            // BitConverter.GetBytes(60) makes four bytes, and the byte overload reads them at
            // offset 0 as the seconds count, so the result is 60.
            Assert.Equal(60, (int)OMSTimeStamp.Parse(BitConverter.GetBytes(60), 0));
        }

        [Fact]
        public void BetweenTakesSecondsAndDateBetweenWholeDays()
        {
            OMSTimeStamp start = new DateTime(2024, 3, 15, 9, 0, 0), end = new DateTime(2024, 3, 16, 9, 0, 0);
            OMSTimeStamp late = new DateTime(2024, 3, 16, 23, 59, 0);
            // Between compares full times, so 23:59 on the 16th is past the 09:00 end. DateBetween
            // compares dates only, so the same moment counts as inside.
            Assert.False(late.Between(start, end));
            Assert.True(late.DateBetween(start, end));
            // The start bound is inclusive, and bounds given in reverse order match nothing.
            Assert.True(start.Between(start, end));
            Assert.False(start.Between(end, start));
        }

        [Fact]
        public void SpanStringNeedsEightDigits()
        {
            // FromSpanString trims the spaces around the text and needs exactly eight digits; a
            // dashed date raises FormatException with the catalogue message.
            Assert.Equal(new DateTime(2024, 3, 15), (DateTime)OMSTimeStamp.FromSpanString(" 20240315 "));
            FormatException e = Assert.Throws<FormatException>(() => OMSTimeStamp.FromSpanString("2024-03-15"));
            Assert.Equal(DATATYPECONSTANTS.OMSTIMESTAMP_INVALID_FORMAT_FOR_TIMESPAN, e.Message);
            // The instance Parse returns BaseTimeStamp for text it cannot read instead of
            // throwing. With an empty format it reads the dd/MM/yyyy HH:mm:ss display form.
            Assert.Equal(OMSTimeStamp.BaseTimeStamp, new OMSTimeStamp().Parse("junk", "yyyyMMdd"));
            Assert.Equal(new DateTime(2024, 3, 15), (DateTime)new OMSTimeStamp().Parse("20240315", "yyyyMMdd"));
            Assert.Equal(new DateTime(2024, 3, 15, 10, 30, 5), (DateTime)new OMSTimeStamp().Parse("15/03/2024 10:30:05", ""));
        }

        [Fact]
        public void WrapperFormatsDateAndTime()
        {
            OMSTimeStamp ts = new DateTime(2024, 3, 15, 13, 2, 5);
            // Passing true makes the wrapper show the time only. Its ToString uses the static
            // TimeFormat hh:mm:ss, a 12-hour clock, so 13:02:05 prints as 01:02:05.
            OMSTimeStampWrapper time = new OMSTimeStampWrapper(ts, true);
            Assert.Equal("01:02:05", time.ToString());
            // A format string passed in goes to DateTime formatting of the full date and time.
            Assert.Equal(new DateTime(2024, 3, 15, 13, 2, 5).ToString("t"), time.ToString("t", null));
            Assert.Equal(new DateTime(2024, 3, 15).ToString("d"), time.ToString("d", null));
            Assert.Equal((int)ts, time.TimeStamp);
            // For a time wrapper only the time is kept, on 0001-01-01. For a date wrapper only the
            // date is kept, at midnight.
            Assert.Equal(new DateTime(1, 1, 1, 13, 2, 5), OMSTimeStampWrapper.GetOMSTimeStampWrapperValue(time));
            Assert.Equal(new DateTime(2024, 3, 15), OMSTimeStampWrapper.GetOMSTimeStampWrapperValue(new OMSTimeStampWrapper(ts, false)));
            // The one-argument constructor shows the date in month/day order, followed by the
            // time.
            Assert.Equal("03/15/2024 01:02:05", new OMSTimeStampWrapper(ts).ToString());
            // TimeFormat is static and shared by every wrapper, so the finally block restores it
            // even if the assert fails.
            OMSTimeStampWrapper.TimeFormat = "HH:mm:ss";
            try
            {
                Assert.Equal("03/15/2024 13:02:05", new OMSTimeStampWrapper(ts).ToString());
            }
            finally
            {
                OMSTimeStampWrapper.TimeFormat = "hh:mm:ss";
            }
        }

        [Fact]
        public void LastUpdateTimeOnlyMovesForward()
        {
            OMSLastUpdateTime last = new DateTime(2024, 3, 15);
            // An earlier time is ignored, and a later one replaces the stored value.
            last.LastUpdatedTime = new DateTime(2024, 3, 14);
            Assert.Equal(new DateTime(2024, 3, 15), (DateTime)(OMSTimeStamp)last);
            last.LastUpdatedTime = new DateTime(2024, 3, 16);
            Assert.Equal(new DateTime(2024, 3, 16), (DateTime)last.LastUpdatedTime);

            // The text is stored as given, and ToDBString returns it unchanged.
            OMSTimeStampString text = "20240315103005";
            Assert.Equal("20240315103005", text.ToDBString());
            Assert.Equal("", new OMSTimeStampString().ToString());
        }
    }
}
