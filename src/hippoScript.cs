using UnityEngine;

public class hippoScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Invoke ("destroyHippo", 2f);
	}
	/// <summary>
	/// Destroys itself only in Jungle_Theme, and there only unless the tasks read 0, 0, 0, 1.
	/// </summary>
	void destroyHippo()
	{
		if (Application.loadedLevelName == "Jungle_Theme")
		{ 
			if (TaskHandler.Instance.task1 == 0 && TaskHandler.Instance.task2 == 0 && TaskHandler.Instance.task3 == 0 && TaskHandler.Instance.task4 == 1) 
			{
				
			} 
			else 
			{
				Destroy (this.gameObject);
			}
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
