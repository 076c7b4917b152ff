/*
 * A feeling tab button whose on/off state is kept in IsOn. The selector flips IsOn and calls
 * SetState, which colours the background red or grey and the text white or black.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelektorToggle : MonoBehaviour
{
    public Exercise.Feelings Feeling;

    [SerializeField]
    public Button Button;

    [SerializeField]
    private Image _image;

    [SerializeField]
    private Text _text;

    public bool IsOn { get; set; }

    public void Init()
    {
        IsOn = false;
        SetState();
    }

    public void SetState()
    {
        _image.color = IsOn ? Constants.Instance.RedColor : Constants.Instance.GreyColor;
        _text.color = IsOn ? Constants.Instance.WhiteColor : Constants.Instance.BlackColor;
    }
}
