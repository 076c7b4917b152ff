/*
 * Holds a tab bar button's UI references, its ID and its active and inactive sprites.
 */
using UnityEngine;
using UnityEngine.UI;

public class TabbarButton : MonoBehaviour
{
    public Button Button;
    public Text Text;
    public int ID;
    public Image Image;
    public Sprite Active;
    public Sprite Inactive;
    
}
