using System;

namespace DataTypes
{
    /// <summary>
    /// A message handed through the contracts of Interfaces (requests, responses and commands).
    /// </summary>
    [Serializable]
    public class Message
    {
    }
}
