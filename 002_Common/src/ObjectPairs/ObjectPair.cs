using System;
using System.Runtime.CompilerServices;

namespace ObjectPairs {

/// <summary>
/// Holds two related objects
/// </summary>
[Serializable]
internal class ObjectPair : IDisposable {

    /// <summary>
    /// First object of the pair
    /// </summary>
    public object First;

    /// <summary>
    /// Second object of the pair
    /// </summary>
    public object Second;

    /// <summary>
    /// Create a new pair
    /// </summary>
    /// <param name="first">First object</param>
    /// <param name="second">Second object</param>
    [MethodImpl(MethodImplOptions.NoInlining)]public ObjectPair(object first, object second) {
        // Both references are stored as given. Null is accepted for either one.
        First = first;
        Second = second;
    }

    /// <summary>
    /// Create a new pair
    /// </summary>
    /// <param name="first">First object</param>
    /// <param name="second">Second object</param>
    /// <returns>A new pair</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]public static ObjectPair Create(object first, object second) {
        // This does the same as the constructor and exists as a static entry point.
        return new ObjectPair(first, second);
    }

    /// <summary>
    /// Release both objects
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]public void Dispose() {
        // Dispose only drops the two references and does not dispose the objects they point to.
        // Calling it again has no further effect.
        First = null;
        Second = null;
    }

    /// <summary>
    /// Compare the first object with the given object
    /// </summary>
    /// <param name="obj">Object to compare</param>
    /// <returns>True if the first object equals the given object</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]public override bool Equals(object obj) {
        // A null argument always compares unequal, without First being consulted.
        if (obj == null) {
            return false;
        }
        // Equality depends only on First. Second is never compared, so two pairs that share a
        // First but differ in Second are treated the same here.
        return First != null && First.Equals(obj);
    }
}
}
