//--Purpose		: This is used to hold the App Performance data
//--Date			: 20-05-2005
using System;
using System.Diagnostics;
using System.Management;

using Common;
using StringPairs;

namespace Common
{
	/// <summary>
	/// App Performance. This class is a performance counter wrapper.
	/// </summary>
	public class AppPerformance
	{
		private static IStoreList m_appPerfList;
		private static IStoreList m_appBusinessPerfList;

		private static CustomRWLock m_lock;
		private static bool m_Enabled;
		/// <summary>
		/// Gets or sets whether the Application Performance Counter is enabled or disabled
		/// </summary>
		public static bool Enabled
		{
			get
			{
				// The enabled flag is read under the reader lock, so concurrent readers do not
				// block each other. Writes take the writer lock.
				AppPerformance.m_lock.AcquireReaderLock();
				try
				{
					return AppPerformance.m_Enabled;
				}
				finally
				{
					AppPerformance.m_lock.ReleaseReaderLock();
				}
			}
			set
			{
				AppPerformance.m_lock.AcquireWriterLock();
				try
				{
					AppPerformance.m_Enabled = value;
				}
				finally
				{
					AppPerformance.m_lock.ReleaseWriterLock();
				}
			}
		}
		private string m_Category = null;
		/// <summary>
		/// Returns the programmed specified category name
		/// </summary>
		public string Category
		{
			get{return m_Category;}
		}
		private PerformanceCategoryType m_CategoryType;
		/// <summary>
		/// Returns the programmed specified category type
		/// </summary>
		public PerformanceCategoryType CategoryType
		{
			get{return m_CategoryType;}
		}

		private object m_syncLock = new object();
		private IStoreDict m_Counters = (IStoreDict)StoreFactory.CreateHybridDictStore(string.Empty, true);

		/// <summary>
		/// This constructor is used to create a new category based on the name and the counters passed here.
		/// If the category already exists this will NOT ADD new counters passed here.
		/// </summary>
		/// <param name="category">Name of the category to create</param>
		/// <param name="counters">Name (of type string[]) of the counters to create</param>
		public AppPerformance(string category, string[] counters)
		{
			m_Category = category;
			m_CategoryType = PerformanceCategoryType.TECHNICAL;
			bool exists = false;
			try
			{
				// If the existence check throws, the category is treated as missing, so creation
				// is attempted and any failure from that is reported by the handler below.
				exists = PerformanceCounterCategory.Exists(Category);
			}
			catch(Exception)
			{
				exists = false;
			}
			try
			{
				// An existing category is left as it is, so counter names that are not already in
				// it are not added. Writing to them later fails inside GetPerformanceCounter and
				// the update is skipped.
				if(!exists)
				{
					CounterCreationData[] counterData = new CounterCreationData[counters.Length];
					for(int i = 0; i < counters.Length; i++)
					{
						// The counter name doubles as its help text. NumberOfItems64 keeps a plain
						// 64-bit total, which suits both Increment and direct RawValue writes.
						counterData[i] = new CounterCreationData(counters[i], counters[i], PerformanceCounterType.NumberOfItems64);
					}
					CounterCreationDataCollection counterCollection = new CounterCreationDataCollection(counterData);
					PerformanceCounterCategory.Create(Category, Category, PerformanceCounterCategoryType.MultiInstance, counterCollection);
				}
				// Registration happens only if creation did not throw. If it fails, the message is
				// printed and this object never appears in GetCounters.
				AppPerformance.m_appPerfList.Add(this);
			}
			catch(Exception e)
			{
				Console.WriteLine(e.Message);
			}
		}

		/// <summary>
		/// This constructor is same as above constructor with an additional parameter -performance category type
		/// Categories that are not TECHNICAL are registered as business categories.
		/// </summary>
		/// <param name="category"></param>
		/// <param name="categoryType"></param>
		/// <param name="counters"></param>
		public AppPerformance(string category, PerformanceCategoryType categoryType, string[] counters)
		{
			this.m_Category = category;
			this.m_CategoryType = categoryType;
			bool exists = false;
			try
			{
				exists = PerformanceCounterCategory.Exists(Category);
			}
			catch(Exception)
			{
				exists = false;
			}
			try
			{
				if(!exists)
				{
					CounterCreationData[] counterData = new CounterCreationData[counters.Length];
					for(int i = 0; i < counters.Length; i++)
					{
						counterData[i] = new CounterCreationData(counters[i], counters[i], PerformanceCounterType.NumberOfItems64);
					}
					CounterCreationDataCollection counterCollection = new CounterCreationDataCollection(counterData);
					PerformanceCounterCategory.Create(Category, Category, PerformanceCounterCategoryType.MultiInstance, counterCollection);
				}
				// Any type other than TECHNICAL goes into the business list.
				if(CategoryType == PerformanceCategoryType.TECHNICAL)
				{
					AppPerformance.m_appPerfList.Add(this);
				}
				else
				{
					AppPerformance.m_appBusinessPerfList.Add(this);
				}
				
			}
			catch(Exception e)
			{
				Console.WriteLine(e.Message);
			}
		}

