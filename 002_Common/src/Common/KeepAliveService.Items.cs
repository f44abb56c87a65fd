using System;
using System.Collections;
using System.Security;
using System.Management;
using Microsoft.Win32;
using System.Messaging;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace Common
{
	public partial class KeepAliveService
	{
		private IDictionary items;
		private Thread monitor;
		private AutoResetEvent monitored;
		private DateTime m_dtLastCheck;

		public KeepAliveService()
		{
			items = new Hashtable();
			monitored = new AutoResetEvent(false);
			m_dtLastCheck = DateTime.Now;
			// The instance is registered before the monitor thread starts.
			RegisterService(this);
			this.Start();
		}

		public void Start()
		{
			monitor = ThreadFactory.Instance.GetNewThread(new ThreadStart(ThreadProcess), Protect.D.CommonKeepAliveService);
			monitor.Start();
		}

		public void Free()
		{
			try
			{
				// Free empties the table under the same lock as Add and Remove before releasing
				// the monitor thread.
				Monitor.Enter(this.items);
				items.Clear();
			}
			finally
			{
				Monitor.Exit(this.items);
			}
			ThreadFactory.Instance.FreeThread(monitor);
		}

		public KeepAliveItem Add(string name, int interval)
		{
			KeepAliveItem item = null;
			item = new KeepAliveItem(new KeepAliveItemKey(name), interval);
            try
			{
				Monitor.Enter(items);
					// Hashtable.Add throws on a duplicate name, and the finally still releases the
					// lock.
					items.Add(item.Key, item);
			} finally {Monitor.Exit(items);}
			return item;
		}

		public void Remove(string name)
		{
		    KeepAliveItemKey key;
			key = new KeepAliveItemKey(name);
            try
			{
				Monitor.Enter(items);
                // A missing name is ignored; the early return still runs the finally, so the lock
                // is released.
                if (items.Contains(key))
                {
                    items.Remove(key);
                }
                else
                {
                    return;
                }
			}
			finally
			{
				Monitor.Exit(items);
            }
		}
	}
}

namespace Common
{
	public class KeepAliveHost : KeepAliveService
	{
		/// <summary>
		/// Cria uma instância da classe KeepAliveHost.
		/// </summary>
		public KeepAliveHost()
			:base()
		{
        }
	}
}

namespace Common
{
	/// <summary>
	/// Classe de argumentos do evento de disparado
	/// quando um KeepAlive morre.
	/// </summary>
	public partial class DeadArgs: EventArgs
	{
		string m_id;

		/// <summary>
		/// Obtém/Define o nome do KeepAlive.
		/// </summary>
		public string Name
		{
			get{return m_id;}
			set{m_id = value;}
		}

		/// <summary>
		/// Inicializa uma instância da classe DeadArgs.
		/// </summary>
		/// <param name="name">Nome do KeepAlive</param>
		public DeadArgs(string name)
		{
			m_id = name;
		}
	}


	/// <summary>
	/// Chave que identifica unicamente um KeepAliveItem.
	/// </summary>
	public partial class KeepAliveItemKey
	{
		/// <summary>
		/// Identificador Unico.
		/// </summary>
		public string Id;

		/// <summary>
		/// Cria uma instância da classe KeepAliveItemKey.
		/// </summary>
		/// <param name="name">Nome unico do KeepAliveItem</param>
		public KeepAliveItemKey(string name)
		{
			// Upper-casing makes keys case-insensitive, so "worker" and "WORKER" name the same
			// item; a null name throws here.
			Id = name.ToUpper();
		}

		/// <summary>
		/// Obtém o HashCode para o KeepAliveItem.
		/// </summary>
		public override int GetHashCode()
		{
			return Id.GetHashCode();
		}

		/// <summary>
		/// Verifica a igualdade entre dois KeepAliveItemKey.
		/// </summary>
		public override bool Equals(object o)
		{ 
			
			KeepAliveItemKey key = o as KeepAliveItemKey;
			// Equality must match GetHashCode on Id, or the Hashtable would not find keys built
			// anew in Remove.
			return key != null && Id == key.Id;
		}
	}
}

