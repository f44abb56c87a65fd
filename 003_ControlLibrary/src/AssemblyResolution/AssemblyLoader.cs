/*
 * Loads assemblies that are embedded as manifest resources when the runtime cannot find them
 * itself. EnsureInitialized creates one loader, and its constructor hooks ResolveAssembly onto the
 * current AppDomain's AssemblyResolve event. For a name not yet cached, ResolveAssembly hashes the
 * short name with MD5, reads the resource whose name is a fixed prefix plus that Base64 hash,
 * loads the bytes and caches the assembly. It then returns whatever the cache holds for the
 * requested short name, or null.
 */
namespace AssemblyResolution
{
    using System.Runtime;

    internal partial class AssemblyLoader {
        public AssemblyLoader() {
            System.AppDomain domain = (System.AppDomain)GetCurrentDomain();
            // Without this registration ResolveAssembly is never called, and each new instance
            // adds one more handler.
            AddAssemblyResolveHandler(domain, new System.ResolveEventHandler(ResolveAssembly));
        }
        internal static object GetCurrentDomain() { return System.AppDomain.CurrentDomain; }
        internal static void AddAssemblyResolveHandler(object e, object j) { ((System.AppDomain)e).AssemblyResolve += (System.ResolveEventHandler)j; }
        internal static object GetResolveName(object e) { return ((System.ResolveEventArgs)e).Name; }
        internal static object TrimString(object e) { return ((string)e).Trim(); }
        internal static object GetCachedAssembly(object e, object j) { return ((System.Collections.Hashtable)e)[j]; }
        internal static void SetUseMachineKeyStore(bool e) { System.Security.Cryptography.RSACryptoServiceProvider.UseMachineKeyStore = e; }
        internal static object GetUnicodeEncoding() { return System.Text.Encoding.Unicode; }
        internal static object GetBytes2(object e, object j) { return ((System.Text.Encoding)e).GetBytes((string)j); }
        internal static object ComputeHash2(object e, object j) { return ((System.Security.Cryptography.HashAlgorithm)e).ComputeHash((byte[])j); }
        internal static object ToBase64String(object e) { return System.Convert.ToBase64String((byte[])e); }
        internal static object ConcatStrings(object e, object j) { return string.Concat((string)e, (string)j); }
        internal static System.RuntimeTypeHandle GetResourceTypeHandle(int token) { return MetadataHandles.MetadataResolver.GetRuntimeTypeHandle(token); }
        internal static System.Type GetTypeFromRuntimeHandle(System.RuntimeTypeHandle e) { return System.Type.GetTypeFromHandle(e); }
        internal static object GetManifestResource(object e, object j) { return ((System.Reflection.Assembly)e).GetManifestResourceStream((string)j); }
        internal static object GetBaseStream(object e) { return ((System.IO.BinaryReader)e).BaseStream; }
        internal static void SetStreamPosition(object e, long j) { ((System.IO.Stream)e).Position = j; }
        internal static long GetStreamLength(object e) { return ((System.IO.Stream)e).Length; }
        internal static int ReadBytes(object e, object j, int m, int k) { return ((System.IO.BinaryReader)e).Read((byte[])j, m, k); }
        internal static void CloseReader(object e) { ((System.IO.BinaryReader)e).Close(); }
        internal static object LoadAssembly(object e) { return System.Reflection.Assembly.Load((byte[])e); }
        internal static object GetAssemblyFullName(object e) { return ((System.Reflection.Assembly)e).FullName; }
        internal static void AddToCache(object e, object j, object m) { ((System.Collections.Hashtable)e).Add(j, m); }
        internal static int IndexOfChar(object e, char j) { return ((string)e).IndexOf(j); }
        internal static object SubstringOf(object e, int j, int m) { return ((string)e).Substring(j, m); }

        internal static void EnsureInitialized()
        {
            // The flag makes repeated calls create the loader, and so register the handler, only
            // once.
            if (!initialized)
            {
                initialized = true;
                new AssemblyLoader();
            }
        }
        private System.Reflection.Assembly ResolveAssembly(object sender, System.ResolveEventArgs args)
        {
            // The cache is created on the first resolve request and outlives it, so later requests
            // reuse earlier loads.
            if (loadedAssemblies == null)
            {
                loadedAssemblies = new System.Collections.Hashtable();
            }
            if (GetCachedAssembly(loadedAssemblies, GetShortName((string)TrimString(GetResolveName(args)))) == null)
            {
                try
                {
                    // This static flag applies to all RSA providers in the process, not just this
                    // hashing step.
                    SetUseMachineKeyStore(true);
                    System.Security.Cryptography.MD5 hasher = new System.Security.Cryptography.MD5CryptoServiceProvider();
                    byte[] nameBytes = (byte[])GetBytes2(GetUnicodeEncoding(), GetShortName((string)TrimString(GetResolveName(args))));
                    // MD5 gives 16 bytes, so the part after the prefix is always 24 Base64
                    // characters, computed from the UTF-16 bytes of the short name.
                    string resourceName = (string)ConcatStrings(HiddenStrings.StringTable.GetString(6152), ToBase64String(ComputeHash2(hasher, nameBytes)));
                    // Only resources of the assembly that contains AssemblyLoader are searched,
                    // and a missing resource leaves the cache unchanged.
                    System.IO.Stream stream = (System.IO.Stream)GetManifestResource(typeof(AssemblyLoader).Assembly, resourceName);
                    if (stream != null)
                    {
                        try
                        {
                            System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
                            SetStreamPosition(GetBaseStream(reader), 0L);
                            // The buffer is sized to the whole stream and filled by a single Read
                            // from position zero.
                            byte[] buffer = new byte[GetStreamLength(stream)];
                            ReadBytes(reader, buffer, 0, buffer.Length);
                            CloseReader(reader);
                            System.Reflection.Assembly assembly = (System.Reflection.Assembly)LoadAssembly(buffer);
                            // The key comes from the loaded assembly's own full name, not from the
                            // request, so if the two short names differ the lookup below finds
                            // nothing; an existing key makes Add throw, and the empty catch drops
                            // that error.
                            AddToCache(loadedAssemblies, GetShortName((string)TrimString(GetAssemblyFullName(assembly))), assembly);
                        }
                        catch
                        {
                        }
                    }
                }
                catch (System.Exception)
                {
                }
            }
            System.Reflection.Assembly result = null; string requestedName = ""; string shortName = "";
            try
            {
                requestedName = (string)TrimString(GetResolveName(args)); shortName = GetShortName(requestedName);
                // Load errors were swallowed above, so the result is null whenever the cache lacks
                // the short name, which tells the runtime this handler could not resolve it.
                if (GetCachedAssembly(loadedAssemblies, shortName) != null) { result = (System.Reflection.Assembly)GetCachedAssembly(loadedAssemblies, shortName); }
            }
            catch
            {
            }
            return result;
        }
        /// <summary>
        /// Trims and keeps the text before the first comma, so "Foo, Culture=neutral" gives "Foo",
        /// and a name without a comma comes back only trimmed.
        /// </summary>
        private string GetShortName(string e)
        {
            string g = (string)TrimString(e); int j = IndexOfChar(g, ',');
            if (j >= 0) { g = (string)SubstringOf(g, 0, j); }
            return g;
        }

        /// <summary>
        /// A Hashtable held as object that maps short names to loaded assemblies.
        /// </summary>
        private object loadedAssemblies;
        private static bool initialized;
    }
}
