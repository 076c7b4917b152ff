using UnityEngine;
using System.Xml;
using System.IO;

/// <summary>
/// Resource manager.
/// </summary>
public class LM_ResourceManager : LM_Singleton<LM_ResourceManager> 
{
	/// <summary>
	/// The language name is appended, for example "Strings/Strings_EN".
	/// </summary>
	private static string BASE_PATH_TO_STRING_RESOURCES = "Strings/Strings";
	

	#region PUBLIC METHODS


	/// <summary>
	/// Gets the string from language strings xml file by key.
	/// </summary>
	/// <returns>The string from XML.</returns>
	/// <param name="key">Key.</param>
	/// <param name="file">File.</param>
	private static string GetStringFromXML(string key, TextAsset file){

		string value = null;
		XmlDocument xmlDoc = new XmlDocument();
		
		MemoryStream memoryStream = new MemoryStream(file.bytes);
		XmlReader xmlReader = XmlReader.Create(memoryStream);
		xmlDoc.Load(xmlReader);
		
		try {
			// A missing key makes SelectSingleNode return null, and the exception from InnerText
			// is caught below.
			value = xmlDoc.SelectSingleNode("resources/string[@name='"+key+"']").InnerText;

			#region Replace Illegal XMl characters

			value = value.Replace("\\n","\n");
			value = value.Replace("\\\"","\"");
			value = value.Replace("&amp;","&");
			value = value.Replace("&lt;","<");
			value = value.Replace("&gt;",">");
			value = value.Replace("\\u0027","'");
			value = value.Replace("\\u0025","%");

			// &#8211; is en dash, replace is with normal -
			value = value.Replace("&#8211;", "-");

			#endregion 
		}
		catch(System.Exception){
			// Any failure yields null, so the caller moves on to the next language.
			return null;
		}

		return value;
	}


	/// <summary>
	/// Gets the text asset.
	/// </summary>
	/// <returns>The asset.</returns>
	/// <param name="language">Language.</param>
	private static TextAsset GetTextAsset(Language language){
		return Resources.Load(BASE_PATH_TO_STRING_RESOURCES+"_"+language.ToString(), typeof(TextAsset)) as TextAsset;	
	}

	/// <summary>
	/// Gets the string value for given key, fallback on german.
	/// </summary>
	/// <returns>The string .</returns>
	/// <param name="key">Key.</param>
	/// <param name="language">Language.</param>
	public static string GetString(string key, Language language){
		
		int currentLanguageCode = (int) language;
		
		int safeBreaker = 0;
		string value = null;
		
		TextAsset textAsset = GetTextAsset(language);

        // A missing asset for the requested language falls back to German.
        if (textAsset == null)
        {
            textAsset = GetTextAsset(Language.DE);
        }

		// Cycles through the languages by enum index until one holds the key. With 2 languages, a
		// request for EN that fails everywhere checks the initial asset, then DE, then EN, and
		// gives up on the next step.
		while(value == null){
			if(textAsset != null){
				value = GetStringFromXML(key, textAsset);
			}
			if(value != null){
				return value;
			}
			safeBreaker++;
			if(safeBreaker > System.Enum.GetValues(typeof(Language)).Length){
				UnityEngine.Debug.LogError("String resource with key \""+key+"\" could not found!");
				return null;
			}
			currentLanguageCode++;
			// Wraps past the last enum value back to 0.
			currentLanguageCode = currentLanguageCode== System.Enum.GetValues(typeof(Language)).Length ? 0 : currentLanguageCode;
			textAsset = GetTextAsset((Language) currentLanguageCode);
		}

		return value;
	}

	
	/// <summary>
	/// Removes the sentence end symbol from an string phrase.
	/// Mainly used to remove . ! and ? from an string.
	/// Can be used for diktat games.
	/// </summary>
	/// <returns>The sentence end.</returns>
	/// <param name="originalString">Original string.</param>
	public static string RemoveSentenceEnd(string originalString){
		// Null or empty input yields an empty string, never null.
		if (string.IsNullOrEmpty (originalString)) {
			return string.Empty;
		}
		string formatedString = originalString;
		formatedString = formatedString.Replace (".", string.Empty);
		formatedString = formatedString.Replace ("!", string.Empty);
		formatedString = formatedString.Replace ("?", string.Empty);

		return formatedString;
	}


	/// <summary>
	/// Loads the audio C lip.
	/// </summary>
	/// <returns>The audio C lip.</returns>
	/// <param name="nameAndPath">Name and path.</param>
	public AudioClip LoadAudioCLip(string nameAndPath){
		return Resources.Load(nameAndPath,typeof(AudioClip)) as AudioClip;
	}



	/// <summary>
	/// Loads a sprite from resource folder.
	/// </summary>
	/// <returns>The sprite.</returns>
	/// <param name="pathToImage">Path to image.</param>
	public Sprite LoadSprite( string pathToImage){
		return Resources.Load<Sprite>(pathToImage);
	}


	/// <summary>
	/// Loads the prefab from resources.
	/// Prefab will also be instantiate.
	/// </summary>
	/// <returns>The prefab.</returns>
	/// <param name="nameAndPath">Name and path.</param>
	public GameObject LoadPrefab(string nameAndPath){
		GameObject prefab = Resources.Load<GameObject>(nameAndPath);
		// Returns null instead of throwing when the resource path is unknown.
		if(prefab == null){
			Debug.LogWarning("LoadPrefab failed, the prefab could not be found: " + nameAndPath);
			return null;
		}
		return GameObject.Instantiate(prefab);
	}


	#endregion PUBLIC METHODS
}
