/*
 * Lets the user pick any number of feelings and one place with toggle buttons, then finds
 * exercises that match and shows one at random. Every toggle click updates _feelingsList or
 * _placeList and then calls CheckLists. CheckLists sets the prompt text and the search button
 * colours, and runs SearchExercise once both lists have entries. SearchExercise fills _exercises,
 * picks _currExercise and shows its icon on the sheep image. The search button then hands that
 * exercise to OnEntryClicked.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

public class Selector : Mainpage
{

    [SerializeField]
    private Button _searchButton;

    [SerializeField]
    private Text _searchButtonText;

    [SerializeField]
    private ExercizeScriptableObject _exercizeScriptable;

    [SerializeField]
    private Exercise _currExercise;

    [SerializeField]
    private Text _text;

    [SerializeField]
    private List<SelektorToggle> _feelingToggles = new List<SelektorToggle>();

    [SerializeField]
    private List<SelektorToggleImage> _placeToggles = new List<SelektorToggleImage>();

    [SerializeField]
    private List<Exercise.Feelings> _feelingsList = new List<Exercise.Feelings>();

    [SerializeField]
    private List<Exercise.Places> _placeList = new List<Exercise.Places>();

    [SerializeField]
    private Image _selectorSheep;

    [SerializeField]
    private Sprite _sheepSprite;

    [SerializeField]
    private List<Exercise> _exercises = new List<Exercise>();

    /// <summary>
    /// True only while at least one feeling and one place are selected and the last search found a
    /// match; it gates both searching and the search button.
    /// </summary>
    private bool _isReadyToSearch;

    // Use this for initialization
    void Awake()
	{
        // Clearing first leaves each button with exactly one handler, even if Awake runs again or
        // listeners were set in the inspector.
        _searchButton.onClick.RemoveAllListeners();
        _searchButton.onClick.AddListener(OnSearchButtonClicked);

        for (int i = 0; i < _feelingToggles.Count; i++)
        {
            var element = _feelingToggles[i];
            element.Init();
            element.Button.onClick.RemoveAllListeners();
            // element is declared inside the loop, so each lambda captures its own toggle rather
            // than the last one.
            element.Button.onClick.AddListener(() => FeelingListTabClicked(element));
        }

        for (int i = 0; i < _placeToggles.Count; i++)
        {
            var element = _placeToggles[i];
            element.Init();
            element.Button.onClick.RemoveAllListeners();
            element.Button.onClick.AddListener(() => PlacesListTabClicked(element));
        }

        // Sets the prompt and button state for whatever the lists already hold, which is normally
        // nothing.
        CheckLists();
    }

    private void SearchExercise()
    {
        if (!_isReadyToSearch)
        {
            return;
        }

        var exerciseList = _exercizeScriptable.ExersizeList;

        _exercises.Clear();

        // A match needs at least one of the exercise's places to be selected and at least one of
        // its feelings to be selected. With place P and feeling F selected, an exercise with
        // places {P, Q} and feelings {F} matches.
        var elements = exerciseList

            .Where(exercise => exercise.PlaceList.Where(place => _placeList.Contains(place))

            .Any(place => exercise.FeelingList.Any(feeling => _feelingsList.Contains(feeling))));

        foreach (var element in elements)
        {
            _exercises.Add(element);
        }

        // With no match, readiness is cleared so the search button does nothing, and the sheep
        // goes back to its default sprite.
        if (_exercises.Count == 0)
        {
            _isReadyToSearch = false;
            _selectorSheep.sprite = _sheepSprite;
            return;
        }

        // The integer Random.Range excludes its upper bound, so the index falls between 0 and
        // Count - 1.
        var randomIndex = Random.Range(0, _exercises.Count);
        _currExercise = _exercises[randomIndex];

        _selectorSheep.sprite = _currExercise.Icon;

    }

    private void OnSearchButtonClicked()
    {
        if (!_isReadyToSearch)
        {
            return;
        }
        OnEntryClicked(_currExercise);
    }

    private void FeelingListTabClicked(SelektorToggle feelingToggle)
    {
        // Feelings are multi-select, so each click flips only this toggle and adds or removes its
        // feeling.
        feelingToggle.IsOn = !feelingToggle.IsOn;
        feelingToggle.SetState();

        if (feelingToggle.IsOn)
        {
            _feelingsList.Add(feelingToggle.Feeling);
        }
        else
        {
            _feelingsList.Remove(feelingToggle.Feeling);
        }

        CheckLists();
    }

    private void PlacesListTabClicked(SelektorToggleImage placeToggle)
    {
        // Places are single-select: clicking the chosen place clears it, and clicking another
        // place deselects the old toggle before adding the new one.
        placeToggle.IsOn = !placeToggle.IsOn;

        if (_placeList.Contains(placeToggle.Place))
        {
            _placeList.Remove(placeToggle.Place);
        }
        else
        {
            if (_placeList.Count > 0)
            {
                var oldToggle = _placeToggles.FirstOrDefault(p => p.Place == _placeList[0]);
                oldToggle.IsOn = false;
                _placeList.Clear();
                oldToggle.SetState();
            }
            _placeList.Add(placeToggle.Place);
        }

        placeToggle.SetState();
        CheckLists();
    }

    private void CheckLists()
    {

        // Message key suffixes: 1 means nothing is selected, 2 feelings only, 3 a place only, and
        // 4 both.
        if (_feelingsList.Count == 0 && _placeList.Count == 0)
        {
            _text.text = LM_LanguageManager.Instance.GetString(Constants.SelectorMessagePrefix + 1);
        }

        if (_feelingsList.Count > 0 && _placeList.Count == 0)
        {
            _text.text = LM_LanguageManager.Instance.GetString(Constants.SelectorMessagePrefix + 2);
        }

        if (_feelingsList.Count == 0 && _placeList.Count > 0)
        {
            _text.text = LM_LanguageManager.Instance.GetString(Constants.SelectorMessagePrefix + 3);
        }

        // The button starts out in inactive colours and is switched to active colours only when
        // both lists have entries.
        _searchButton.image.color = Constants.Instance.WhiteColor;
        _searchButtonText.color = Constants.Instance.GreyColor;

        if (_feelingsList.Count > 0 && _placeList.Count > 0)
        {
            _searchButton.image.color = Constants.Instance.RedColor;
            _searchButtonText.color = Constants.Instance.WhiteColor;
            _text.text = LM_LanguageManager.Instance.GetString(Constants.SelectorMessagePrefix + 4);

            _isReadyToSearch = true;
            // Runs on every selection change while ready, so each click picks a new random
            // exercise.
            SearchExercise();
        }
        else
        {
            _isReadyToSearch = false;
            _selectorSheep.sprite = _sheepSprite;
        }
    }
}
