/*
 * Builds and maintains the scrollable list of exercises from the scriptable object's data. Init
 * creates one entry per exercise. OrderEntries later reuses those entries and reassigns exercises
 * to them whenever favorites change. Both use the same ordering, favorites first and then by id.
 * Clicking an entry raises Mainpage's selection event, and clicking its favorite button toggles
 * the flag and reorders.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class ExerciseList : Mainpage {
    [SerializeField] private GameObject _objectHolder;
    [SerializeField] private GameObject _exerciseEntryPrefab;
    [SerializeField] private ExercizeScriptableObject _exercizeScriptableObject;
    [SerializeField] private List<ExerciseListEntry> _exerciseList = 
        new List<ExerciseListEntry>();

    /// <summary>
    /// Guards OrderEntries, which relies on the entries that Init creates.
    /// </summary>
    public bool IsInit {get;private set;}

    private void Start () {
        Init();
    }

    private void Init () {
        // Init exercise list
        List<Exercise> tmpList = 
            _exercizeScriptableObject.ExersizeList.OrderBy(e => e.Id).
                OrderByDescending(e => e.Favorited).ToList ();

        for(int i=0; i<tmpList.Count; i++){
			GameObject go = Instantiate (_exerciseEntryPrefab);
			go.transform.SetParent(_objectHolder.transform);
            go.transform.localScale = Vector3.one;

            ExerciseListEntry entry = 
                go.GetComponent <ExerciseListEntry>();

            entry.Init (tmpList[i]);

            // Setup button events
            entry.Button.onClick.RemoveAllListeners();
            entry.FavoriteButton.onClick.RemoveAllListeners();

            // A copy of i is needed because a C# for-loop variable is shared by all iterations;
            // without it every lambda would see the final value of i.
            int index = i;
            entry.FavoriteButton.onClick.AddListener(()=> {
                FavoriteExercise(entry, tmpList[index]);
            });

            entry.Button.onClick.AddListener(()=> {
                OnEntryClicked(tmpList[index]);
            });

			_exerciseList.Add (entry);
        }
		IsInit = true;
    }

	private void FavoriteExercise (ExerciseListEntry entry, 
        Exercise exercise) {
		// Exercise is a class, so this changes the shared instance in the scriptable object's
		// list, and the reorder below sees the change.
		exercise.Favorited = !exercise.Favorited;
		entry.SetFavorite ();

        // After reordering, the clicked entry may show a different exercise, because entries are
        // reassigned by position.
        OrderEntries();
	}

    /// <summary>
    /// Called by Menue when the detail page closes, since the header can change favorites while the
    /// list is hidden.
    /// </summary>
    public void OrderEntries() {
        if (!IsInit) {
            return;
        }

        // Re-order exercise list
        List<Exercise> tmpList = _exercizeScriptableObject.ExersizeList.OrderBy(e => e.Id).
            OrderByDescending(e => e.Favorited).ToList ();

        // Reuses entry i for the i-th sorted exercise. It assumes the entry list has at least as
        // many entries as there are exercises.
        for(int i=0; i <tmpList.Count; i++){
            _exerciseList[i].Button.onClick.RemoveAllListeners();
            _exerciseList[i].FavoriteButton.onClick.RemoveAllListeners();
            _exerciseList[i].Init (tmpList[i]);

            int index = i;
            // _exerciseList[index] is looked up when the button is clicked, not captured now.
            _exerciseList[i].FavoriteButton.onClick.AddListener(()=> {
                FavoriteExercise(_exerciseList[index], tmpList[index]);
            });

            _exerciseList[i].Button.onClick.AddListener(()=> {
                OnEntryClicked(tmpList[index]);
            });
        }
    }
}
