/*
 * Names the fields of a short-message item; values are implicit, MobileNumber 0 through AutoIndex
 * 10, so inserting a member renumbers later ones.
 */
using System;

namespace M8Device.SMS
{
      /// <summary>
      /// 短信项编辑
      /// </summary>
      public enum AlvalorSmsField
      {
            MobileNumber,
            SendState,

            SendRecvFlag,		              // Send or Recv?

            Type,

            Time,

            Content,
            NetTime,
            ExtraInfo,
            GroupName,
            ItemID,
            AutoIndex,
      }
}
