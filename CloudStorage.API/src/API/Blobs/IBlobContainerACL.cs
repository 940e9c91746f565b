/*
 * Reports whether a container allows public access, with its Etag and modification time.
 */
namespace CloudStorage.API.Blobs
{
    public interface IBlobContainerACL : ICloudVersionable
    {
        bool PublicAccess { get; }
    }
}
