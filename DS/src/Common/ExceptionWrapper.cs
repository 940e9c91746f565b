/*
 * Exception that carries a list of errors, each with a key and a message, so several can be thrown
 * at once. BaseController.AddErrors copies them into model state, and ToString renders the
 * messages as an HTML list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DS.Common
{
	public class ExceptionWrapper : Exception
	{
		public List<Error> Errors { get; private set; }

		public ExceptionWrapper(List<Error> errors)
		{
			this.Errors = errors;
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder(string.Empty);
			sb.Append("<ul>");

			foreach (var error in Errors)
			{
				sb.AppendFormat("<li>{0}</li>", error.ErrorMessage);
			}

			sb.Append("</ul>");

			return sb.ToString();
		}
	}

	//END OF EXCEPTION WRAPPER
}
