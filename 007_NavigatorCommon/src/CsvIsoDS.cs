using System.Windows.Forms;

using System.Runtime.CompilerServices;
using Microsoft.CSharp;

using Common;


public partial class CsvIsoDS 
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public CsvIsoDS()
    {
        // Shared setup runs first so that the call after it sees an initialized runtime.
        InitializeRuntime();
        LSBj2FqYcfN411w0JxF(this);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void InitializeRuntime()
    {
        LIvOYxsCsXOanbQeGj.fdYZQhL2uuvlTJNf9O.FyMjn1fzsEP8Y();
    }

}
