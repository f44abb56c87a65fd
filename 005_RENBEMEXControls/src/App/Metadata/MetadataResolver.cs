/*
 * Resolves metadata tokens to runtime type and field handles within the module that contains this
 * class. The static constructor captures that module's handle once, before any member is used.
 * GetTypeHandle and GetFieldHandle then pass tokens to it. The remaining members are one-line
 * reflection wrappers used by that constructor, or constant predicates.
 */
namespace App.Metadata {
    using System;
    using System.Security;
    
    internal partial class MetadataResolver {
        
        /// <summary>
        /// Set only by the static constructor; every token lookup in this class reads it, so tokens
        /// must belong to this module.
        /// </summary>
        internal static ModuleHandle ModuleHandle;
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle GetTypeHandle(int token) {
            return ModuleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static RuntimeFieldHandle GetFieldHandle(int token) {
            return ModuleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MetadataResolver() {
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static MetadataResolver() {
            // Goes from this class's type handle to its Type, then its Assembly, takes the first
            // entry of GetModules and stores that module's handle; for a single-module assembly
            // this is its only module.
            ModuleHandle = GetModuleHandle(((object[])(GetModules2(GetTypeFromHandle(typeof(MetadataResolver).TypeHandle).Assembly)))[0]);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsEnabled() {
            return true;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsDisabled() {
            return false;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Type GetTypeFromHandle(RuntimeTypeHandle handle) {
            return Type.GetTypeFromHandle(handle);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetModules2(object assembly) {
            // Returns a Module[] typed as object; the static constructor casts it back to object[]
            // so it can index it.
            return ((System.Reflection.Assembly)(assembly)).GetModules();
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static ModuleHandle GetModuleHandle(object module) {
            // Casts the argument to Module, so passing any other type throws InvalidCastException.
            return ((System.Reflection.Module)(module)).ModuleHandle;
        }
    }
}
