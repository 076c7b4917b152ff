using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class ExerciseList : Mainpage {
    [SerializeField] private GameObject _objectHolder;
    [SerializeField] private GameObject _exerciseEntryPrefab;
    [SerializeField] private ExercizeScriptableObject _exercizeScriptableObject;
    [SerializeField] private List<ExerciseListEntry> _exerciseList = 
        new List<ExerciseListEntry>();

    public bool IsInit {get;private set;}

    private void Start () {
        Init();
    }

    /// <summary>
    /// Builds one entry per exercise, favourites first and otherwise by id.
    /// </summary>
    private void Init () {
        // Init exercise list
        List<Exercise> tmpList = 
            _exercizeScriptableObject.ExersizeList.OrderBy(e => e.Id).
                OrderByDescending(e => e.Favorited).ToList ();

        for(int i=0; i<tmpList.Count; i++){
			GameObject go = Instantiate (_exerciseEntryPrefab);
			go.transform.SetParent(_objectHolder.transform);
            go.transform.localScale = Vector3.one;

            ExerciseListEntry tmpExercise = 
                go.GetComponent <ExerciseListEntry>();

            tmpExercise.Init (tmpList[i]);

            // Setup button events
            tmpExercise.Button.onClick.RemoveAllListeners();
            tmpExercise.FavoriteButton.onClick.RemoveAllListeners();

            // Copy of the loop index so each closure captures its own value instead of the final
            // count.
            int id = i;
            tmpExercise.FavoriteButton.onClick.AddListener(()=> {
                FavoriteExercise(tmpExercise, tmpList[id]);
            });

            tmpExercise.Button.onClick.AddListener(()=> {
                OnEntryClicked(tmpList[id]);
            });

			_exerciseList.Add (tmpExercise);
        }
		IsInit = true;
    }

	private void FavoriteExercise (ExerciseListEntry tmpExercise, 
        Exercise exercise) {
		exercise.Favorited = !exercise.Favorited;
		tmpExercise.SetFavorite ();

        OrderEntries();
	}

    /// <summary>
    /// Reuses the existing entries and rebinds them, so the entry count must equal the exercise
    /// count.
    /// </summary>
    public void OrderEntries() {
        if (!IsInit) {
            // Before Init has built the entries, the list is empty and indexing would fail.
            return;
        }

        // Re-order exercise list
        List<Exercise> tmpList = _exercizeScriptableObject.ExersizeList.OrderBy(e => e.Id).
            OrderByDescending(e => e.Favorited).ToList ();

        for(int i=0; i <tmpList.Count; i++){
            _exerciseList[i].Button.onClick.RemoveAllListeners();
            _exerciseList[i].FavoriteButton.onClick.RemoveAllListeners();
            _exerciseList[i].Init (tmpList[i]);

            int id = i;
            _exerciseList[i].FavoriteButton.onClick.AddListener(()=> {
                FavoriteExercise(_exerciseList[id], tmpList[id]);
            });

            _exerciseList[i].Button.onClick.AddListener(()=> {
                OnEntryClicked(tmpList[id]);
            });
        }
    }
}
