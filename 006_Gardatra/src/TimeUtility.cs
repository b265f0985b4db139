using System;
using System.Runtime.InteropServices;

namespace Gardatra
{
  /// <summary>
  /// Time utilities
  /// </summary>
  public sealed class TimeUtility
  {
    /// <summary>
    /// Get the duration of one day (TimeSpan of 1 day)
    /// </summary>
    public static readonly TimeSpan OneDay = TimeSpan.FromDays(1);
    /// <summary>
    /// The Kind is Unspecified, so the conversions below do no UTC or local adjustment.
    /// </summary>
    private static readonly DateTime unixBaseDate = new DateTime(1970, 1, 1);

    private TimeUtility()
    {
    }

    /// <summary>
    /// Get whether a DateTime is a valid FILETIME structure value (not 1601/1/1 00:00:00).
    /// </summary>
    /// <remarks>
    /// When a time must be taken into account only if it is a valid FILETIME structure value.
    /// </remarks>
    /// <param name="time">Input time</param>
    /// <returns>true if the time is valid</returns>
    public static bool IsValidFileTime(DateTime time)
    {
      // FILETIME 0 converted as UTC is 1601-01-01 00:00; that value stands for an unset time.
      return time != DateTime.FromFileTimeUtc(0);
    }

    /// <summary>
    /// Get the number of days in the given year
    /// </summary>
    /// <param name="year">Year</param>
    /// <returns>Number of days</returns>
    public static TimeSpan GetYearTimeSpan(int year)
    {
      if (DateTime.IsLeapYear(year))
        return TimeSpan.FromDays(366);
      else
        return TimeSpan.FromDays(365);
    }

    /// <summary>
    /// Get the number of days in the given month
    /// </summary>
    /// <param name="year">Year</param>
    /// <param name="month">Month (from 1 to 12)</param>
    /// <returns>Number of days</returns>
    public static TimeSpan GetMonthTimeSpan(int year, int month)
    {
      return TimeSpan.FromDays(DateTime.DaysInMonth(year, month));
    }

    /// <summary>
    /// Get whether a single date is between two dates
    /// </summary>
    /// <param name="now">Date of the current day (Used only to get the time of day or the day of year)</param>
    /// <param name="start">Date that starts the interval</param>
    /// <param name="end">Date that ends the interval</param>
    /// <returns>true if the date is between the two dates</returns>
    public static bool IsBetween(DateTime now, TimeSpan start, TimeSpan end)
    {
      // Both bounds under one day means a daily window. Both bounds under 365 days means a yearly
      // window. Mixed bounds always give false.
      if (IsTimeOfDay(start) && IsTimeOfDay(end))
      {
        // Both bounds are exclusive. When start >= end the window wraps past midnight, so 22:00 to
        // 02:00 accepts 23:00 and 01:00. Equal bounds accept every time except that exact time.
        if (start < end)
          return now.TimeOfDay > start && now.TimeOfDay < end;
        else
          return now.TimeOfDay > start || now.TimeOfDay < end;
      }
      else if (IsDayOfYear(start) && IsDayOfYear(end))
      {
        if (start < end)
          return now.DayOfYear > Math.Floor(start.TotalDays) && now.DayOfYear < Math.Ceiling(end.TotalDays);
        else
          return now.DayOfYear > Math.Floor(start.TotalDays) || now.DayOfYear < Math.Ceiling(end.TotalDays);
      }
      return false;
    }

