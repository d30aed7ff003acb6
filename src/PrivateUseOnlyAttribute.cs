using System;

namespace EvnoTec.Windows
{
    /// <summary>
    /// Functionalities marked with this attribute are reserved for framework use and are not for 3rd party 
    /// developers to use.   
    /// </summary>
    [AttributeUsage(AttributeTargets.All, Inherited = true, AllowMultiple = true)]
    internal sealed class PrivateUseOnlyAttribute : Attribute
    {
    }
}
