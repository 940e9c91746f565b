/*
 * A page of blob listings that also carries a Delimiter string.
 */
namespace CloudStorage.API.Blobs
{
    public interface IListBlobResponse : IListResponse<IBlobInfo>
    {
        string Delimiter { get; }
    }
}
