using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Localised text component.
/// </summary>
public class LM_Text : MonoBehaviour 
{	
	[SerializeField]
	private string textKey;

	[SerializeField]
	private Extras extras = new Extras();

	// INITIALISE
	void Awake ()
	{
		// Fills the text once at start. The subscription below keeps it current after SetLanguage.
		Invalidate();
		LM_Singleton<LM_LanguageManager>.Instance.OnLanguageChangedEvent += OnChangedEvent;
	}

	// THE MANAGER OUTLIVES THIS TEXT, SO IT MUST LET GO OF IT.
	void OnDestroy ()
	{
		LM_LanguageManager languageManager = LM_Singleton<LM_LanguageManager>.Instance;
		if(languageManager != null){
			languageManager.OnLanguageChangedEvent -= OnChangedEvent;
		}
	}

	// ON LANGUAGE HAS CHANGED. REFETCH LANGUAGE VALUES. 
	private void OnChangedEvent(Language language){
		Invalidate();
	}



	/// <summary>
	/// Invalidates the language value.
	/// </summary>
	public void Invalidate(){
		// Needs a Text component on the same GameObject.
		Text uiText = GetComponent<Text>();

		if(uiText == null){
			Debug.LogWarning("LM_MultiLanguageUiText, Invalidate failed, no ui text found, no text will be set.");
			return;
		}

		string text = LM_Singleton<LM_LanguageManager>.Instance.GetString(textKey);

		// Upper-casing happens after lookup, so the resource file keeps its original case.
		if(extras.toUppers){
			text = text?.ToUpper();
		}

		uiText.text = text;

	}




	[System.Serializable]
	public class Extras{
		public bool toUppers;
	}
	
}
