/*
 * Extends CollectionBase so that clears, inserts and removals done through the List view raise a
 * before event and an after event that subscribers can watch. CollectionBase calls the On* hooks
 * around each change. Each hook raises its event only when a handler is attached, and passes the
 * index and item for inserts and removals. Replacing an item by index goes through OnSet, which is
 * not overridden, so it raises none of these events.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace TALVENO.ModelAid
{
    #region 委托定义
    public delegate void CollectionClear();
    public delegate void CollectionChange(int index, object value);
    #endregion

    public class CollectionWithEventsModelAid : CollectionBase
    {
        #region event-members
        public event CollectionClear Clearing;//清理之前
        public event CollectionClear Cleared;//清理之后

        public event CollectionChange Inserting;//插入之前
        public event CollectionChange Inserted;//插入之后

        public event CollectionChange Removing;//移除之前
        public event CollectionChange Removed;//移除之后
        #endregion

        #region override
        //清理时发生
        protected override void OnClear()
        {
            // A handler that throws here stops the clear before any item is removed.
            if (Clearing != null)
                Clearing();
        }
        //清理完成时发生
        protected override void OnClearComplete()
        {
            if (Cleared != null)
                Cleared();
        }
        //插入时发生
        protected override void OnInsert(int index, object value)
        {
            if (Inserting != null)
                Inserting(index, value);
        }
        //插入完成时发生
        protected override void OnInsertComplete(int index, object value)
        {
            // If a handler here throws, CollectionBase takes the new item back out before the
            // exception propagates.
            if (Inserted != null)
                Inserted(index, value);
        }
        //移除时发生
        protected override void OnRemove(int index, object value)
        {
            if (Removing != null)
                Removing(index, value);
        }
        //移除完成时发生
        protected override void OnRemoveComplete(int index, object value)
        {
            if (Removed != null)
                Removed(index, value);
        }
        #endregion

        #region methods
        /// <summary>
        /// This is protected, so outside code uses the typed IndexOf of a derived collection.
        /// </summary>
        protected int IndexOf(object value)
        {
            return List.IndexOf(value);
        }
        #endregion
    }
}