		/// <summary>
		/// Returns IAppPerformanceConter object, which holds a reference to PerformanceCounter object
		/// in AppPerformance class. 
		/// </summary>
		/// <param name="counter"></param>
		/// <param name="instance"></param>
		/// <returns></returns>
		public IAppPerformanceCounter GetAppPerformanceCounter(string counter, string instance)
		{
			PerformanceCounter pc = this.GetPerformanceCounter(counter, instance);			
			// The wrapper receives the same lock object, so its writes are serialized with this
			// class's Update and Increment calls.
			return new AppPerformanceCounter(pc, m_syncLock);
		}

		/// <summary>
		/// This returns the specified counter
		/// </summary>
		/// <param name="counter">name fo the counter</param>
		/// <param name="instance">name of the instance</param>
		/// <returns>PerformanceCounter</returns>
		private PerformanceCounter GetPerformanceCounter(string counter, string instance)
		{						
			StringPair key = new StringPair(counter, instance);
			// Counters are cached per (counter, instance) pair, so the operating system handle is
			// built only once for each pair. If creation fails, nothing is cached and null is
			// returned, and the next call tries again.
			PerformanceCounter pc = (PerformanceCounter)this.m_Counters[key];
			try
			{
				if(pc == null)
				{
					// A blank or whitespace-only instance name opens the counter without an
					// instance. A null instance throws here, the exception is caught below, and
					// null is returned.
					if(instance.Trim().Length > 0)
					{
						pc = new PerformanceCounter(this.Category, counter, instance, false);
					}
					else
					{
						pc = new PerformanceCounter(this.Category, counter, false);
					}
					
					lock(this.m_syncLock)
					{
                        // Setting the value to 1 and then to 0 makes a new instance appear at once
                        // with a starting value of zero. It is done under the shared lock because
                        // every counter of this category is written under that same lock.
                        pc.RawValue = 1;
                        pc.RawValue = 0;
					}
					this.m_Counters[key] = pc;
				}
			}
			catch(Exception e)
			{
				Console.WriteLine(e.Message);
			}

			return pc;
		}

		/// <summary>
		/// This overload increments the named instance within the specified counter by 1
		/// </summary>
		/// <param name="counter">name of the counter</param>
		public void Update(string counter, string instance)
		{
			// When monitoring is off, the call returns before a counter is created or cached.
			if(!AppPerformance.Enabled) return;
			PerformanceCounter pc = this.GetPerformanceCounter(counter, instance);
			if(pc == null) return;
			lock(this.m_syncLock)
			{
				pc.Increment();
			}
		}

		/// <summary>
		/// This overload sets the given value for the counter
		/// </summary>
		/// <param name="counter">name of the counter</param>
		/// <param name="value">Value to be updated</param>
		public void Update(string counter, long value)
		{
			if(!AppPerformance.Enabled) return;
			// This overload always writes to the counter with no instance.
			PerformanceCounter pc = this.GetPerformanceCounter(counter, string.Empty);
			if(pc == null) return;
			lock(this.m_syncLock)
			{
				pc.RawValue = value;
			}
		}

		/// <summary>
		/// This overload sets the given value for the named instance within the specified counter
		/// </summary>
		/// <param name="counter">name of the counter</param>
		/// <param name="instance">name of the instance to be used</param>
		/// <param name="value">value to be updated</param>
		public void Update(string counter, string instance, long value)
		{
			if(!AppPerformance.Enabled) return;
			PerformanceCounter pc = this.GetPerformanceCounter(counter, instance);
			if(pc == null) return;
			lock(this.m_syncLock)
			{
				pc.RawValue = value;
			}
		}

