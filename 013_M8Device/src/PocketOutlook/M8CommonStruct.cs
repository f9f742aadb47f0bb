/*
 * Change kinds for items, and a result code paired with an item ID.
 */
namespace M8Device.PocketOutlook
{
      public enum ChangeMode
      {
            Added = 0,
            Deleted =1,
            Modified =2,
            UnModified =3,
      };

      public struct DataResult
      {
            public int Result;
            public int ID;
      }
}
