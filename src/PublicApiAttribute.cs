using System;

namespace EvnoTec.Windows
{
    /// <summary>
    /// Functionalities marked with this attribute are part of the public API that 3rd party developers can use.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, Inherited = true, AllowMultiple = true)]
    internal sealed class PublicApiAttribute : Attribute
    {
    }
}
