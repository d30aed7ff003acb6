using System;
using System.Collections;
using EvnoTec.Windows;

namespace EvnoTec.Private.Windows
{
    /// <summary>
    /// Helpers shared by the ribbon components.
    /// </summary>
    internal static class RibbonUtil
    {
        /// <summary>
        /// Finds the first ribbon item with the given id.
        /// </summary>
        /// <param name="id">The id to search for.</param>
        /// <param name="items">The items to search.</param>
        /// <returns>The ribbon item if found, otherwise null.</returns>
        internal static RibbonItem FindItem(string id, IEnumerable items)
        {
            return FindItem(id, items, false);
        }

        /// <summary>
        /// Finds the first ribbon item with the given id, depth first.
        /// </summary>
        /// <param name="id">The id to search for.</param>
        /// <param name="items">The items to search.</param>
        /// <param name="searchSubItems">Whether to search the children of each item as well.</param>
        /// <returns>The ribbon item if found, otherwise null.</returns>
        internal static RibbonItem FindItem(string id, IEnumerable items, bool searchSubItems)
        {
            foreach (object obj in items)
            {
                // Entries that are not a RibbonItem are skipped, so a mixed collection never
                // throws here.
                if (obj is not RibbonItem item)
                    continue;
                // Ordinal compare gives an exact, case-sensitive match. A null id matches an item
                // whose Id is also null.
                if (String.CompareOrdinal(item.Id, id) == 0)
                    return item;
                // Depth first: the children of an item are searched before its next sibling, so a
                // deep match in an earlier item wins over a later top-level one.
                if (searchSubItems && item.Children != null)
                {
                    RibbonItem foundItem = FindItem(id, item.Children, true);
                    if (foundItem != null)
                        return foundItem;
                }
            }
            return null;
        }

        /// <summary>
        /// Makes a cookie from the given values; the same values make the same cookie.
        /// </summary>
        internal static string FormatCookie(string kind, string id, string text, string name)
        {
            // For example, ("Button", "7", "Open", "File") gives "Button:7:Open:File". A null
            // argument formats as empty text.
            return String.Format("{0}:{1}:{2}:{3}", kind, id, text, name);
        }

        /// <summary>
        /// Marks a parameter as unused.
        /// </summary>
        internal static void UnreferencedParameter(object parameter)
        {
        }
    }
}
