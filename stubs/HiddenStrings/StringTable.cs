// Stand-in for the protector's string runtime (see ../../README.md, "Stubs").
// The product's numbered string look-ups hide their text; this stand-in holds none of it
// and returns a marker made from the id alone, the same for every caller.
namespace HiddenStrings
{
    public static class StringTable
    {
        public static string GetString(int id)
        {
            return "S" + id;
        }

        /// <summary>
        /// The protector's gate: passes only when every function asked for is among those granted
        /// (the caller hands in what its licence grants). Asking for no function passes.
        /// </summary>
        public static bool Check(int functions, int granted)
        {
            return (functions & granted) == functions;
        }
    }
}
