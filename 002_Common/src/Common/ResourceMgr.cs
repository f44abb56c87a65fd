/*
 * Hands out a cached wrapper around a .NET ResourceManager and looks up strings through it.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;

namespace Common
{
	public class ResourceMgr
	{
		private ResourceManager _manager;

		private static IDictionary _cache = new ListDictionary();

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ResourceMgr(ResourceManager manager)
		{
			this._manager = manager;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ResourceMgr GetResourceManager(string name)
		{
			Assembly executingAssembly = Assembly.GetExecutingAssembly();
			ResourceMgr resourceMgr;
			// The cache key is the assembly holding this class, not the name, so after the first
			// call every later call returns the first wrapper whatever name it passes.
			if (!ResourceMgr._cache.Contains(executingAssembly))
			{
				// Resources are looked up in the caller's assembly under the given base name.
				ResourceMgr resourceManager = new ResourceMgr(new ResourceManager(name, Assembly.GetCallingAssembly()));
				ResourceMgr._cache[executingAssembly] = resourceManager;
				resourceMgr = resourceManager;
			}
			else
			{
				resourceMgr = (ResourceMgr)ResourceMgr._cache[executingAssembly];
			}
			return resourceMgr;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetString(string name)
		{
			return this._manager.GetString(name);
		}
	}
}
