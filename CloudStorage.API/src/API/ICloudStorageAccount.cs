namespace CloudStorage.API
{
    /// <summary>
    /// Common base of the blob, table and queue account clients.
    /// </summary>
    public interface ICloudStorageAccount
    {
    }
}
