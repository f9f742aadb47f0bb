using System;

namespace M8Device.PocketOutlook
{
      /// <summary>
      /// Each value names a conflict policy, and the numbers 0 to 3 are explicit. Keep them when
      /// adding policies so that stored settings still map to the same policy.
      /// </summary>
      public enum ConflictHandleType
      {
            // Delegate the responsibility of resolving conflicts to SyncML. These elements will be returned as new items by the adapter. SyncML will try to match them up against the items in the database and then merge them in the database.
            New = 0,
            // Apply the changes on the PC to the PPC database, overwriting the changes made on the PPC.
            Cover = 1,
            // Skip - Ignore the changes on the PC. Keep the changes made on the PPC.
            Skip = 2,
            // Edit - Display the changes that were made on the PC and on the PPC, so that the user can choose which changes to keep.
            Edit = 3,
      }
}
