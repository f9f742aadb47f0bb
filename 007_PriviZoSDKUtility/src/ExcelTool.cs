using System;

namespace PriviZo.SDK.Utility
{
    /// <summary>
    ///     ExcelClient 的摘要描述。
    ///     操作Excel類
    /// </summary>
    public partial class ExcelTool
        : IDisposable
    {
        private object xlApp;
        private object xlBooks;
        private object xlSheet;
        protected bool disposed;

        public ExcelTool()
        {
            xlApp = null;
            xlBooks = null;
            xlSheet = null;
            disposed = false;
        }

        #region IDisposable Members

        public void Dispose()
        {
            // Dispose(true) runs the managed cleanup path; suppressing finalization keeps it from
            // running again from a finalizer.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // 先釋放工作表，再釋放工作簿和Excel程序
                CommonPlus.ReleaseComObject(ref xlSheet);
                CommonPlus.ReleaseComObject(ref xlBooks);
                CommonPlus.ReleaseComObject(ref xlApp);
                disposed = true;
            }
        }
    }
}
