/*
 * Routes Console output into a single writer that wraps each write in a ConsoleDataArgs and adds
 * it to an AutoQueue. When the queue hands an item back through QueueDequeued, the writer raises
 * DataOut, so subscribers receive console text in the order it was written.
 */
using System;
using System.IO;

namespace Common
{
  public class ConsoleDataArgs : EventArgs
  {
    /// <summary>
    /// True when the text ends its line. WriteLine() sends empty Data with this set.
    /// </summary>
    private bool newLine;
    public bool NewLine { get { return newLine; } set { newLine = value; } }
    private string data;
    public string Data { get { return data; } set { data = value; } }
    public ConsoleDataArgs(string data, bool newline)
    {
      NewLine = newline;
      Data = data;
    }
  }
  public class ConsoleDataReceiver : StringWriter
  {
    /// <summary>
    /// Building this instance calls Console.SetOut, so the first use of the class redirects all
    /// console output.
    /// </summary>
    public static readonly ConsoleDataReceiver Instance = new ConsoleDataReceiver();
    private AutoQueue queue;
    public event EventHandler DataOut;
    private ConsoleDataReceiver()
    {
      queue = new AutoQueue("Enqueue Console Data", AutoQueue.QueueUseCount.One, AutoQueue.ThreadUseCount.One);
      queue.RegisterEvent = new DataFlowEvent(QueueDequeued);
      queue.StartThread();
      Console.SetOut(this);
    }
    /// <summary>
    /// None of these overrides call base, so written text is never kept in the StringWriter's own
    /// buffer.
    /// </summary>
    public override void WriteLine(string s)
    {
      OnDataOut(s, true);
    }
    public override void Write(string s)
    {
      OnDataOut(s, false);
    }
    public override void Write(char c)
    {
      OnDataOut(c.ToString(), false);
    }
    public override void Write(char[] buffer, int index, int count)
    {
      OnDataOut(new string(buffer, index, count), false);
    }
    public override void WriteLine()
    {
      OnDataOut(string.Empty, true);
    }
    /// <summary>
    /// This only enqueues. DataOut handlers run later, when the queue passes the item to
    /// QueueDequeued.
    /// </summary>
    public void OnDataOut(string s, bool newline)
    {
      queue.Add(new ConsoleDataArgs(s, newline), PRIORITY.NORMAL);
    }
    public void RaiseEvent(ConsoleDataArgs args)
    {
      // With no subscribers, the dequeued text is dropped.
      if (DataOut != null)
        DataOut(this, args);
    }
    public bool QueueDequeued(object autoqueue, PRIORITY priority, object obj)
    {
      RaiseEvent(((ConsoleDataArgs)obj));
      return true;
    }
  }
}
