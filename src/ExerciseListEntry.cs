/*
 * One row of the exercise list. It shows the icon, the localized name and a favorite marker for
 * the exercise it currently holds. ExerciseList calls Init again whenever it reassigns the row.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExerciseListEntry : MonoBehaviour {

	[SerializeField] private Exercise _exercise;
	[SerializeField] private Image _icon;
	[SerializeField] private Text _text;
	public Button Button;
    [SerializeField] public Button FavoriteButton;
	[SerializeField] private Image _favoriteImage;

	public void Init (Exercise exercise) {
		_exercise = exercise;
		// The marker is shown only for favorited exercises, and its tint follows the exercise's
		// text color.
		_favoriteImage.gameObject.SetActive (_exercise.Favorited);

		// contents settings
		_icon.sprite = _exercise.Icon;
		_text.text = LM_LanguageManager.Instance.GetString
			(Constants.ExerciseNamePrefix + _exercise.Id);
		_favoriteImage.color = _exercise.ColorText;
    }

	/// <summary>
	/// Re-reads the flag after ExerciseList has toggled it. Before Init there is no exercise, so it
	/// does nothing.
	/// </summary>
	public void SetFavorite () {
		if (_exercise == null) {
			return;
		}

		_favoriteImage.gameObject.SetActive (_exercise.Favorited);
	}
}
