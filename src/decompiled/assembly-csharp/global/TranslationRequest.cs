/*
 * Carries one translation request: term, source text and language, targets and results.
 */
namespace I2.Loc
{
	public struct TranslationRequest
	{
		public string Term;

		public string Text;

		public string LanguageCode;

		public string[] TargetLanguagesCode;

		public string[] Results;
	}
}
