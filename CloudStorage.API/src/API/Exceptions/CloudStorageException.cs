using System;

namespace CloudStorage.API.Exceptions
{
    /// <summary>
    /// Failure of a cloud storage operation, carrying its cause.
    /// </summary>
    public class CloudStorageException : Exception
    {
        public CloudStorageException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
