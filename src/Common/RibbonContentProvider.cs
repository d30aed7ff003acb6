/*
 * Declares two small contracts: one exposing an already resolved content object and one exposing a
 * settable UID string.
 */
using EvnoTec.Windows;

namespace EvnoTec.Private.Windows
{
    internal interface IContentResolver
    {
        object ResolvedContent { get; }
    }
    [PrivateUseOnly]
    public interface IRibbonContentUid
    {
        [PrivateUseOnly]
        string UID { get; set; }
    }
}
