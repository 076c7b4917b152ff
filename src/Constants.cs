/*
 * Holds the localization key prefixes and shared UI colors as one singleton. Key prefixes are
 * joined with an exercise id, a book index, a slide number or a page index to build lookup keys
 * for LM_LanguageManager. IntroShown is not a prefix: it is the PlayerPrefs key that records
 * whether the intro has been completed. The colors are instance fields, so callers reach them
 * through LM_Singleton<Constants>.Instance.
 */
using UnityEngine;

public class Constants : LM_Singleton<Constants> {
    
	public const string ExerciseNamePrefix = "Exercise_Name_";
    public const string ExerciseSummaryPrefix = "Exercise_Summary_";
    public const string ExerciseTextPrefix = "Exercise_Text_";
    public const string ExerciseReferencePrefix = "Exercise_Reference_";
    public const string ExerciseMorePrefix = "Exercise_More_";
    public const string HeaderNamePrefix = "Header_";
    public const string OriginLinkKey = "Exercise_Origin";
    public const string SelectorMessagePrefix = "Selector_Message_";
    public const string ToastPrefix = "Toast_";
    public const string BookNamePrefix = "Book_Name_";
    public const string BookLinkPrefix = "Book_Link_";
    public const string IntroTitlePrefix = "Intro_Title_";
    public const string IntroTextPrefix = "Intro_Text_";
    public const string IntroButtonNext = "Intro_Button_Next";
    public const string IntroButtonGo = "Intro_Button_Go";
    /// <summary>
    /// Written as 1 by Intro.SetIntroSeen. Menue reads it with a default of 0 and shows the intro
    /// only while it is still 0.
    /// </summary>
    public const string IntroShown = "FgHrwHhQChMU2P7x";

    public Color WhiteColor = Color.white;
    public Color BlackColor = Color.black;

	/// <summary>
	/// Menue uses this for the text of the active tab, and GreyColor for inactive tabs.
	/// </summary>
	public Color RedColor = new Color32 (12, 35, 66, 255);
    public Color GreenColor = new Color32 (7, 71, 115, 255);
    public Color GreyColor = new Color32 (210, 210, 210, 255);
    public Color YellowColor = new Color32 (252, 248, 239, 255);
	public Color DarkBlueColor = new Color32 (2, 99, 35, 255);
}
