/*
 * Opens an external link. The URL is a localized string looked up with the inspector-set _textKey
 * and escaped before it is passed to Application.OpenURL.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class OpenLink : MonoBehaviour {

    [SerializeField] private string _textKey;
    [SerializeField] private Button _button;

	void Start () {
		// Replaces any listeners so that a press opens the link only once.
		_button.onClick.RemoveAllListeners ();
		_button.onClick.AddListener (OpeningLink);
	}

    public void OpeningLink() {
        string url = Uri.EscapeUriString(
            LM_LanguageManager.Instance.GetString(_textKey));

        Application.OpenURL(url);
    }
}
