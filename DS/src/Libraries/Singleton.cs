using System;
using System.Web;

namespace DS.Libraries
{
	/// <summary>
	/// Instantiates 1 instance of the desired object. Thread-safe.
	/// Example usage: var ds = Singleton(DateService).Instance;
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public class Singleton<T> where T : new()
	{
		private static object _synclock = new Object();

		public static T Instance
		{
			get
			{
				lock (_synclock)
				{
					return instance;
				}
			}
		}

		private static readonly T instance;

		/// <summary>
		/// Value types get default(T), and reference types get one new T() per closed type.
		/// </summary>
		static Singleton()
		{
			if (null != default(T))
			{
				instance = default(T);
			}
			else
			{
				instance = new T();
			}
		}
	}
	//end of Singleton
}
