/*
 * Row shape for table entities: a partition key, a row key and a timestamp.
 */
using System;
using System.Data.Services.Common;

namespace CloudStorage.API.Entities
{
    public interface IEntity
    {
        DateTime Timestamp { get; set; }
        string PartitionKey { get; set; }
        string RowKey { get; set; }
    }
}
