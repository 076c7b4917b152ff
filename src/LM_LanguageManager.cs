using UnityEngine;

/// <summary>
/// Language Manager.
/// </summary>
public class LM_LanguageManager : LM_Singleton<LM_LanguageManager> 
{
	
	public delegate void OnLanguageChangedListener(Language language);
	public event OnLanguageChangedListener OnLanguageChangedEvent;
	
	private static string PREF_LANGUAGE = "pref.language";

	private bool ENABEL_FORCE_LANGUAGE = false;
	private Language FORCE_LANGUAGE;


	/// <summary>
	/// Gets the current language.
	/// </summary>
	/// <returns>Current language.</returns>
	public Language GetLanguage(){
		return (Language) PlayerPrefs.GetInt( PREF_LANGUAGE, (int) GetSystemLanguage());
	}


	/// <summary>
	/// Gets the number of language.
	/// </summary>
	/// <returns>The language count.</returns>
	public int GetLanguagesCount(){
		return System.Enum.GetNames(typeof(Language)).Length;
	}



	/// <summary>
	/// Sets the language.
	/// </summary>
	/// <param name="language">Language.</param>
	public void SetLanguage(Language language){
		PlayerPrefs.SetInt( PREF_LANGUAGE, (int) language);
		if(OnLanguageChangedEvent != null){
			OnLanguageChangedEvent.Invoke(language);
		}
	}


	/// <summary>
	/// Gets the string by key for current language.
	/// </summary>
	/// <returns>The string.</returns>
	/// <param name="key">Key.</param>
	public string GetString(string key){
		return LM_ResourceManager.GetString(key, GetLanguage());
	}


	private Language GetSystemLanguage(){
		if(ENABEL_FORCE_LANGUAGE){
			return FORCE_LANGUAGE;
		}
		#if UNITY_EDITOR
		return Language.DE;
		#else
		using AndroidJavaClass androidJavaClass = new AndroidJavaClass("java/util/Locale");
		using AndroidJavaObject androidJavaObject = androidJavaClass.CallStatic<AndroidJavaObject>("getDefault");
		string languageCode = androidJavaObject.Call<string>("getISO3Language");
		if(languageCode.ToLower() == "deu"){
			return Language.DE;
		}else{
			return Language.EN;
		}
		#endif
	}
}
