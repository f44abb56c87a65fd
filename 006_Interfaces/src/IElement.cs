using System;
using DataTypes;

namespace Interfaces
{
    /// <summary>
    /// Summary description for IElement.
    /// </summary>
    public interface IElement : IDisposable
    {
        void Initialize();
        void Start();
        void Stop();
        /// <summary>
        /// Current lifecycle state, changed by Initialize, Start and Stop.
        /// </summary>
        COMPONENTSTATE ElementState{get;}
    }
}
