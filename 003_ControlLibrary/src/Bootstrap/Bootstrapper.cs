namespace Bootstrap
{
    using System.Runtime;

    internal partial class Bootstrapper {
        internal static void Initialize() {}

        /// <summary>
        /// The new instance is handed to AIAd5SeiE2tNp5fPlpE before the constructor returns.
        /// </summary>
        public Bootstrapper() {
            AIAd5SeiE2tNp5fPlpE(this);
        }

        private static bool initialized;
    }
}
