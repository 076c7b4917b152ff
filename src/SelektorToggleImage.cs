/*
 * A place tab button. The selector sets IsOn and then calls SetState, which swaps the image
 * between the active and inactive sprites.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelektorToggleImage : MonoBehaviour
{
    public Exercise.Places Place;

    [SerializeField]
    private Sprite _activeSprite;

    [SerializeField]
    private Sprite _inactiveSprite;

    [SerializeField]
    public Button Button;

    [SerializeField]
    private Image _image;

    public bool IsOn { get; set; }

    public void Init()
    {
        IsOn = false;
        SetState();
    }

    public void SetState()
    {
        _image.sprite = IsOn ? _activeSprite : _inactiveSprite;
    }
}
