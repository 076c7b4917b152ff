using UnityEngine;

public class LM_Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static object _lock = new object();
	static bool isDestroyed = false;

	static T _instance;
	private static T instance{
		get{
			// SINCE DEFAULT .NET FOR U5 DOESNT SUPPORT ON APP QUIT, WE NEED TO CHECK IF WE WERE ALREADY DESTROYED!
			if(isDestroyed){
				Debug.Log("was destroyed");
				isDestroyed = false;
				return null;
			}
			lock (_lock)
			{
				if (_instance == null )
				{
					// An instance already in the scene is reused before a new one is created.
					_instance = (T) FindObjectOfType(typeof(T));
					
					// WE CREATE A NEW INSTANCE IF NOT FOUND
					if ( _instance == null )
					{
						// Created instances survive scene loads.
						GameObject singleton = new GameObject();
						DontDestroyOnLoad(singleton.gameObject);
						singleton.name = typeof(T).ToString();
						_instance = singleton.AddComponent<T>();
					}
				}	

				// WE MARK IT SO IT WONT GET DESTROYED
				if(_instance != null){
					DontDestroyOnLoad( _instance.transform.root );
				}

				return _instance;
			}
		}
	}

	public static T Instance{
		get{
			return instance;
		}
	}

	public virtual void Awake(){
		isDestroyed = false;
	}

	public virtual void OnDestroy(){
		isDestroyed = true;
	}

}
