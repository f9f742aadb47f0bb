/*
 * Progress report raised after each imported item. It carries the 1-based step, the total and a
 * text for the item, plus two flags a handler can set to stop the run. Common.Import reads Cancel
 * and Interrupt after its handlers return and stops on either one.
 */
using System;

namespace M8ImportSyncGuide
{
    public class SyncProgressEventArgs : EventArgs
    {
        // Fields
        private int step;
        private int total;
        /// <summary>
        /// Every constructor starts cancel as false; only a handler sets it.
        /// </summary>
        private bool cancel;
        private string text;
        private bool interrupt;// 标识是否中断SyncMgr处理流程 true:中断  false:不中断

        /// <summary>
        /// Defaults to step 0 of 0 with empty text and no interrupt.
        /// </summary>
        public SyncProgressEventArgs():this(0,0,string.Empty)
        {

        }

        /// <summary>
        /// This three-argument form, which Common.Import uses, always starts with Interrupt false.
        /// </summary>
        public SyncProgressEventArgs(int step, int total, string text):this(step,total,text,false)
        {

        }

        public SyncProgressEventArgs(int step,int total,string text,bool interrupt)
        {
            this.step = step;
            this.total = total;
            this.text = text;
            this.cancel = false;
            this.interrupt = interrupt;
        }

        // Properties
        public int Step
        {
            get
            {
                return this.step;
            }
            set
            {
                this.step = value;
            }
        }

        public int Total
        {
            get
            {
                return this.total;
            }
            set
            {
                this.total = value;
            }
        }

        public bool Cancel
        {
            get
            {
                return this.cancel;
            }
            set
            {
                this.cancel = value;
            }
        }

        public string Text
        {
            get
            {
                return this.text;
            }
            set
            {
                this.text = value;
            }
        }

        public bool Interrupt
        {
            get
            {
                return this.interrupt;
            }
            set
            {
                this.interrupt = value;
            }
        }
    }
}
