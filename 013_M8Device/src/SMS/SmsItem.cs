/*
 * Holds one SMS message with its number, type, content, time and send state, plus internal flags
 * that an SmsItemCollection uses to track whether the item is new, added, changed or deleted. The
 * item does no device work itself: Update and the index-based Delete only raise the itemAdded,
 * itemChanged or itemRemoved events, passing the item's position in its parent and its ID, and
 * whoever handles those events does the rest.
 */
using System;

namespace M8Device.SMS
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "int", Justification = "The ItemId names is appropriate in context")]
    /// <summary>
    /// SMS item.
    /// </summary>
    public class SmsItem
    {
        internal bool editing;
        private int itemId;
        internal bool isAdded;
        internal bool isNew;
        internal bool isDeleted;
        internal bool isChanged;
        /// <summary>
        /// SmsItemCollection父集合
        /// </summary>
        internal SmsItemCollection parent;
        /// <summary>
        /// 电话号码
        /// </summary>
        public virtual string MobileNumber
        {
            get { return mobileNumber; }
            set { mobileNumber = value; }
        }
        /// <summary>
        /// 短息类型:接受短信站或发送短信
        /// </summary>
        public SmsType SmsType
        {
            get { return smsType; }
            set { smsType = value; }
        }
        /// <summary>
        /// 短信息的内容
        /// </summary>
        public string Content
        {
            get { return content; }
            set { content = value; }
        }
        private DateTime? time = null;
        /// <summary>
        /// 短信发送时间
        /// </summary>
        public DateTime? Time
        {
            get { return time; }
            set { time = value; }
        }
        /// <summary>
        /// 短信发送状态
        /// </summary>
        public SmsSendState SendState
        {
            get { return sendState; }
            set { sendState = value; }
        }


        // internal字段
        #region  internalField...
        internal string mobileNumber = String.Empty;
        private SmsType smsType = SmsType.SMS;
        private string content = String.Empty;
        private SmsSendState sendState = SmsSendState.Fail;
        #endregion

        /// <summary>
        /// Only code in the same assembly can create items; each starts marked new, not added and
        /// unchanged.
        /// </summary>
        internal SmsItem()
        {
            editing = false;
            isAdded = false;
            isChanged = false;
            isNew = true;
        }

        public delegate void ItemEventHandler(object sender, ItemEventArgs e);

        // events & delegates
        #region Events...

        [field: NonSerialized]
        public event ItemEventHandler itemAdded;

        [field: NonSerialized]
        public event ItemEventHandler itemChanged;

        [field: NonSerialized]
        public event ItemEventHandler itemRemoved;
        #endregion

        // Internal methods
        #region Internal Methods...
        /// <summary>
        /// 删除pim item，该方法内部调用
        /// </summary>
        /// <param name="index"></param>
        protected internal void Delete(int index)
        {
            // Raises itemRemoved with the given index and this item's ID and nothing else; with no
            // handler attached it does nothing.
            if (itemRemoved != null)
            {
                itemRemoved(this, new ItemEventArgs(index, this.itemId));
            }
        }

        #endregion
        // Public methods
        #region Public Methods...
        // Virtual methods to implement
        #region virtual Methods...
        /// <summary>
        /// 该虚方法现在没用
        /// </summary>
        /// <returns></returns>
        public virtual bool Delete()
        {
            return true;
        }

        /// <summary>
        /// 更新短信，触发新增或修改事件
        /// </summary>
        /// <returns></returns>
        public virtual bool Update()
        {
            // Update requires the item to be in a collection; parent is also read below, so it
            // must be set as well.
            if (!this.isAdded)
            {
                throw new Exception("Cannot Update a SimItem that has not been Added to a Collection");
            }

            // A new item raises itemAdded with IsConnWithDevice set. isNew is cleared only when a
            // handler is attached, so without one the next Update treats the item as new again.
            if (this.isNew)
            {
                if (itemAdded != null)
                {
                    ItemEventArgs args =
                      new ItemEventArgs(parent.IndexOf(this), this.itemId);
                    args.IsConnWithDevice = true;
                    itemAdded(this, args);

                    // set isNew to false now, as we have successfully updated
                    this.isNew = false;
                }
            }
            else
            {
                // An item already sent raises itemChanged instead, without IsConnWithDevice being
                // set.
                if (itemChanged != null)
                    itemChanged(this, new ItemEventArgs(parent.IndexOf(this), this.itemId));
            }
            return true;
        }
        #endregion

        #endregion
        /// <summary>
        /// 短信标示ID
        /// </summary>
        public int ItemId
        {
            get { return itemId; }
            set { itemId = value; }
        }
        /// <summary>
        /// 该虚方法现在没用
        /// </summary>
        /// <returns></returns>
        public virtual bool Send()
        {
            return true;
        }
    }

}
