/*
 * Typed view of export metadata whose Name a lookup compares exactly.
 */
namespace CloudStorage.API
{
    public interface IStorageAccountInfoMetadata
    {
        string Name {get;}
    }
}
