/*
 * Top bar with two modes. The exercise mode shows the back and favorite buttons and the exercise
 * name. The page mode hides both buttons and shows a localized page title. Back and favorite
 * actions are raised as static events, which Menue subscribes to, so the header needs no reference
 * to the pages. The favorite icon is tracked in _isFavortied, a local copy that is set on Init and
 * flipped on each press.
 */
using UnityEngine;
using UnityEngine.UI;

public class Header : MonoBehaviour {
    
    // delegates and events
    public delegate void OnBackNavigation();
    public static event OnBackNavigation BackNavigation;


    public delegate void OnFavrotie();
    public static event OnFavrotie Favortied;

    // ui 
    [SerializeField] private Button _backButton;
    [SerializeField] private Image _backButtonImage;
    [SerializeField] private Text _title;

    [SerializeField] private Button _favoriteButton;
    [SerializeField] private Image _favoriteImageFull;
    [SerializeField] private Image _favoriteImageOutline;

    private bool _isFavortied;

    /// <summary>
    /// Exercise mode; the back listener is replaced on each call so that it is registered only
    /// once.
    /// </summary>
    public void Init (int id, Color colorText, bool isFavorited) {
        _backButton.gameObject.SetActive (true);
        _favoriteButton.gameObject.SetActive (true);

        _backButton.onClick.RemoveAllListeners ();
        _backButton.onClick.AddListener (OnBack);

        _isFavortied = isFavorited;
		_backButtonImage.color = colorText;
		_favoriteImageFull.color = colorText;
		_favoriteImageOutline.color = colorText;
        _favoriteImageFull.gameObject.SetActive(_isFavortied);

        _title.color = colorText;
        // The null-conditional leaves the title null when the lookup returns null, instead of
        // throwing.
        _title.text = LM_LanguageManager.Instance.GetString 
			(Constants.ExerciseNamePrefix + id)?.ToUpper ();
    }

    /// <summary>
    /// Page mode; title is a full localization key, such as "Header_0" from Menue.
    /// </summary>
    public void Init (Color colorText, string title) {
        _backButton.gameObject.SetActive (false);
        _favoriteButton.gameObject.SetActive (false);

        _title.color = colorText;
        _title.text = LM_LanguageManager.Instance.GetString (title)?.ToUpper ();
    }

	void Start () {
		_favoriteButton.onClick.RemoveAllListeners ();
		_favoriteButton.onClick.AddListener (SetFavorite);
	}

	/// <summary>
	/// Raises the event first, where Menue flips the exercise's flag, then flips the icon locally
	/// so both change in step.
	/// </summary>
	private void SetFavorite () { 
		if (Favortied != null) {
			Favortied ();
		}

        _isFavortied = !_isFavortied; 
		_favoriteImageFull.gameObject.SetActive(_isFavortied);
	}

    private void OnBack() {
        if (BackNavigation != null) {
            BackNavigation();
        }
    }

    /// <summary>
    /// Escape is also what Unity reports for the Android hardware back key, so both go through the
    /// same back handling.
    /// </summary>
    private void Update() {
        //Back button
        if (Input.GetKeyDown(KeyCode.Escape)) {
            OnBack();
        }
    }
}
