/*
 * Drives Excel through late-bound COM calls. Open starts the application, adds a workbook and
 * keeps its active sheet, and SetCellValue and SaveAs then act on those objects, so Open must come
 * first. Dispose closes the workbook without saving and quits Excel. It then releases the sheet,
 * the workbook and the application in that order, at most once per instance.
 */
using System;
using Microsoft.VisualBasic;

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

        /// <summary>
        ///     啟動Excel，新建一個工作簿，取其當前工作表
        /// </summary>
        public void Open()
        {
            // An empty server name starts Excel on the local machine; alerts are switched off next
            // so that calls such as SaveAs do not wait on a dialog.
            xlApp = Interaction.CreateObject("Excel.Application", "");
            ((dynamic)xlApp).DisplayAlerts = false;
            xlBooks = ((dynamic)xlApp).Workbooks.Add();
            xlSheet = ((dynamic)xlBooks).ActiveSheet;
        }

        /// <summary>
        ///     寫一個單元格（行、列從1開始）
        /// </summary>
        public void SetCellValue(int row, int column, object value)
        {
            ((dynamic)xlSheet).Cells[row, column].Value2 = value;
        }

        /// <summary>
        ///     保存工作簿到文件
        /// </summary>
        public void SaveAs(string fileName)
        {
            ((dynamic)xlBooks).SaveAs(fileName);
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        protected virtual void Dispose(bool disposing)
        {
            // The flag turns a second Dispose into a no-op, so Close and Quit are never sent
            // twice.
            if (!disposed)
            {
                // 關閉工作簿並退出Excel（保存了與否，如中途取消），再依次釋放工作表、工作簿和Excel程序
                if (xlBooks != null)
                    ((dynamic)xlBooks).Close(false);
                if (xlApp != null)
                    ((dynamic)xlApp).Quit();
                CommonPlus.ReleaseComObject(ref xlSheet);
                CommonPlus.ReleaseComObject(ref xlBooks);
                CommonPlus.ReleaseComObject(ref xlApp);
                disposed = true;
            }
        }
    }
}
