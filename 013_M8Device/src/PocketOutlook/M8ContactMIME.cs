/*
 * Numbers contact property codes, contact labels and update kinds; property codes run one apart
 * from 0x1000 (CONTACTID) to 0x1010 (PICTUREIMAGE).
 */
namespace M8Device.PocketOutlook
{
      public enum M8_CONTACT_PROPERTY
      {
            CONTACTID = 0x1000,

            GROUPS = 0x1001,

            COMPANYNAME = 0x1002,


            RINGTONE = 0x1003,
            PICTURE = 0x1004,

            FIRSTNAME = 0x1005,
            LASTNAME = 0x1006,
            DISPLAYAS = 0x1007,
            BIRTHDAY = 0x1008,
            NOTE = 0x1009,

            PHONE = 0x100A,

            EMAIL = 0x100B,
            WEBPAGE = 0x100C,

            ADDRESS = 0x100D,

            QQ = 0x100E,
            MSN = 0x100F,


            PICTUREIMAGE = 0x1010,

            

      };


      /// <summary>
      /// Each label is a separate bit from 1 to 0x20, so labels can be OR-ed together, e.g. MOBILE
      /// | WORK = 9.
      /// </summary>
      public enum M8_CONTACT_LABEL
      {
            MOBILE = 1,
            PERSONAL = 2,
            HOME=4,
            WORK = 8,
            FAX = 0x10,

            OTHER = 0x20


      };


      /// <summary>
      /// Internal, so only this assembly can name it; the order differs from ChangeMode (here 1 is
      /// modified, 2 deleted), so casting between the two swaps them.
      /// </summary>
      internal enum M8_CONTACT_UPDATE
      {
            NEWITEM = 0,
            MODIFIEDITEM = 1,
            DELETEDITEM = 2,

      };


}
