/*
 * Initialize does nothing, and the constructor has an empty body.
 */
namespace Bootstrap
{
    using System.Runtime;

    internal partial class Bootstrapper {
        internal static void Initialize() {}

        public Bootstrapper() {
        }

        private static bool initialized;
    }
}
