using System;

namespace EvnoTec.Windows
{
    /// <summary>
    /// Holds the state that the ribbon components share with their host.
    /// </summary>
    [PublicApi]
    public static class ComponentManager
    {
        /// <summary>
        /// Raised when a ribbon item is initialized, so that the host can keep its item tree in step.
        /// </summary>
        [InternalUseOnly]
        public static event EventHandler<RibbonItemEventArgs> ItemInitialized;

        /// <summary>
        /// Gets or sets the cookie generator of the host; null while the host has set none.
        /// </summary>
        [InternalUseOnly]
        public static ICookieGenerator CookieGenerator { get; set; }

        /// <summary>
        /// Gets or sets whether ribbon components give their Id as their AutomationName.
        /// </summary>
        [InternalUseOnly]
        public static bool ForceAutomationIdAsAutomationName { get; set; }

        /// <summary>
        /// Gets or sets the ribbon; the first RibbonControl created registers itself here.
        /// </summary>
        [PublicApi]
        public static RibbonControl Ribbon { get; set; }

        /// <summary>
        /// Raises the ItemInitialized event for the given item.
        /// </summary>
        /// <param name="item">The initialized item.</param>
        internal static void FireItemInitializedEvent(RibbonItem item)
        {
            ItemInitialized?.Invoke(null, new RibbonItemEventArgs(item));
        }

        /// <summary>
        /// Gets a cookie for the given object from the host's cookie generator.
        /// </summary>
        /// <param name="obj">The object to get a cookie for.</param>
        /// <returns>The cookie, or null while no cookie generator is set.</returns>
        [InternalUseOnly]
        public static string GenerateCookie(object obj)
        {
            return CookieGenerator?.GenerateCookie(obj);
        }
    }
}