    /// <summary>
    /// Get whether a single date is in an interval of time starting at a certain point
    /// </summary>
    /// <param name="now">Current time</param>
    /// <param name="start">Start of the interval</param>
    /// <param name="duration">Duration of the interval</param>
    /// <returns>True if the date is in the interval</returns>
    public static bool IsInInterval(DateTime now, TimeSpan start, TimeSpan duration)
    {
      if (IsTimeOfDay(start) && IsTimeOfDay(duration))
      {
        // The end is wrapped into a single day, so a start of 23:00 with a duration of 2h gives an
        // end of 01:00, which IsBetween treats as wrapping.
        return IsBetween(now, start, MakeTimeOfDay(start + duration));
      }
      else if (IsDayOfYear(start) && IsDayOfYear(duration))
      {
        return IsBetween(now, start, MakeDayOfYear(start + duration));
      }
      return false;
    }
    /// <summary>
    /// Get whether a single date is in an interval of time starting at certain points
    /// </summary>
    /// <param name="now">Current time</param>
    /// <param name="starts">Start of the interval</param>
    /// <param name="duration">Duration of the interval</param>
    /// <returns>True if the date is in the interval</returns>
    /// <exception cref="ArgumentNullException">starts is a null reference</exception>
    public static bool IsInInterval(DateTime now, TimeSpan[] starts, TimeSpan duration)
    {
      if (starts == null)
        throw new ArgumentNullException("starts");

      for (int i = 0; i < starts.Length; i++)
      {
        if (IsInInterval(now, starts[i], duration))
          return true;
      }
      return false;
    }

    /// <summary>
    /// Reduce a TimeSpan to a normal form (time less than a year)
    /// </summary>
    /// <param name="time">Time</param>
    /// <returns>Reduced time</returns>
    public static TimeSpan MakeDayOfYear(TimeSpan time)
    {
      if (time >= TimeSpan.FromDays(365) || time < TimeSpan.Zero)
        time -= TimeSpan.FromDays(365 * (time.Days / 365));
      return time;
    }

    /// <summary>
    /// Cast a TimeSpan to a time of day (time less than one day)
    /// </summary>
    /// <param name="time">Time</param>
    /// <returns>Time of day</returns>
    public static TimeSpan MakeTimeOfDay(TimeSpan time)
    {
      if (time >= OneDay || time < TimeSpan.Zero)
        time -= TimeSpan.FromDays(time.Days);
      return time;
    }

    /// <summary>
    /// Get whether two dates are in the same interval
    /// </summary>
    /// <param name="now">Date that occured first</param>
    /// <param name="lastTime">Date that occured last</param>
    /// <param name="starts">Start of the interval</param>
    /// <param name="duration">Duration of the interval</param>
    /// <returns>true if the two dates are in the same interval</returns>
    public static bool IsInSameInterval(DateTime now, DateTime lastTime, TimeSpan[] starts, TimeSpan duration)
    {
      // A null starts array throws NullReferenceException here, unlike the IsInInterval overload,
      // which checks for null.
      for (int i = 0; i < starts.Length; i++)
      {
        if (IsInSameInterval(now, lastTime, starts[i], duration))
          return true;
      }
      return false;
    }

    /// <summary>
    /// Get whether two dates are in the same interval
    /// </summary>
    /// <param name="now">Date that occured first</param>
    /// <param name="lastTime">Date that occured last</param>
    /// <param name="start">Start of the interval</param>
    /// <param name="duration">Duration of the interval</param>
    /// <returns>true if the two dates are in the same interval</returns>
    public static bool IsInSameInterval(DateTime now, DateTime lastTime, TimeSpan start, TimeSpan duration)
    {
      bool isNowInInterval = IsInInterval(now, start, duration);
      bool isLastTimeInInterval = IsInInterval(lastTime, start, duration);

      // Both dates must fall in the window and lie less than one duration apart, so matching times
      // on two different days do not count as the same window.
      return isNowInInterval && isLastTimeInInterval && now.Subtract(lastTime).Duration() < duration;
    }

    /// <summary>
    /// Get whether the given date is the first one to occur since the last date, using the given time of day
    /// </summary>
    /// <param name="now">Current date</param>
    /// <param name="lastTime">Date checked for first-time occurrence</param>
    /// <param name="timeOfDay">Time of day to use to check first-time occurrence</param>
    /// <returns>true if the current date is the first date to occur for a new day</returns>
    public static bool IsFirstTimeSince(DateTime now, DateTime lastTime, TimeSpan timeOfDay)
    {
      // Each date is mapped to the most recent occurrence of timeOfDay at or before it. When now
      // has passed a later occurrence than lastTime, a new period has started.
      DateTime lastSynchroOccurence = GetLastTimeOccurrence(now, timeOfDay);
      DateTime lastSynchroTime = GetLastTimeOccurrence(lastTime, timeOfDay);

      return lastSynchroOccurence > lastSynchroTime;
    }

