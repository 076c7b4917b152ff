/*
 * Runs the first-launch intro slideshow of slides 0 to SlidesMaxIndex, four in total. Each slide
 * shows a sprite from _sheepList, a localized title and text keyed by the slide number, and a
 * highlighted pager dot. The slideshow advances through NextSlider, on a swipe from IntroSwipe's
 * static event or on a call from outside. On the last slide the button label changes, and one more
 * advance stores the seen flag and hides the intro.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Intro : MonoBehaviour {
    /// <summary>
    /// Index of the last slide, not a count: _sheepList and _pagerImages need at least four
    /// elements.
    /// </summary>
    private const int SlidesMaxIndex = 3;

    [SerializeField] private Image _sheep;
    [SerializeField] private Text _title;
    [SerializeField] private Text _text;
    [SerializeField] private Text _nextButtonText;
    [SerializeField] private Sprite _pageActive;
    [SerializeField] private Sprite _pageInactive;
    [SerializeField] private List<Sprite> _sheepList;
    [SerializeField] private List<Image> _pagerImages;
    [SerializeField] private int _currentSlide;
    [SerializeField] private IntroSwipe _introSwipe;

    private void Start() {
        IntroSwipe.IntroSwiped += OnIntroSlide;

        //  Init UI
        _nextButtonText.text = LM_LanguageManager.Instance.GetString(
            Constants.IntroButtonNext);

        // On start, SetPager deactivates and then activates the same dot, so the starting dot ends
        // up active.
        SetSlide(_currentSlide);
    }

    private void SetSlide (int slide) {
        _sheep.sprite = _sheepList[slide];
        _title.text = LM_LanguageManager.Instance.GetString(
            Constants.IntroTitlePrefix + slide);
        _text.text = LM_LanguageManager.Instance.GetString(
            Constants.IntroTextPrefix + slide);
        SetPager(slide);
    }

    /// <summary>
    /// Uses _currentSlide as the previous slide, so it must run before NextSlider increments
    /// _currentSlide.
    /// </summary>
    private void SetPager(int slide) {
        _pagerImages[_currentSlide].sprite = _pageInactive;
        _pagerImages[slide].sprite = _pageActive;
    }

    private void OnIntroSlide() {
        NextSlider();
    }

    public void NextSlider () {
        // For example, from slide 2 the next is 3, which equals the max: slide 3 is shown and the
        // label becomes the "go" text. From slide 3 the next is 4, and the intro is finished.
        int nextSlide = _currentSlide + 1;
        if (nextSlide < SlidesMaxIndex) {
            SetSlide (nextSlide);
        }
		else if (nextSlide == SlidesMaxIndex) {
			SetSlide(nextSlide);

            // Change button action on last page
            _nextButtonText.text = LM_LanguageManager.Instance.GetString(
                Constants.IntroButtonGo);
        } else if (nextSlide > SlidesMaxIndex) {
            SetIntroSeen();
        }
        // Increments even after finishing, but by then the object is inactive.
        _currentSlide++;
    }

    /// <summary>
    /// Stores 1 under IntroShown, so Menue skips the intro on later launches, and hides it.
    /// </summary>
    public void SetIntroSeen () {
        PlayerPrefs.SetInt(Constants.IntroShown, 1);
        gameObject.SetActive(false);
    }
}
