/*
 * Asset that holds the full list of exercise definitions that ExerciseList orders and displays.
 */
using UnityEngine;
using System.Collections.Generic;

[CreateAssetMenu(fileName = "Exercize", menuName = "ScriptableObjects/Exercize", order = 1)]
public class ExercizeScriptableObject : ScriptableObject {
    public List<Exercise> ExersizeList = new List<Exercise> ();
}
