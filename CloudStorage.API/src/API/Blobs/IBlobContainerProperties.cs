namespace CloudStorage.API.Blobs
{
    /// <summary>
    /// Container version stamp together with its metadata.
    /// </summary>
    public interface IBlobContainerProperties : ICloudVersionable, IMetadata
    {
    }
}
