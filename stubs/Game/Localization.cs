// Stand-in for the game's Localization: the word for each $key.
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class Localization
{
	private readonly Dictionary<string, string> m_words = new Dictionary<string, string>();

	public static Localization instance { get; } = new Localization();

	public void AddWord(string key, string word) => m_words[key] = word;

	public string Localize(string text) =>
		Regex.Replace(text, @"\$(\w+)", match => m_words.GetValueOrDefault(match.Groups[1].Value, match.Value));
}
