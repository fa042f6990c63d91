using System;

namespace GARTARO.C1.Framework
{
    /// <summary>
    /// An object that carries an identity of its own.
    /// </summary>
    public interface IIdentifiable
    {
        Guid Id { get; }
    }
}
