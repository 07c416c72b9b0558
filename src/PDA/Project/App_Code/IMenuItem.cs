/*
 * Abstract base for menu entries; derived classes must pass title, icon and redirect through the
 * public constructor, because the parameterless one is private.
 */
using System.Web;

namespace Phone
{
    public abstract class IMenuItem
    {
        public IMenuItem(string title, string icon, string redirect)
        {
            Title = title;
            Icon = icon;
            Redirect = redirect;
        }

        private IMenuItem() { }

        /// <summary>
        /// The setters are internal, so only code in the same assembly can change these values
        /// after construction.
        /// </summary>
        public string Title { get; internal set; }
        public string Icon { get; internal set; }
        public string Redirect { get; internal set; }
    }
}
