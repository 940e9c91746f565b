/*
 * Builds an IBlobInfo from a name, content headers and a content stream.
 */
using System.IO;
using CloudStorage.API.Blobs;

namespace CloudStorage.Factories
{
    public interface IBlobFactory
    {
        IBlobInfo GetTransientBlob(string name, string contentEncoding, string contentType, string contentLanguage, Stream content);
    }
}
