/*
 * Holds three small helper types: a diff entry that pairs a DiffType with any object, a two-string
 * key with value equality, and a wrapper that reads and writes a PerformanceCounter's RawValue
 * while holding a lock object supplied by its creator.
 */
using System;
using int32 = System.Int32;


namespace Common
{
  public
  class ArrayDiffItem
  {
    public
    ArrayDiffItem ( DiffType type , object o  ) 
    {
      this .Type = type;
      this .Item = o;
    }
    #region ArrayDiffItem Properties 
    private
    DiffType type;
    public
    DiffType Type
    {get
      {
        return this .type;
      }
      set
      {
        this .type = value;
      }
    } //Type
    
    private
    object item;
    public
    object Item
    {get
      {
        return this .item;
      }
      set
      {
        this .item = value;
      }
    } //Item
    #endregion
    
    #region Methods 
    public
    override
    string ToString (  ) 
    {
      // Prints the type, a space, then the item's own text; Item must be non-null here.
      return this .type . ToString (  )  + " " + this .Item . ToString (  ) ;
    }
    #endregion
    
  } //ArrayDiffItem
}
namespace StringPairs
{
  internal
  class StringPair
  {
    private
    object first;
    private
    object second;
    public string GetFirst()
    {
      return (string)this.first;
    }

    public string GetSecond()
    {
      return (string)this.second;
    }

    public
    StringPair ( string first , string second  ) 
    {
      this .first = first;
      this .second = second;
    } //StringPair
    
    public
    override
    int32 GetHashCode (  ) 
    {
      // Equal pairs always concatenate identically, so the hash stays consistent with Equals;
      // pairs such as ("ab","c") and ("a","bc") share a hash but Equals still tells them apart.
      string combined = string . Concat ( (string)this .first , (string)this .second  ) ;
      return combined . GetHashCode (  ) ;
    } //GetHashCode
    
    public
    override
    bool Equals ( object obj  ) 
    {
      StringPair other;
      if (obj == null)
      {
        return false;
      }
      
      if (obj is StringPair)
      {
        other = (StringPair) obj;
      }
      else
      {
        return false;
      }

      // A pair matches only when both the first and the second strings are equal, compared in
      // order.
      if (this.GetFirst().Equals(other.GetFirst()))
      {
        return this.GetSecond().Equals(other.GetSecond());
      }
      else
      {
        return false;
      }
    } //Equals
  } //StringPair
}
namespace Common
{
  public
  class AppPerformanceCounter : IAppPerformanceCounter
  {
    private
    System . Diagnostics . PerformanceCounter performanceCounter;
    private
    object counterLockObject;
    public
    long DataValue
    {
      get
      {
        long dataValue=0;
        object end= 0 ;
        bool acquiring=false;
        try
        {
          // The ref flag is set only once the lock is really taken, so the finally block exits
          // only a lock this call holds.
          global::System.Threading.Monitor.Enter( end=this.counterLockObject , ref acquiring );
          dataValue = this.performanceCounter.RawValue;
        }
        finally
        {
          if (acquiring) global::System.Threading.Monitor.Exit( end );
        }

        return dataValue;
      } //Get
      set
      {
        object start= 0 ;
        bool acquiring=false;
        try
        {
          // The setter uses the same lock pattern as the getter, so reads and writes of RawValue
          // never overlap.
          global::System.Threading.Monitor.Enter( start=this.counterLockObject , ref acquiring );
          this.performanceCounter.RawValue = value;
        }
        finally
        {
          if (acquiring) global::System.Threading.Monitor.Exit( start );
        }
      } //Set
    } //DataValue
    
    /// <summary>
    /// Any other code that locks the same object is serialized with these reads and writes.
    /// </summary>
    internal
    AppPerformanceCounter ( System . Diagnostics . PerformanceCounter performanceCounter , object counterLockObject  ) 
    {
      this.performanceCounter = performanceCounter;
      this.counterLockObject = counterLockObject;
    } //New
  } //AppPerformanceCounter
}
