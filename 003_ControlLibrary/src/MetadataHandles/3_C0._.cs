/*
 * Resolves runtime type and field handles from metadata tokens against the module of the assembly
 * that contains MetadataResolver. The static constructor captures that module's handle once,
 * before any member is used, and both lookups rely on it.
 */
namespace MetadataHandles
{
    using System.Runtime;

    internal partial class MetadataResolver {
        internal static System.RuntimeTypeHandle GetRuntimeTypeHandle(int token) { return ModuleHandle.GetRuntimeTypeHandleFromMetadataToken(token); }
        internal static System.RuntimeFieldHandle GetRuntimeFieldHandle(int token) { return ModuleHandle.GetRuntimeFieldHandleFromMetadataToken(token); }

        internal static System.ModuleHandle ModuleHandle;

        public MetadataResolver() {
        }

        static MetadataResolver() {
            // Only the first module that GetModules returns is used, so every token is resolved
            // within that module.
            ModuleHandle = GetModuleHandle(((object[])GetAssemblyModules(GetTypeFromHandle(typeof(MetadataResolver).TypeHandle).Assembly))[0]);
        }
        /// <summary>
        /// These return constants and read no state.
        /// </summary>
        internal static bool AlwaysTrue() { return true; }
        internal static bool AlwaysFalse() { return false; }
        internal static System.Type GetTypeFromHandle(System.RuntimeTypeHandle e) { return System.Type.GetTypeFromHandle(e); }
        internal static object GetAssemblyModules(object e) { return ((System.Reflection.Assembly)e).GetModules(); }
        internal static System.ModuleHandle GetModuleHandle(object e) { return ((System.Reflection.Module)e).ModuleHandle; }
    }
}
