/*
 * Loads assemblies the runtime cannot find from resources embedded in this assembly. Install
 * creates one instance, whose constructor hooks OnAssemblyResolve to the current AppDomain's
 * AssemblyResolve event. On each request the handler reduces the requested name to its short name
 * and hashes it with MD5. It then opens the manifest resource named by a fixed prefix plus the
 * Base64 hash; if found, it loads the bytes as an assembly and caches it by short name. The
 * handler then answers from that cache, returning null when nothing matched.
 */
namespace App.Resources {
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Windows.Forms;
    
    internal partial class EmbeddedAssemblyLoader {
        
        /// <summary>
        /// Hashtable mapping short assembly names to loaded Assembly objects, created on the first
        /// resolve request; typed as object and cast back by the helpers.
        /// </summary>
        private object cache;
        
        /// <summary>
        /// Guards Install so only the first call registers a handler; later calls do nothing, which
        /// keeps the event from getting duplicate handlers.
        /// </summary>
        private static bool installed;
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public EmbeddedAssemblyLoader() {
            System.AppDomain currdom;
            currdom = ((System.AppDomain)(GetCurrentDomain()));
            // The delegate holds this instance, so the AppDomain event keeps the instance and its
            // cache alive after the constructor returns.
            AddAssemblyResolveHandler(currdom, new System.ResolveEventHandler(OnAssemblyResolve));
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Install() {
            if (!installed) {
                installed = true;
                new EmbeddedAssemblyLoader();
            }
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private System.Reflection.Assembly OnAssemblyResolve(object sender, System.ResolveEventArgs args) {
            // Created lazily here rather than in the constructor, so the cache exists before the
            // first lookup below.
            if ((cache == null)) {
                cache = new Hashtable();
            }
            System.Security.Cryptography.MD5 md5;
            byte[] nameBytes;
            string resourceName;
            System.IO.Stream stream;
            System.IO.BinaryReader reader;
            byte[] data;
            System.Reflection.Assembly loaded;
            // Only reads the resources when the short name is not cached yet; an assembly found
            // earlier is returned without touching the resource again.
            if ((GetCached(cache, GetShortName(((string)(TrimString(GetResolveName(args)))))) == null)) {
                try {
                    // Sets a process-wide static so RSACryptoServiceProvider key containers use
                    // the machine store; it is set on every uncached request, before the MD5
                    // provider is created.
                    SetUseMachineKeyStore(true);
                    md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                    // The short name is encoded as UTF-16 little-endian, so "Ab" becomes four
                    // bytes; the hash therefore depends on the exact case and spelling of the
                    // short name.
                    nameBytes = ((byte[])(EncodeText(GetUnicodeEncoding(), GetShortName(((string)(TrimString(GetResolveName(args))))))));
                    // MD5 yields 16 bytes, which Base64 turns into 24 characters ending in "==",
                    // appended to a prefix from the string table to form the resource name.
                    resourceName = ((string)(ConcatStrings(HiddenStrings.StringTable.GetString(2172), ToBase64(ComputeHash2(md5, nameBytes)))));
                    // GetManifestResourceStream returns null when no resource has that name; then
                    // nothing is cached and the lookup below returns null.
                    stream = ((System.IO.Stream)(GetManifestStream(typeof(EmbeddedAssemblyLoader).Assembly, resourceName)));
                    if ((stream != null)) {
                        // Any failure while reading or loading is swallowed, leaving the cache
                        // unchanged for this name.
                        try {
                            reader = new System.IO.BinaryReader(stream);
                            // Rewinds to the start so the buffer, sized to the full stream length,
                            // is filled from the first byte.
                            SetStreamPosition(GetBaseStream(reader), 0);
                            data = new byte[GetStreamLength(stream)];
                            ReadInto(reader, data, 0, data.Length);
                            // Closing the reader also closes the underlying resource stream before
                            // the bytes are loaded.
                            CloseReader(reader);
                            loaded = ((System.Reflection.Assembly)(LoadAssembly(data)));
                            AddToCache(cache, GetShortName(((string)(TrimString(GetFullName(loaded))))), loaded);
                        }
                        catch {
                        }
                    }
                }
                catch (System.Exception) {
                }
            }
            // Second phase: recomputes the short name and answers only from the cache, so a failed
            // load above still yields null instead of an exception reaching the runtime.
            string requestedName = "";
            string shortName = "";
            System.Reflection.Assembly result = null;
            try {
                requestedName = ((string)(TrimString(GetResolveName(args))));
                shortName = GetShortName(requestedName);
                if ((GetCached(cache, shortName) != null)) {
                    result = ((System.Reflection.Assembly)(GetCached(cache, shortName)));
                }
            }
            catch {
            }
            // Null tells the runtime this handler could not supply the assembly.
            return result;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string GetShortName(string name) {
            string shortName;
            shortName = ((string)(TrimString(name)));
            int comma;
            comma = IndexOfChar(shortName, ',');
            if ((comma >= 0)) {
                shortName = ((string)(Slice(shortName, 0, comma)));
            }
            return shortName;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCurrentDomain() {
            return System.AppDomain.CurrentDomain;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddAssemblyResolveHandler(object domain, object handler) {
            ((System.AppDomain)(domain)).AssemblyResolve += ((System.ResolveEventHandler)(handler));
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetResolveName(object args) {
            return ((System.ResolveEventArgs)(args)).Name;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object TrimString(object value) {
            return ((string)(value)).Trim();
        }
        
        /// <summary>
        /// Hashtable's indexer returns null for a missing key, which is how callers detect an
        /// uncached name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCached(object table, object key) {
            return ((System.Collections.Hashtable)(table))[key];
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetUseMachineKeyStore(bool value) {
            System.Security.Cryptography.RSACryptoServiceProvider.UseMachineKeyStore = value;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetUnicodeEncoding() {
            return System.Text.Encoding.Unicode;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object EncodeText(object encoding, object text) {
            return ((System.Text.Encoding)(encoding)).GetBytes(((string)(text)));
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ComputeHash2(object algorithm, object data) {
            return ((System.Security.Cryptography.HashAlgorithm)(algorithm)).ComputeHash(((byte[])(data)));
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ToBase64(object data) {
            return System.Convert.ToBase64String(((byte[])(data)));
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object first, object second) {
            return (((string)(first)) + ((string)(second)));
        }
        
        /// <summary>
        /// Resolves a type token against the module handle captured by MetadataResolver.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.RuntimeTypeHandle GetTypeHandleByToken(int token) {
            return App.Metadata.MetadataResolver.GetTypeHandle(token);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Type ResolveType(System.RuntimeTypeHandle handle) {
            return System.Type.GetTypeFromHandle(handle);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetManifestStream(object assembly, object name) {
            return ((System.Reflection.Assembly)(assembly)).GetManifestResourceStream(((string)(name)));
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBaseStream(object reader) {
            return ((System.IO.BinaryReader)(reader)).BaseStream;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetStreamPosition(object stream, long position) {
            ((System.IO.Stream)(stream)).Position = position;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static long GetStreamLength(object stream) {
            return ((System.IO.Stream)(stream)).Length;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int ReadInto(object reader, object buffer, int offset, int count) {
            return ((System.IO.BinaryReader)(reader)).Read(((byte[])(buffer)), offset, count);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CloseReader(object reader) {
            ((System.IO.BinaryReader)(reader)).Close();
        }
        
        /// <summary>
        /// Loads the assembly from its raw image bytes rather than from a file path.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object LoadAssembly(object data) {
            return System.Reflection.Assembly.Load(((byte[])(data)));
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFullName(object assembly) {
            return ((System.Reflection.Assembly)(assembly)).FullName;
        }
        
        /// <summary>
        /// Hashtable.Add throws ArgumentException if the key is already present; in
        /// OnAssemblyResolve that exception is caught and discarded.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddToCache(object table, object key, object value) {
            ((System.Collections.Hashtable)(table)).Add(key, value);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int IndexOfChar(object text, char value) {
            return ((string)(text)).IndexOf(value);
        }
        
        /// <summary>
        /// GetShortName passes the comma index as the length, so the comma itself and everything
        /// after it are dropped.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object Slice(object text, int start, int length) {
            return ((string)(text)).Substring(start, length);
        }
    }
}
