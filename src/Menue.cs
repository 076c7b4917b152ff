/*
 * Main controller for navigation. It decides on start whether to show the intro, shows the current
 * tab page and styles its tab button. It also wires the tab buttons and the static events from
 * Mainpage and Header. Selecting an exercise opens the detail page and switches the header to
 * exercise mode. Back either closes the detail page and reorders the list or quits the app. Header
 * favorite presses toggle the current exercise and show a short toast.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class Menue : MonoBehaviour {
    
    [SerializeField] private GameObject _anchorPoint;
    [SerializeField] private GameObject _tabbar;
    [SerializeField] private GameObject _intro;
    [SerializeField] private DetailPage _detailPage;
	[SerializeField] private Header _header;
    [SerializeField] private Image _toastImage;
    [SerializeField] private Text _toastText;

	/// <summary>
	/// Index into both _pageList and _tabbarButtonList, so the two lists must line up.
	/// </summary>
	[SerializeField] private int _currIndex;
    [SerializeField] private Exercise _currExercise;

    [SerializeField] private ExerciseList _exerciseList;

    [SerializeField] private List<TabbarButton> _tabbarButtonList = 
        new List<TabbarButton>();
        
    [SerializeField] private List<Mainpage> _pageList = 
        new List<Mainpage>();

    private bool _toastIsRunning;
    /// <summary>
    /// Cached, so each toast run reuses the same 1.5 second wait object.
    /// </summary>
    private WaitForSeconds _waiting = new WaitForSeconds (1.5f);

    private void Start () {
        // show intro
        ShowIntro(PlayerPrefs.GetInt(Constants.IntroShown, 0) == 0);

        // Setup
        _pageList.ForEach (p => p.SetVisible(false));
		_header.Init (LM_Singleton<Constants>.Instance.GreenColor, Constants.HeaderNamePrefix + _currIndex);
        _pageList[_currIndex].SetVisible(true);

		_tabbarButtonList [_currIndex].Text.color = LM_Singleton<Constants>.Instance.RedColor;
		_tabbarButtonList [_currIndex].Image.sprite = _tabbarButtonList [_currIndex].Active;

        SetTabbarVisible (true);

        // Setup event listener
        Mainpage.ExcerciseSelected += OnExerciseSelected;
        Header.BackNavigation += BackNavigation;
		Header.Favortied += FavoritedExercize;

        // Setup Tabbar icons events
        for(int i=0; i<_tabbarButtonList.Count; i++) {
            // Copied so each tab lambda keeps its own index instead of the shared loop variable.
            int index = i;
            _tabbarButtonList[i].Button.onClick.RemoveAllListeners();
            _tabbarButtonList[i].Button.onClick.AddListener(() => {
                SwitchTab(index);
            });
        }
    }

    private void OnDestroy() {
        // The events are static, so without removal they would keep calling into this destroyed
        // object.
        Mainpage.ExcerciseSelected -= OnExerciseSelected;
        Header.BackNavigation -= BackNavigation;
		Header.Favortied -= FavoritedExercize;
    }

    public void OnExerciseSelected(Exercise exercise) {
        _currExercise = exercise;
        // The detail page is activated before Init so its content is set on an active object.
        _detailPage.gameObject.SetActive (true);
        _detailPage.Init (_currExercise);

		_header.Init (exercise.Id, exercise.ColorText, exercise.Favorited);
        SetTabbarVisible(false);
    }

    private void SetTabbarVisible (bool isVisible) {
        _tabbar.SetActive (isVisible);
    }

    /// <summary>
    /// Styles the old tab as inactive before _currIndex changes, because both steps use _currIndex.
    /// </summary>
    private void SwitchTab (int index) {
        _pageList [_currIndex].SetVisible (false);
        _tabbarButtonList [_currIndex].Text.color = LM_Singleton<Constants>.Instance.GreyColor;
        _tabbarButtonList [_currIndex].Image.sprite = _tabbarButtonList [_currIndex].Inactive;

		_currIndex = index;
		_header.Init (LM_Singleton<Constants>.Instance.GreenColor, Constants.HeaderNamePrefix + _currIndex);
		_pageList[_currIndex].SetVisible(true);

		_tabbarButtonList [_currIndex].Text.color = LM_Singleton<Constants>.Instance.RedColor;
		_tabbarButtonList [_currIndex].Image.sprite = _tabbarButtonList [_currIndex].Active;
    }

    private void BackNavigation() {
        // With the detail page open, back returns to the list. The list is reordered because
        // header favorite presses may have changed the order.
        if (_detailPage.gameObject.activeInHierarchy) {
            _detailPage.gameObject.SetActive (false); 
            _tabbar.SetActive (true);
			_header.Init (LM_Singleton<Constants>.Instance.GreenColor, Constants.HeaderNamePrefix + _currIndex);
            _exerciseList.OrderEntries();
        } else {
            // Close App
            Application.Quit(); 
        }
    }

	private void FavoritedExercize () {
        // _currExercise is the same instance as in the scriptable object's list, so this change
        // shows up in the list when it is next reordered.
        _currExercise.Favorited = !_currExercise.Favorited;

		//Toast Text
		_toastImage.color = _currExercise.ColorText;
		_toastText.text = LM_LanguageManager.Instance.
			GetString(Constants.ToastPrefix + (_currExercise.Favorited ? "1" : "2"));

		// While a toast is showing, a new press only updates its text and color; the timer is not
		// restarted, so the toast still hides 1.5 seconds after it first appeared.
		if (!_toastIsRunning) {
			StartCoroutine (ShowToastRoutine ());
		}
	}

	IEnumerator ShowToastRoutine () {
		_toastIsRunning = true;

		_toastImage.gameObject.SetActive (true);
		yield return _waiting; 
		_toastImage.gameObject.SetActive (false);
		_toastIsRunning = false;
	}

    private void ShowIntro(bool toShow) {
        _intro.gameObject.SetActive(toShow);
    }
}
