/*
 * Well-known names for the default queue, blob and table account exports, compared by
 * case-sensitive equality.
 */
namespace CloudStorage.API
{
    public static class StorageAccountInfoNames 
    {
        /// <summary>
        /// Each value spells out its own constant's full path, which keeps the three names
        /// distinct.
        /// </summary>
        public const string DefaultQueueStorageAccountInfo = "CloudStorage.API.StorageAccountInfoNames.DefaultQueueStorageAccountInfo";
        public const string DefaultBlobStorageAccountInfo  = "CloudStorage.API.StorageAccountInfoNames.DefaultBlobStorageAccountInfo";
        public const string DefaultTableStorageAccountInfo = "CloudStorage.API.StorageAccountInfoNames.DefaultTableStorageAccountInfo";
    }
}
