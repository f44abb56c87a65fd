/*
 * One part of CsvIsoDS, whose parameterless constructor body just calls the static
 * InitializeRuntime, which has an empty body here.
 */
using System.Windows.Forms;

using System.Runtime.CompilerServices;
using Microsoft.CSharp;

using Common;


public partial class CsvIsoDS 
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public CsvIsoDS()
    {
        InitializeRuntime();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void InitializeRuntime()
    {
    }

}
