/*
 * Marks exports with a name that MEF stores as export metadata.
 */
using System;
using System.ComponentModel.Composition;

namespace CloudStorage.API
{
    /// <summary>
    /// MEF meta-data definition.
    /// </summary>
    [MetadataAttribute]
    public class StorageAccountInfoMetadataAttribute : Attribute
    {
        /// <summary>
        /// MEF maps this onto IStorageAccountInfoMetadata.Name because the property names match.
        /// </summary>
        public string Name { get; set; }
    }
}
