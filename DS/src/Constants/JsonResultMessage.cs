/*
 * Status strings put in JsonModel.resultMessage to say whether a response succeeded.
 */
using System.Web;

namespace DS.Constants
{
	public static class JsonResultMessage
	{
		public static readonly string Success = "success";
		public static readonly string Failure = "failure";
	}
}
