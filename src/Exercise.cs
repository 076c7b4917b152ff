/*
 * Serializable data record for one exercise, edited in the inspector as part of
 * ExercizeScriptableObject's list. Because it is a class, every page that receives an Exercise
 * shares the same instance. That is how a Favorited change made in Menue or ExerciseList is seen
 * by the others.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;

[Serializable]
public class Exercise {

	public enum Books {
		KopfHoch, 
		NurMut,
		VielGlueck,
		SchlafGut,
		AllesLiebe,
        AllesGut
	}

    public enum Feelings {
        A,
        B,
        C,
        D,
        E,
        F,
        G,
        H
    }

    public enum PictureFormats {
        Portrait,
        Square
    }

    public enum Places {
        K, 
        L, 
        M
    }

    [SerializeField] public int Id;
    [SerializeField] public Sprite Icon;
    [SerializeField] public bool Favorited;
    [SerializeField] public Color ColorBackGround;
	[SerializeField] public Color ColorText;
    [SerializeField] public Sprite Picture;
	[SerializeField] public Books Book;
    [SerializeField] public PictureFormats PictureFormat;
    [SerializeField] public List<Feelings> FeelingList;
    [SerializeField] public List<Places> PlaceList;
    [SerializeField] public Sprite BookSprite;

    /// <summary>
    /// Produces three lines: the id, the localized name looked up with the name prefix and id, and
    /// the favorite flag.
    /// </summary>
    public override string ToString() {
		StringBuilder strb = new StringBuilder ();
		strb.AppendLine (Id.ToString ()).
		AppendLine (LM_LanguageManager.Instance.GetString(Constants.ExerciseNamePrefix + Id)).
        AppendLine (Favorited.ToString ());
		return strb.ToString ();
	}
}
