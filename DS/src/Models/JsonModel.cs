/*
 * Adds result fields to a JsonResult subclass; each field starts empty, not null.
 */
using System.Web.Mvc;

namespace DS.Models
{
    public class JsonModel : JsonResult
    {
        public string errorMsg = string.Empty;
        public string resultMessage = string.Empty;
        public string urlHash = string.Empty;
        public string html = string.Empty;
    }
}
