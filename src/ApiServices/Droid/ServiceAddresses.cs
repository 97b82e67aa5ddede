using System;

namespace ApiServices.Droid
{
	/// <summary>
	/// Outside addresses that a setting may replace: the environment variable of that name when it
	/// is set and not empty, else the address the code names.
	/// </summary>
	public static class ServiceAddresses
	{
		public static string Get(string name, string fallback)
		{
			var value = Environment.GetEnvironmentVariable(name);
			return string.IsNullOrEmpty(value) ? fallback : value;
		}
	}
}
