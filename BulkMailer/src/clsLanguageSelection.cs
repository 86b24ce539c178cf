/*
 * Holds a fixed set of 25 language codes in display order and a lookup from each code to the name
 * shown for it, both built once in the constructor.
 */
using System.Collections.Generic;

namespace BulkMailer
{
	public class clsLanguageSelection
	{
		
		private List<string> m_LanguageCodes = new List<string>();
		
		/// <summary>
		/// Returns the live list rather than a copy, so changes made by a caller are seen by every
		/// other user of this instance.
		/// </summary>
		public List<string> LanguageCodes
		{
			get 
			{
				return m_LanguageCodes;
			}
		}
		
		private Dictionary<string, string> m_LanguageNames = new Dictionary<string, string>();
		
		/// <summary>
		/// The keys match LanguageCodes one to one, so any code taken from that list can be looked
		/// up here without a missing-key error.
		/// </summary>
		public Dictionary<string, string> LanguageNames
		{
			get 
			{
				return m_LanguageNames;
			}
		}
		

		/// <summary>
		/// Codes are added in alphabetical order with zh-CHS last; Dictionary.Add throws on a
		/// repeated key, so adding the same code twice would fail at construction.
		/// </summary>
		public clsLanguageSelection()
		{
			m_LanguageCodes.Add("cs");
			m_LanguageCodes.Add("da");
			m_LanguageCodes.Add("de");
			m_LanguageCodes.Add("el");
			m_LanguageCodes.Add("en");
			m_LanguageCodes.Add("es");
			m_LanguageCodes.Add("et");
			m_LanguageCodes.Add("fi");
			m_LanguageCodes.Add("fr");
			m_LanguageCodes.Add("hi");
			m_LanguageCodes.Add("hr");
			m_LanguageCodes.Add("hu");
			m_LanguageCodes.Add("is");
			m_LanguageCodes.Add("it");
			m_LanguageCodes.Add("ja");
			m_LanguageCodes.Add("nl");
			m_LanguageCodes.Add("no");
			m_LanguageCodes.Add("pt");
			m_LanguageCodes.Add("ru");
			m_LanguageCodes.Add("sk");
			m_LanguageCodes.Add("sl");
			m_LanguageCodes.Add("sv");
			m_LanguageCodes.Add("th");
			m_LanguageCodes.Add("tr");
			m_LanguageCodes.Add("zh-CHS");
			m_LanguageNames.Add("cs", "český");
			m_LanguageNames.Add("da", "danske");
			m_LanguageNames.Add("de", "deutsch");
			m_LanguageNames.Add("el", "ελληνικά");
			m_LanguageNames.Add("en", "english");
			m_LanguageNames.Add("es", "español");
			m_LanguageNames.Add("et", "eesti");
			m_LanguageNames.Add("fi", "suomalainen");
			m_LanguageNames.Add("fr", "français");
			m_LanguageNames.Add("hi", "हिंदी");
			m_LanguageNames.Add("hr", "hrvatski");
			m_LanguageNames.Add("hu", "magyar");
			m_LanguageNames.Add("is", "Icelandic");
			m_LanguageNames.Add("it", "italiano");
			m_LanguageNames.Add("ja", "日本人");
			m_LanguageNames.Add("nl", "Nederlands");
			m_LanguageNames.Add("no", "norsk");
			m_LanguageNames.Add("pt", "português");
			m_LanguageNames.Add("ru", "русский");
			m_LanguageNames.Add("sk", "slovenský");
			m_LanguageNames.Add("sl", "slovenščina");
			m_LanguageNames.Add("sv", "svenska");
			m_LanguageNames.Add("th", "ภาษาไทย");
			m_LanguageNames.Add("tr", "Türkçe");
			m_LanguageNames.Add("zh-CHS", "中国的");
		}
	}
}