		/// <summary>
		/// This overload increments the value by 1
		/// </summary>
		/// <param name="counterName">name of the counter</param>
		public void Increment(string counterName, string instanceName)
		{
			if(!AppPerformance.Enabled) return;
			PerformanceCounter myCounter = this.GetPerformanceCounter(counterName, instanceName);
			if(myCounter == null) return;
			lock(this.m_syncLock)
			{
				myCounter.Increment();
			}
		}

		/// <summary>
		/// This gets a string containing all counters belonging to this category
		/// with their instances and values
		/// This is used for testing purposes
		/// </summary>
		/// <returns></returns>
		public string GetAppCounters()
		{
			string r = string.Empty;
			PerformanceCounterCategory ag = new PerformanceCounterCategory(this.Category);
			InstanceDataCollectionCollection counters = ag.ReadCategory();
			for(int k=0; k<counters.Count; k++)
			{
				// The outer loop does not use k, so every counter and instance in the category is
				// appended once for each counter in the category.
				InstanceDataCollection[] items = new InstanceDataCollection[counters.Values.Count];
				counters.Values.CopyTo(items, 0);
				for(int i=0; i<items.Length; i++)
				{
					InstanceData[] values = new InstanceData[items[i].Values.Count];
					items[i].Values.CopyTo(values, 0);
					for(int j=0; j<values.Length; j++)
					{
						// Each entry has the form "Name|Instance=inst|Value=n$$". For example,
						// counter Hits with instance A and value 5 appends
						// "Hits|Instance=A|Value=5$$".
						string[] r1 = new string[7];
						r1[0] = r;
						r1[1] = items[i].CounterName;
						r1[2] = @"|Instance=";
						r1[3] = values[j].InstanceName;
						r1[4]= @"|Value=";
						r1[5]=values[j].RawValue.ToString();
						r1[6] = "$$";
						r = string.Concat(r1);
					}
				}
			}
			return r;
		}

		/// <summary>
		/// This gets all the AppPerformance counters, technical and business.
		/// </summary>
		/// <returns>string containing all AppPerformance counters with number of instances and values</returns>
		public static string GetCounters()
		{
			AppPerformance p;
			string r=string.Empty;
			// Technical categories come first, then business ones, in the order they were
			// registered.
			for(int i=0; i<AppPerformance.m_appPerfList.Count(); i++)
			{
				p = (AppPerformance) AppPerformance.m_appPerfList[i];
				r =  r + p.GetAppCounters();
			}
			for(int j=0; j<AppPerformance.m_appBusinessPerfList.Count(); j++)
			{
				p = (AppPerformance) AppPerformance.m_appBusinessPerfList[j];
				r = r + p.GetAppCounters();
			}
			return r;
		}

		/// <summary>
		/// This gets the AppPerformance counters based on  
		/// their category type. 
		/// </summary>
		/// <returns>string containing all AppPerformance counters with number of instances and values</returns>
		public static string GetCounters(PerformanceCategoryType categoryType)
		{
			AppPerformance p;
			string r = string.Empty;

			// A type that is neither TECHNICAL nor BUSINESS returns an empty string.
			if(categoryType == PerformanceCategoryType.TECHNICAL)
			{
				for(int i=0; i<AppPerformance.m_appPerfList.Count(); i++)
				{
					p = (AppPerformance) AppPerformance.m_appPerfList[i];
					r =  r + p.GetAppCounters();
				}
			}
			else if(categoryType == PerformanceCategoryType.BUSINESS)
			{
				//BUSINESS related counters
				for(int j=0; j<AppPerformance.m_appBusinessPerfList.Count(); j++)
				{
					p = (AppPerformance) AppPerformance.m_appBusinessPerfList[j];
					r =  r + p.GetAppCounters();
				}
			}
			return r;
			
		}

		static AppPerformance()
		{
			AppPerformance.m_appPerfList = StoreFactory.CreateListStore(string.Empty, true, typeof(AppPerformance));
			AppPerformance.m_appBusinessPerfList = StoreFactory.CreateListStore(string.Empty, true, typeof(AppPerformance));
			AppPerformance.m_lock = new CustomRWLock();
			// Monitoring starts switched on. Both lists and the lock exist before any instance
			// constructor runs, which the constructors' Add calls depend on.
			AppPerformance.m_Enabled = true;
		}
	}
}
