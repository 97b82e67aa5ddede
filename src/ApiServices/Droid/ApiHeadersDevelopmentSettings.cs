/*
 * Text values for request headers: the JSON content type, the en-gb language, the "Bearer" scheme,
 * an empty key, the "X-Version" header name and "v2".
 */
namespace ApiServices.Droid
{
	public class ApiHeadersDevelopmentSettings
	{
		public string SoundBoxJsonParameter = @"application/json";
		public string SoundBoxLanguage = @"en-gb";
		public string SoundBoxBear = @"Bearer";
		public string SoundBoxWebServiceApiKey = @"";
		public string SoundBoxApiHeaderVesion = @"X-Version";
		public string SoundBoxApiVersion = "v2";
	}
}
