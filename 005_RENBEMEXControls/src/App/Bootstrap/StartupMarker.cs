/*
 * Holds a static flag and two methods, Warmup and the constructor, that run no code when called;
 * NoInlining keeps each call a real call.
 */
namespace App.Bootstrap {
    using System.Windows.Forms;
    
    internal partial class StartupMarker {
        
        private static bool warmedUp;
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Warmup() {
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public StartupMarker() {
        }
    }
}