    /// <summary>
    /// Get whether the given date is the first one to occur since the last date,
    /// using the given array of time of day
    /// </summary>
    /// <param name="now">Current date</param>
    /// <param name="lastTime">Date checked for first-time occurrence</param>
    /// <param name="timesOfDay">Array of time of day to use to check first-time occurrence</param>
    /// <returns>true if the current date is the first date to occur for a new day</returns>
    public static bool IsFirstTimeSince(DateTime now, DateTime lastTime, TimeSpan[] timesOfDay)
    {
      if (timesOfDay == null)
        return false;

      for (int i = 0; i < timesOfDay.Length; i++)
      {
        if (IsFirstTimeSince(now, lastTime, timesOfDay[i]))
          return true;
      }
      return false;
    }

    /// <summary>
    /// Convert a unix time stamp to a DateTime
    /// </summary>
    /// <param name="unixTimestamp">Unix time stamp</param>
    /// <returns>Equivalent DateTime object</returns>
    public static DateTime UnixToDateTime(long unixTimestamp)
    {
      // The timestamp is read as seconds from 1970-01-01. The result has DateTimeKind.Unspecified,
      // and AddSeconds throws when the result falls outside the DateTime range.
      return unixBaseDate.AddSeconds(unixTimestamp);
    }
    
    /// <summary>
    /// Convert a DateTime to a unix time stamp
    /// </summary>
    /// <param name="dateTime">DateTime to convert</param>
    /// <returns>Unix time stamp represantation, or 0 if the date is before 01/01/1970</returns>
    public static long DateTimeToUnix(DateTime dateTime)
    {
      TimeSpan diff = dateTime - unixBaseDate;
      // Dates before the epoch give 0 rather than a negative value. The cast truncates fractional
      // seconds.
      if (diff.TotalSeconds < 0) return 0;
      return (long) diff.TotalSeconds;
    }

    /// <summary>
    /// Get the last time a given date had a given time occurrence of day
    /// </summary>
    /// <param name="now">Date having a time of day occurrence last time</param>
    /// <param name="timeOfDay">Time of day</param>
    /// <returns>Last time the time of day occured</returns>
    public static DateTime GetLastTimeOccurrence(DateTime now, TimeSpan timeOfDay)
    {
      // When the time of day has not been reached yet today, yesterday's occurrence is used. On
      // DateTime.MinValue, Subtract throws.
      if (now.TimeOfDay >= timeOfDay)
        return now.Date + timeOfDay;
      else
        return now.Subtract(OneDay).Date + timeOfDay;
    }

    /// <summary>
    /// Get whether a TimeSpan is within a valid time of day range
    /// </summary>
    /// <param name="time">Time</param>
    /// <returns>true if the TimeSpan is within the valid time of day range</returns>
    public static bool IsTimeOfDay(TimeSpan time)
    {
      return time >= TimeSpan.Zero && time < OneDay;
    }

    /// <summary>
    /// Get whether a TimeSpan is within a valid day of year range
    /// </summary>
    /// <param name="time">Time</param>
    /// <returns>true if the TimeSpan is within the valid day of year range</returns>
    public static bool IsDayOfYear(TimeSpan time)
    {
      return time >= TimeSpan.Zero && time < TimeSpan.FromDays(365);
    }

    /// <summary>
    /// Get whether a given date is valid, without marging
    /// </summary>
    /// <param name="date">Date to check</param>
    /// <returns>true if date is valid</returns>
    public static bool IsDateValid(DateTime date)
    {
      // A one-day margin at each end of the DateTime range, so adding or subtracting a day from a
      // valid date cannot overflow.
      return date >= (DateTime.MinValue + OneDay) && date <= (DateTime.MaxValue - OneDay);
    }
  }
}
