/*
 * Declares shared I2.Loc types: interfaces for looking up parameter values and loading bundle
 * assets, enums for term kinds and spreadsheet updates, auto-translation flags and a translation
 * request struct.
 */
using System;

namespace I2.Loc
{
	public interface ILocalizationParamsManager
	{
		string GetParameterValue(string Param);
	}

	public interface IResourceManager_Bundles
	{
		T LoadFromBundle<T>(string path) where T : UnityEngine.Object;
	}

	public enum eTermType
	{
		Text,
		Font,
		Texture,
		AudioClip,
		GameObject,
		Sprite,
		Material,
		Object
	}

	public enum eLanguageDataFlags
	{
		/// <summary>
		/// This is the only named value, so zero, the default, has no name here.
		/// </summary>
		DISABLED	= 1
	}

	public enum eSpreadsheetUpdateMode
	{
		None,
		Replace,
		Merge,
		AddNewTerms,
	}

	[Flags]
	public enum TranslationFlag : byte
	{
		AutoTranslated_Normal = 0x01,
		AutoTranslated_Touch  = 0x02,
		/// <summary>
		/// 0xff sets all eight bits, so it covers both Normal and Touch.
		/// </summary>
		AutoTranslated_All	  = 0xff,
	};

	public struct TranslationRequest
	{
		public string	Term;
		public string	Text;
		public string	LanguageCode;
		public string[]	TargetLanguagesCode;

		public string[] Results;
	};
}
