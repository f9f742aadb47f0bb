/*
 * Keeps a list of SmsItem objects and turns each item's own add, change and remove events into
 * ListChanged notifications for whoever watches the list. Add wires an item to three private
 * handlers and reports it straight away. Between BeginEdit and EndEdit those handlers only set
 * flags on the item instead of raising events. EndEdit then reports the flagged items in one pass:
 * first deletions through DoBulkDelete, then additions and changes through DoBulkUpdate. Import
 * and export events are forwarded through the internal Raise methods.
 */
namespace M8Device.SMS
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    #region SmsItem集合

    /// <summary>
    /// SmsItem集合
    /// </summary>
    public class SmsItemCollection : List<SmsItem>, IDisposable
    {
        #region Members
        /// <summary>
        /// Set once by Dispose(bool) so that a second dispose call does nothing.
        /// </summary>
        private bool disposed = false;
        /// <summary>
        /// Checked only by AddNew; Add ignores it.
        /// </summary>
        private bool allowNew = true;
        /// <summary>
        /// Volatile because the setter below can change it outside the lock taken by BeginEdit and
        /// EndEdit.
        /// </summary>
        private volatile bool isBeingEdited = false;
        #endregion

        #region Property
        /// <summary>
        /// Gets or sets a value indicating whether allow add
        /// </summary>
        public bool AllowNew
        {
            get { return allowNew; }
            set { allowNew = value; }
        }

        /// <summary>
        /// 获得或设置值，该值指示此项是否正在编辑
        /// </summary>
        public bool IsBeingEdited
        {
            get { return isBeingEdited; }
            // Setting this to false directly skips the bulk notifications that EndEdit sends, so
            // flags set during the edit stay unreported.
            set { isBeingEdited = value; }
        }
        #endregion

        #region Event
        /// <summary>
        /// 列表已改变事件
        /// </summary>
        public event ListItemChangedEventHandler ListChanged;

        /// <summary>
        /// 导入事件
        /// </summary>
        public event EventHandler<ImOrExportEventArgs> ImportEvent;

        /// <summary>
        /// 导出事件
        /// </summary>
        public event EventHandler<ImOrExportEventArgs> ExportEvent;
        #endregion

        #region Constructor
        /// <summary>
        /// 构造函数
        /// </summary>
        internal SmsItemCollection()
        {
        }
        #endregion

        #region Function
        private void item_itemAdded(object sender, ItemEventArgs e)
        {
            // Outside an edit the notification goes out at once and carries the item's
            // IsConnWithDevice value.
            if (!isBeingEdited)
            {
                if (this.ListChanged != null)
                {
                    ListItemChangedEventArgs args =
                        new ListItemChangedEventArgs(ListChangedType.ItemAdded, e.Index, e.ID);
                    args.IsConnWithDevice = e.IsConnWithDevice;
                    this.ListChanged(this, args);
                }
            }
            else
            {
                // During an edit the add is only recorded as a change on the item at e.Index.
                // DoBulkUpdate reports it later as ItemAdded if the item is new, otherwise as
                // ItemChanged.
                this[e.Index].isChanged = true;
            }
        }

        private void item_itemChanged(object sender, ItemEventArgs e)
        {
            if (!isBeingEdited)
            {
                if (this.ListChanged != null)
                {
                    ListItemChangedEventArgs args =
                        new ListItemChangedEventArgs(ListChangedType.ItemChanged, e.Index, e.ID);
                    args.IsConnWithDevice = e.IsConnWithDevice;
                    this.ListChanged(this, args);
                }
            }
            else
            {
                // The change is deferred until EndEdit, when DoBulkUpdate reports it.
                this[e.Index].isChanged = true;
            }
        }

        private void item_itemRemoved(object sender, ItemEventArgs e)
        {
            // An out-of-range index is ignored without any event; with Count 3, an index of 3 or
            // -1 does nothing.
            if (e.Index >= 0 && e.Index < this.Count)
            {
                // The item is removed before the event is raised, so handlers see the list without
                // it, and the reported index is where the item used to be.
                if (!isBeingEdited)
                {
                    // 从集合中删除
                    this.RemoveAt(e.Index);

                    if (ListChanged != null)
                    {
                        ListItemChangedEventArgs args =
                            new ListItemChangedEventArgs(ListChangedType.ItemDeleted, e.Index, e.ID);
                        this.ListChanged(this, args);
                    }
                }
                else
                {
                    // During an edit the item stays in the list and is only flagged; DoBulkDelete
                    // reports it when EndEdit runs.
                    this[e.Index].isDeleted = true;
                }
            }
        }
        #endregion

        #region Internal Function
        /// <summary>
        /// Passes the caller's sender through unchanged rather than this collection.
        /// </summary>
        internal void RaiseImportEvent(object sender, ImOrExportEventArgs e)
        {
            if (this.ImportEvent != null)
            {
                this.ImportEvent(sender, e);
            }
        }

        /// <summary>
        /// 触发导出事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">参数</param>
        internal void RaiseExportEvent(object sender, ImOrExportEventArgs e)
        {
            if (this.ExportEvent != null)
            {
                this.ExportEvent(sender, e);
            }
        }
        #endregion

        #region Public Function
        /// <summary>
        /// Begins the edit on the object
        /// </summary>
        public void BeginEdit()
        {
            // Only sets the flag; the lock serializes it with EndEdit's flush.
            lock (this)
            {
                isBeingEdited = true;
            }
        }

        /// <summary>
        /// Ends the edit on the object
        /// </summary>
        public void EndEdit()
        {
            lock (this)
            {
                // Deletions are reported before additions and changes. isBeingEdited stays true
                // during both passes, so item events raised by handlers at this point are flagged
                // rather than sent.
                this.DoBulkDelete();
                this.DoBulkUpdate();

                isBeingEdited = false;
            }
        }

        /// <summary>
        /// 刷新SmsItemCollection
        /// </summary>
        /// <returns>true/false</returns>
        public virtual bool Refresh()
        {
            // Returns true here; subclasses may override it.
            return true;
        }

        /// <summary>
        /// Adds a new item to the list
        /// </summary>
        /// <returns>the object</returns>
        public object AddNew()
        {
            if (!this.AllowNew)
            {
                throw new NotSupportedException("AllowNew is False");
            }
            // When adding is allowed this creates nothing and returns null.
            return null;
        }

        /// <summary>
        /// 添加一个SmsItem
        /// </summary>
        /// <param name="item">SmsItem</param>
        new public void Add(SmsItem item)
        {
            // Contains uses the item's equality, so adding an item that is already in the list
            // does nothing and raises no event.
            if (!this.Contains(item))
            {
                item.isAdded = true;
                item.parent = this;
                // Handlers are attached before base.Add, so the item can report back to this list
                // as soon as it is in it. Because this method hides List.Add rather than
                // overriding it, a call made through a List<SmsItem> reference skips this wiring.
                item.itemAdded += new SmsItem.ItemEventHandler(item_itemAdded);
                item.itemRemoved += new SmsItem.ItemEventHandler(item_itemRemoved);
                item.itemChanged += new SmsItem.ItemEventHandler(item_itemChanged);
                base.Add(item);
                
                // Raised even during an edit, since isBeingEdited is not checked here. The index
                // is that of the new item, normally Count - 1.
                if (ListChanged != null)
                {
                    ListItemChangedEventArgs args =
                        new ListItemChangedEventArgs(ListChangedType.ItemAdded, this.IndexOf(item), item.ItemId);
                    this.ListChanged(this, args);
                }
            }
        }

        /// <summary>
        /// 把数据写入XML文件
        /// </summary>
        /// <param name="fileName">要生成XML文件的名字</param>
        /// <returns>true/false</returns>
        public virtual bool WriteXml(string fileName)
        {
            // Returns true here; subclasses may override it.
            return true;
        }

        /// <summary>
        /// 读取XML文件数据
        /// </summary>
        /// <param name="fileName">要读取XML文件的名字</param>
        /// <returns>true/false</returns>
        public virtual bool ReadXml(string fileName)
        {
            // Returns true here; subclasses may override it.
            return true;
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected internal virtual void Dispose(bool disposing)
        {
            // Only marks the collection as disposed; item handlers stay attached.
            if (!this.disposed)
            {
                this.disposed = true;
            }
        }
        #endregion

        #region 内部批处理函数

        /// <summary>
        /// 批量读取短信信息
        /// </summary>
        /// <returns>如果成功则返回true,如果失败则返回false</returns>
        internal virtual bool DoBulkRead()
        {
            // Returns true here; subclasses may override it.
            return true;
        }

        /// <summary>
        /// 对标记为删除的短信触发删除通知
        /// </summary>
        /// <returns>true/false</returns>
        internal virtual bool DoBulkDelete()
        {
            // Uses foreach over the list, so a ListChanged handler that adds or removes items
            // during this loop makes the enumerator throw InvalidOperationException.
            foreach (SmsItem item in this)
            {
                if (item.isDeleted)
                {
                    // Only sends notifications: flagged items are not removed here, and their
                    // isDeleted flag is not cleared.
                    if (ListChanged != null)
                    {
                        ListItemChangedEventArgs args =
                            new ListItemChangedEventArgs(ListChangedType.ItemDeleted, this.IndexOf(item), item.ItemId);
                        this.ListChanged(this, args);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 批量更新集合里的短信
        /// </summary>
        /// <returns>如果成功则返回true,如果失败则返回false</returns>
        internal virtual bool DoBulkUpdate()
        {
            foreach (SmsItem item in this)
            {
                // isNew takes priority, so a new item that is also flagged as changed is reported
                // only once, as ItemAdded.
                if (item.isNew)
                {
                    if (ListChanged != null)
                    {
                        ListItemChangedEventArgs args =
                            new ListItemChangedEventArgs(ListChangedType.ItemAdded, this.IndexOf(item), item.ItemId);
                        // Additions reported by the bulk pass are always marked as coming from the
                        // device connection.
                        args.IsConnWithDevice = true;
                        this.ListChanged(this, args);
                    }
                }
                else
                {
                    // The same foreach rule as DoBulkDelete applies, and isChanged is not cleared
                    // after the report.
                    if (item.isChanged)
                    {
                        if (ListChanged != null)
                        {
                            ListItemChangedEventArgs args =
                                new ListItemChangedEventArgs(ListChangedType.ItemChanged, this.IndexOf(item), item.ItemId);
                            this.ListChanged(this, args);
                        }
                    }
                }
            }
            return true;
        }
        #endregion
    }
    #endregion
}
