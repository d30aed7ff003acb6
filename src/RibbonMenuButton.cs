/*
 * Configures a list button as a plain menu button: menu style, split mode off, and not tied to the
 * list's current item.
 */
#region Usings

using System.Collections.Specialized;
using EvnoTec.Private.Windows;

#endregion

namespace EvnoTec.Windows
{
    [PublicApi()]
    public class RibbonMenuButton : RibbonListButton
    {
        public RibbonMenuButton()
        {
            this.ListButtonStyle = RibbonListButtonStyle.MenuButton;

            // Both are turned off after the style is set, so the button opens its list instead of
            // also tracking or invoking a current entry.
            this.IsSynchronizedWithCurrentItem = false;
            this.IsSplit = false;

            this.Items.CollectionChanged += new NotifyCollectionChangedEventHandler(Items_CollectionChanged);
        }

        private void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
        }
    }
}
