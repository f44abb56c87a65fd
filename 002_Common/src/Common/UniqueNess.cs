/*
 * Keeps two generators whose state lives in static fields shared by every instance. GetUniqueID
 * atomically increments an integer counter and maps results outside 1 to 99999 to -1.
 * GetUniqueCode advances a five-character code written in the digits 0-9 and A-Z, like a base-36
 * odometer, and returns the new value. The UniqueString setter seeds that code after validating
 * it, and the UniqueNumber setter can only raise the counter.
 */
using System;
using System.Reflection;
using System.Security.Cryptography;
using System.Management;
using System.Threading;

namespace Common
{
  [DefaultMember("Item")]
  public class UniqueNess
  {
    public static UniqueNess instance;
    private static int uniqueNumber;
    private static char[] UniqueStringValue = "00000".ToCharArray();
    private object serialSyc = new object();
    /// <summary>
    /// A character's position in this array is its digit value: 0-9 are 0 to 9 and 'A' (65) to 'Z'
    /// (90) are 10 to 35.
    /// </summary>
    private char[] AlphaNum = new char[36] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', ((char) 65), ((char) 66), ((char) 67), ((char) 68), ((char) 69), ((char) 70), ((char) 71), ((char) 72), ((char) 73), ((char) 74), ((char) 75), ((char) 76), ((char) 77), ((char) 78), ((char) 79), ((char) 80), ((char) 81), ((char) 82), ((char) 83), ((char) 84), ((char) 85), ((char) 86), ((char) 87), ((char) 88), ((char) 89), ((char) 90) };

    public int UniqueNumber
    {
      get
      {
        return uniqueNumber;
      }
      set
      {
        // Lower values are ignored: with the counter at 500, setting 300 leaves 500.
        if (uniqueNumber > value)
          return;
        uniqueNumber = value;
      }
    }

    private int _Increment()
    {
      // The value is taken from the increment itself, so another thread's increment cannot show up
      // in this return.
      return Interlocked.Increment(ref uniqueNumber);
    }

    public int GetUniqueID()
    {
      int id = this._Increment();
      // The counter keeps rising past 99999, so once it gets there every later call returns -1.
      if (id > 99999 || id < 1)
        id = -1;
      return id;
    }

    public string UniqueString
    {
      get
      {
        return new string(UniqueStringValue);
      }
      set
      {
        try
        {
          if (!this.NumberValidate(value))
            return;
          int index1 = 0;
          int index2 = 0;
          string str = value;
          // Validation guarantees exactly five characters, so each one lands in the matching slot
          // of the shared code; a null value throws in NumberValidate.
          while (index2 < str.Length)
          {
            char ch = str[index2];
            UniqueStringValue[index1] = ch;
            ++index1;
            ++index2;
          }
        }
        catch (Exception ex)
        {
          throw ex;
        }
      }
    }

    /// <summary>
    /// Throws on a wrong length or on any character not in AlphaNum, including lowercase letters.
    /// </summary>
    private bool NumberValidate(string orderNumber)
    {
      bool flag = false;
      if (orderNumber.Length != 5)
      {
        throw new Exception("<redacted>");
      }
      foreach (char cVal in orderNumber)
      {
        if (this.IndexOf(cVal) == -1)
        {
          throw new Exception("<redacted>");
        }

        flag = true;
      }
      return flag;
    }

    private int IndexOf(char cVal)
    {
      int position = 0;
      foreach (char ch in this.AlphaNum)
      {
        if (ch == cVal)
          return position;
        ++position;
      }
      return -1;
    }

    private int GetIndex(char cVal)
    {
      return this.IndexOf(cVal);
    }

    public string GetUniqueCode()
    {
      object obj = this.serialSyc;
      bool lockTaken = false;
      try
      {
        Monitor.Enter(obj, ref lockTaken);
        // Scanning from the right, 'Z' positions are passed over, the first other character is
        // raised by one and every position to its right becomes '0': "00AZZ" becomes "00B00". An
        // all-'Z' code is left unchanged and returned again.
        for (int index1 = UniqueStringValue.Length - 1; index1 >= 0; --index1)
        {
          char ch = UniqueStringValue[index1];
          if (ch == this.AlphaNum[35])
            continue;
          int digit = this.GetIndex(ch);
          if (digit == -1)
          {
            throw new Exception("<redacted>");
          }
          if (digit >= 35)
            continue;
          UniqueStringValue[index1] = this.AlphaNum[digit + 1];
          if (index1 < 5)
          {
            for (int index2 = index1 + 1; index2 < 5; ++index2)
              UniqueStringValue[index2] = this.AlphaNum[0];
          }
          break;
        }
        return this.UniqueString;
      }
      finally
      {
        if (lockTaken)
          Monitor.Exit(obj);
      }
    }
  }
}
