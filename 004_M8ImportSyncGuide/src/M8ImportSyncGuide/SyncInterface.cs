using System;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("PriviZo.Tests")]

namespace M8ImportSyncGuide
{
    /// <summary>
    /// 一类数据的导入：Sync 逐条写入手机，每条之后发 SyncProgress（处理者置 Cancel 即停止），结束时发 SyncCompleted。
    /// </summary>
    public interface SyncInterface
    {
        event EventHandler<SyncProgressEventArgs> SyncProgress;
        event EventHandler<SyncCompletedEventArgs> SyncCompleted;

        void Sync();
    }
}