namespace Common
{
	/// <summary>
	/// Item rastreado pelo KeepAliveService.
	/// </summary>
	public partial class KeepAliveItem
	{
		/// <summary>
		/// Chave unica do KeepAliveItem.
		/// </summary>
		public KeepAliveItemKey Key;

		/// <summary>
		/// Intervalo entre notificações em segundos.
		/// </summary>
		public int Interval;

		/// <summary>
		/// Estado atual do KeepAliveItem.
		/// </summary>
		public KeepAliveState State;

		DateTime m_dtLastNotification;

		private EventHandler Dead_;
		/// <summary>
		/// Evento disparado quando o KeepAliveItem morre.
		/// </summary>
		public event EventHandler Dead
		{
			add
			{
				EventHandler prevHandler = Dead_;
				EventHandler currentHandler;
				EventHandler newHandler;

				// Lock-free add: retry until no other thread replaced Dead_ between the read and
				// the swap, so concurrent subscribers are never lost.
				do
				{
					currentHandler = prevHandler;
					newHandler = (EventHandler)Delegate.Combine(currentHandler, value);
					prevHandler = Interlocked.CompareExchange (ref Dead_, newHandler,
						currentHandler);
				} while ((object)prevHandler != (object)currentHandler);
			}

			remove
			{
				EventHandler prevHandler = Dead_;
				EventHandler currentHandler;
				EventHandler newHandler;

				// Same compare-and-swap loop as add; removing a handler that is not subscribed
				// leaves the list unchanged.
				do
				{
					currentHandler = prevHandler;
					newHandler = (EventHandler)Delegate.Remove(currentHandler, value);
					prevHandler = Interlocked.CompareExchange (ref Dead_, newHandler,
						currentHandler);
				} while ((object)prevHandler != (object)currentHandler);
			}
		}

		/// <summary>
		/// Cria uma instância da classe KeepAliveItem.
		/// </summary>
		/// <param name="key">Chave unica do KeepAliveItem</param>
		/// <param name="interval">Intervalo entre avisos de "esta vivo" em segundos</param>
		public KeepAliveItem(KeepAliveItemKey key, int interval)
		{
            // New items start Unitialized until StartTracking or IAmAlive marks them Alive.
            State = KeepAliveState.Unitialized;
			Key = key;
			Interval = interval;
		}

		/// <summary>
		/// Calcula se este KeepAliveItem morreu.
		/// </summary>
		public bool Expired
		{
			// Synchronized locks on the item itself, so Expired, IAmAlive and the tracking methods
			// never interleave on one item.
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				TimeSpan ts;
				bool bExpired = false;
				// DateTime.Now follows local clock changes, so moving the clock forward can expire
				// items early.
				DateTime dtNow = DateTime.Now;

				ts = dtNow.Subtract(m_dtLastNotification);
				// An item never notified has m_dtLastNotification at DateTime.MinValue, so it
				// counts as expired at the first check. With Interval 30, a gap of exactly 30
				// seconds already counts as dead.
				if (ts.TotalSeconds >= this.Interval)
				{
					State = KeepAliveState.Dead;
                    bExpired = true;
				}

				return bExpired;
			}
		}

		/// <summary>
		/// KeepAliveItem pára de ser rastreado.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void StopTracking()
		{
            State = KeepAliveState.Unitialized;
		}

		/// <summary>
		/// KeepAliveItem começa a ser rastreado.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
        public void StartTracking()
        {
            State = KeepAliveState.Alive;
        }

		internal void OnDead()
		{
			// Only handlers that subscribed before this check run; a handler that throws stops the
			// rest and is published, not rethrown.
			if (Dead_ != null)
			{
				try
				{
					Dead_(this, new DeadArgs(Key.Id));
				}
				catch (Exception e)
				{
					ExceptionMgr.Publish(e);
				}
			}
		}

		/// <summary>
		/// Notifica que o programa esta vivo.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void IAmAlive()
		{
		    m_dtLastNotification = DateTime.Now;
			State = KeepAliveState.Alive;
		}
	}
}
