/*
 * Builds numeric stamps by joining a system ID, a count of days since the start of 2000 and a
 * counter, each formatted by a format string, and parsing the joined text as a double. GetCounter
 * builds a fresh stamp under a lock whenever StampDate or StartCounter has been set since the last
 * build; otherwise it adds one to the previous stamp. Setting StampNo directly clears that pending
 * rebuild, so later calls count up from the assigned value. The static helpers build a
 * counter-zero stamp for a date and compare seven-character prefixes of stamps.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Management;
using Microsoft.Win32;
using System.Threading;

namespace Common
{
  public class Stamping
  {
    private DateTime _Last_DateTime = new DateTime(2000, 1, 1);
    /// <summary>
    /// Starts true so the first GetCounter call builds a fresh stamp instead of incrementing zero.
    /// </summary>
    private bool flgChanged = true;
    private object gSYNC = new object();
    private int _SystemID;
    private DateTime StampDateValue = DateTime.Now;
    private int _StartCounter = 1;
    private double _StampNo;

    public Stamping(DateTime stampDate, int systemID)
    {
      // Only IDs 1 to 99 are accepted; anything else throws before any field is set.
      if (systemID < 1 || systemID >= 100)
        throw new OMSException("<redacted>");
      this._SystemID = systemID;
      this.StampDate = stampDate;
    }

    public int SystemID
    {
      get
      {
        return this._SystemID;
      }
    }

    public DateTime StampDate
    {
      get
      {
        return this.StampDateValue;
      }
      set
      {
        this.StampDateValue = value;
        this.flgChanged = true;
      }
    }

    public int StartCounter
    {
      get
      {
        return this._StartCounter;
      }
      set
      {
        this._StartCounter = value;
        this.flgChanged = true;
      }
    }

    public double StampNo
    {
      get
      {
        return this._StampNo;
      }
      set
      {
        // Clearing the flag makes the next GetCounter call continue from this value rather than
        // rebuild it.
        this.flgChanged = false;
        this._StampNo = value;
      }
    }

    /// <summary>
    /// The three formatted parts are concatenated and parsed, so the format strings alone decide
    /// the digit layout of the stamp.
    /// </summary>
    private static double _MakeStamp(int systemID, int numOfDays, int counter)
    {
      StringBuilder stringBuilder = new StringBuilder();
      stringBuilder.Append(systemID.ToString("<redacted>"));
      stringBuilder.Append(numOfDays.ToString("<redacted>"));
      stringBuilder.Append(counter.ToString("<redacted>"));
      double stamp = Convert.ToDouble(stringBuilder.ToString());
      stringBuilder.Length = 0;
      return stamp;
    }

    public double GetCounter()
    {
      object gsync = this.gSYNC;
      bool lockTaken = false;
      try
      {
        Monitor.Enter(gsync, ref lockTaken);
        if (this.flgChanged)
        {
          this.flgChanged = false;
          TimeSpan timeSpan = this.StampDateValue.Subtract(this._Last_DateTime);
          // Ceiling counts any partial day as a whole one: 2.5 days gives 3, and exactly 2 days
          // stays 2.
          int numOfDays = Convert.ToInt32(Math.Ceiling(timeSpan.TotalDays));
          this._StampNo = (double) Stamping._MakeStamp(this.SystemID, numOfDays, this._StartCounter);
          return this._StampNo;
        }
        else
        {
          // Between rebuilds each call returns the previous stamp plus one.
          ++this._StampNo;
          return this._StampNo;
        }
      }
      finally
      {
        if (lockTaken)
          Monitor.Exit((object) gsync);
      }
    }

    /// <summary>
    /// Uses the same day count as GetCounter but with counter 0, giving the base stamp for that
    /// date and system.
    /// </summary>
    public static double GetOrderEvaluator(DateTime dateTime, int sysID)
    {
      DateTime dateTime1 = new DateTime(2000, 1, 1);
      TimeSpan timeSpan = dateTime.Subtract(dateTime1);
      int counter = 0;
      int numOfDays = Convert.ToInt32(Math.Ceiling(timeSpan.TotalDays));
      return Stamping._MakeStamp(sysID, numOfDays, counter);
    }

    public static double GetOrderNumberAfterCompare(DateTime dateTime, int sysID, double orderNumber)
    {
      double todayPrefix = 0.0;
      double orderPrefix = 0.0;
      double result = 0.0;
      try
      {
        double orderEvaluator = Stamping.GetOrderEvaluator(dateTime, sysID);
        // Both numbers are compared on the first seven characters of their default ToString; if
        // today's prefix is larger that prefix alone is returned, otherwise the given order number
        // is returned unchanged, and text shorter than seven characters makes Substring throw.
        todayPrefix = double.Parse(orderEvaluator.ToString().Substring(0, 7));
        orderPrefix = double.Parse(orderNumber.ToString().Substring(0, 7));
        result = orderNumber;
        if (todayPrefix > orderPrefix)
          result = todayPrefix;
      }
      catch (Exception ex)
      {
        throw ex;
      }
      return result;
    }
  }
}
