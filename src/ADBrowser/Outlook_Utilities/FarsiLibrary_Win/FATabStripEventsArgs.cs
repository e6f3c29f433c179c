/*
 * Event-argument types for tab strip item events. The closing arguments carry the item and a
 * Cancel flag that starts false and that a handler can set. The changed arguments carry an item
 * and the kind of change.
 */
using System;

namespace FarsiLibrary.Win
{
    public class TabStripItemClosingEventArgs : EventArgs
    {
        private bool _cancel;
        private FATabStripItem _item;

        public TabStripItemClosingEventArgs(FATabStripItem item)
        {
            _cancel = false;
            _item = item;
        }

        public FATabStripItem Item
        {
            get { return _item; }
            set { _item = value; }
        }

        public bool Cancel
        {
            get { return _cancel; }
            set { _cancel = value; }
        }
    }

    /// <summary>
    /// Unlike the closing arguments, both values are set only in the constructor and exposed
    /// read-only.
    /// </summary>
    public class TabStripItemChangedEventArgs : EventArgs
    {
        private FATabStripItem itm;
        private FATabStripItemChangeTypes changeType;

        public TabStripItemChangedEventArgs(FATabStripItem item, FATabStripItemChangeTypes type)
        {
            changeType = type;
            itm = item;
        }

        public FATabStripItemChangeTypes ChangeType
        {
            get { return changeType; }
        }

        public FATabStripItem Item
        {
            get { return itm; }
        }
    }
}
