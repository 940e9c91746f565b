/*
 * Declares blob operations within one container, each addressed by blob name. They cover whole or
 * ranged reads and uploads in one call. Uploads can also be split into blocks and committed by a
 * block list. Blobs can be copied from another account's container. Metadata can be read and
 * written, and blobs deleted.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using CloudStorage.API.Blobs;

namespace CloudStorage.API.Blobs
{
    public interface IBlobDataContext
    {
        /// <summary>
        /// Takes the name and content headers from blobInfo, and the body separately from contents.
        /// </summary>
        void PutBlob(IBlobInfo blobInfo, Stream contents);
        IBlobInfo GetBlob(string blobName);
        IBlobInfo GetBlob(string blobName, long fromByte, long toByte);
        IBlobInfo GetBlobProperties(string blobName);

        void PutBlock(string blobName, string blockId, Stream stream);
        void PutBlockList(string blobName, IEnumerable<string> blockIds);
        IEnumerable<KeyValuePair<string, long>> GetBlockList(string blobName);
        
        void CopyBlob(string blobName, string fromAccountName, string fromContainerName, string fromBlobName);
        
        NameValueCollection GetBlobMetadata(string blobName);
        void SetBlobMetadata(string blobName, NameValueCollection metadata);

        void DeleteBlob(string blobName);
    }
}
