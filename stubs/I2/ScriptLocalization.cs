// Stand-in for I2 Localization (I2.Loc): term lookup; with no translation source loaded, a term reads as its own key.
namespace I2.Loc
{
	public static class ScriptLocalization
	{
		/// <summary>The translation of the term in the current language. No language source ships with the
		/// game's scripts, so every term is untranslated and reads as the term itself.</summary>
		public static string Get (string Term)
		{
			return Term;
		}
	}
}
