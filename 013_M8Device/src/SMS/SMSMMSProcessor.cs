/*
 * Codes for message send or read state, message type, and read flags.
 */
namespace M8Device.SMS
{
      /// <summary>
      /// Read states and success take 0 to 2, while not sent, sending and fail take 101 to 103.
      /// </summary>
      public enum SmsSendState
      {
           
            NotSent = 101,

            Sending = 102,

            Success = 2,

            Fail = 103,

            UnRead = 0,

            Read = 1

      }


      /// <summary>
      /// Batch kinds add the BatchSend bit: SmsBatchSend 12 = SMS 8 | BatchSend 4, MMSBatchSend 5 =
      /// MMS 1 | BatchSend 4.
      /// </summary>
      public  enum SmsType
      {
            // from M8Type.SmsType
            SMS = 8,
            MMS = 1,
            VCard = 2,
            BatchSend = 4,
            SmsBatchSend = 12,
            MMSBatchSend = 5,

      }


      public enum ReadFlags : int
      {
            // MAPI_MSG_FLAG
            MSGFLAG_READ = 0x1,
            MSGFLAG_UNMODIFIED = 0x2,
            MSGFLAG_SUBMIT = 0x4,
            MSGFLAG_UNSENT = 0x8,
            MSGFLAG_HASATTACH = 0x10,
            MSGFLAG_FROMME = 0x20,
            MSGFLAG_ASSOCIATED = 0x40,
            MSGFLAG_RESEND = 0x80,
            MSGFLAG_RN_PENDING = 0x100,
            MSGFLAG_NRN_PENDING = 0x200
      }
}
