/*
 * Declares two handler signatures that take a sender plus either item-change or message event
 * arguments.
 */
namespace Comm
{
    public delegate void ItemsChanged(object sender, ItemsChangedEventArgs args);
    public delegate void deleMessage(object sender, MessageEventArgs args);
}
