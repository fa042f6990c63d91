using System;

namespace GARTARO.ResharperAnnotations
{
    /// <summary>
    /// Marks a parameter, field or return value that is never null. It only documents the
    /// contract; nothing checks it at run time.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class NotNullAttribute : Attribute
    {
    }
}
