/*
 * Base class for the tab pages. It provides visibility switching and a static event that reports
 * the exercise a user selected, which Menue handles to open the detail page.
 */
using UnityEngine;

public class Mainpage : MonoBehaviour {

    public delegate void OnExerciseSelected (Exercise exercise);
    public static event OnExerciseSelected ExcerciseSelected;

    private void Awake() {
    }

    public void SetVisible (bool isVisible) {
        gameObject.SetActive(isVisible);
    }

    /// <summary>
    /// Subclasses such as ExerciseList call this from entry clicks; with no subscribers the click
    /// does nothing.
    /// </summary>
    protected virtual 
        void OnEntryClicked (Exercise exercise) {
        if (ExcerciseSelected != null) {
            ExcerciseSelected(exercise);
        }
    }
}
