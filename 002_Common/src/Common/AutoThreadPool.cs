/*
 * Hands each object given to Add to the .NET thread pool, where a worker thread later passes it at
 * NORMAL priority to the handler set in RegisterEvent.
 */
using System.Threading;
using System.Runtime.CompilerServices;

namespace Common
{
    public class AutoThreadPool
    {
        WaitCallback method;
        public DataFlowEvent RegisterEvent { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(object obj)
        {
            //放入到当前的线程池里
            ThreadPool.QueueUserWorkItem(method, obj);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AutoWorkMethod(object obj)
        {
            // The handler is read when the item runs, not when it was queued; with no handler set,
            // the item is dropped.
            if (this.RegisterEvent != null)
            {
                //执行中，同时向线程池注册的事件执行方法
                this.RegisterEvent(this, PRIORITY.NORMAL, obj);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AutoThreadPool()
        {
            method = new WaitCallback(this.AutoWorkMethod);
        }
    }
}
