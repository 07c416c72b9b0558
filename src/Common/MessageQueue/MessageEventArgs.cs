/*
 * Carries event data: a title and body pair of strings, or a decimal item ID. Both start as empty
 * strings or 0 rather than null.
 */
using System;

namespace Comm
{
    public class MessageEventArgs : EventArgs
    {
        private string mgMessageTitle;
        private string mhMessageBody;
        public MessageEventArgs()
        {
            MessageBody = "";
            MessageTitle = "";
        }
        public string MessageTitle
        {
            get { return this.mgMessageTitle; }
            set { this.mgMessageTitle = value; }
        }

        public string MessageBody
        {
            get { return this.mhMessageBody; }
            set { this.mhMessageBody = value; }
        }
    }
    public class ItemsChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Decimal is used as the stored type, so an ID of 0 is indistinguishable from one left
        /// unset.
        /// </summary>
        private decimal miID;
        public ItemsChangedEventArgs()
        {
            ID = 0;
        }
        public decimal ID
        {
            get { return this.miID; }
            set { this.miID = value; }
        }
    }
}
