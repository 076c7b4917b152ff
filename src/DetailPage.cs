/*
 * Fills the exercise detail view from one Exercise each time Menue opens it. Every text is looked
 * up by joining a key prefix with the exercise id or the book's enum index. Exactly one of two
 * picture slots is shown, depending on the picture format. The book button opens a localized link
 * that is stored in _url during Init, so Init must run before the button is pressed.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class DetailPage : MonoBehaviour {

    [SerializeField] private Text _summaryText;
    [SerializeField] private Text _excerciseText;
    [SerializeField] private Text _moreText;
    [SerializeField] private Text _linkText;
    [SerializeField] private Image _backgroundImage;
    [SerializeField] private Image _squareImage;
    [SerializeField] private Image _horizontalImage;
    [SerializeField] private Image _bookImage;
    [SerializeField] private Button _bookButton;
    [SerializeField] private GameObject _holder;

    private Image _currImage;
    private string _url;

    public void Init (Exercise exercise) {
        LM_LanguageManager lang = LM_LanguageManager.Instance;

        _summaryText.text = lang.GetString(
            Constants.ExerciseSummaryPrefix + exercise.Id);

        _excerciseText.text = lang.GetString(
            Constants.ExerciseTextPrefix + exercise.Id);	
		
        _moreText.text = lang.GetString(
            Constants.ExerciseMorePrefix + exercise.Id);

        // Books values are cast to their position for the key, e.g. Books.NurMut gives
        // "Book_Name_1".
        string bookName = lang.GetString(
            Constants.BookNamePrefix + (int)exercise.Book);

        // The localized origin text serves as a format template, and the book name is inserted
        // into it.
        _linkText.text = string.Format(lang.GetString(
            Constants.OriginLinkKey), bookName);

        // Both slots are hidden first, so a picture from a previously shown exercise with a
        // different format does not stay visible.
        _squareImage.gameObject.SetActive(false);
        _horizontalImage.gameObject.SetActive(false);

        // Only Square picks the square slot; Portrait, the other format, uses the horizontal slot.
        _currImage = exercise.PictureFormat == 
            Exercise.PictureFormats.Square ? _squareImage : _horizontalImage;
        _currImage.gameObject.SetActive(true);
        _currImage.sprite = exercise.Picture;

        _backgroundImage.color = exercise.ColorBackGround;
        _bookImage.sprite = exercise.BookSprite;

        // Moves the content holder back to its origin, so each exercise opens at the same position
        // and not where the last one was left.
        _holder.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;

        // The localized link is escaped before it is stored, so characters that are not allowed in
        // a URI do not reach Application.OpenURL.
        _url = Uri.EscapeUriString(
            LM_LanguageManager.Instance.GetString(Constants.BookLinkPrefix + 
            (int)exercise.Book));
        
        // Init runs for every opened exercise, so old listeners are removed to keep one OpenLink
        // handler on the button.
        _bookButton.onClick.RemoveAllListeners();
        _bookButton.onClick.AddListener(OpenLink);
    }
                
    private void OpenLink() {
        Application.OpenURL(_url);
    }
}
