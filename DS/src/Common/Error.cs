/*
 * Pairs an error key with its message; the constructor sets both and they stay writable.
 */
namespace DS.Common
{
    public class Error
    {
        public string Key { get; set; }
        public string ErrorMessage { get; set; }

        public Error(string key, string errorMessage)
        {
            this.Key = key;
            this.ErrorMessage = errorMessage;
        }
    }
}
