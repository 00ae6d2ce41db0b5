/*
 * Has the tab control create a SuperTabItem as the tab for each bound item, while an item that
 * already is a SuperTabItem serves as its own tab.
 */
using System.Windows;
using System.Windows.Controls;

namespace DevComponents.WpfEditors
{
    /// <summary>
    /// Tab control whose tabs are SuperTabItems.
    /// </summary>
    public class SuperTabControl : TabControl
    {
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new SuperTabItem();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is SuperTabItem;
        }
    }
}
