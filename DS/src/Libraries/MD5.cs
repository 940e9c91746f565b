/*
 * Hashes text as UTF-8 with MD5 and returns the 16-byte digest as 32 lowercase hex characters. The
 * class is reached as one shared instance through Singleton.
 */
using System;
using System.Linq;
using System.Web;
using System.Security.Cryptography;
using System.Text;

namespace DS.Libraries
{
	public class MD5: Singleton<MD5>
	{
		public string GetMD5Hash(string input)
		{
			var md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();

			var data = System.Text.Encoding.UTF8.GetBytes(input);
			data = md5.ComputeHash(data);

			var ret = new StringBuilder();
			foreach (var b in data)
				ret.Append(b.ToString("x2").ToLower());

			return ret.ToString();
		}
	}
}
