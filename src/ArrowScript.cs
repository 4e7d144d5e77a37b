/*
 * On its first Update, collects scene objects by tag into four category lists chosen by the loaded
 * scene name, then joins them into allObjs. Every frame after that, it measures the distance to
 * each entry and turns this transform to face the nearest one. In the jungle scene, a category is
 * dropped from allObjs once its TaskHandler counter equals that category's target. dist and
 * allObjs share indices, so their order matters.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class ArrowScript : MonoBehaviour {
	public GameObject[] objs, objs1, objs2, objs3, objs4;
	/// <summary>
	/// Becomes true at the end of the first Update in any scene, so the search runs once and
	/// objects spawned later are not picked up by it.
	/// </summary>
	private bool stopSeraching;
	private bool onlyonce;
	
	[HideInInspector]
	public List<GameObject> allObjs = new List<GameObject>();

	[HideInInspector]
	public List<GameObject> firstObj = new List<GameObject>();  // GreenPlant or FruitShop

	[HideInInspector]
	public List<GameObject> fourthObj = new List<GameObject>();  // Sunflower

	[HideInInspector]
	public List<GameObject> thirdObj = new List<GameObject>();// BananaTree

	[HideInInspector]
	public List<GameObject> secondObj = new List<GameObject>();  //RedFlower or Cart
	

	/// <summary>
	/// Rebuilt by nearObj each frame; entry i is the distance to allObjs[i].
	/// </summary>
	public float[] dist;

	private GameObject cow;
	private GameObject deer;
	private GameObject zebra;
	private GameObject hippo;


	
	// Use this for initialization
	void Start () {
		stopSeraching = false;
	}
	
	// Update is called once per frame
	void Update () {

				if (!stopSeraching) {
						// In the jungle scene a category is searched only if its task counter is
						// exactly 1 on that first frame.
						if (Application.loadedLevelName == "Jungle_Theme") {
								//Get Green GameObject
								if (TaskHandler.Instance.task1 == 1) {

										objs1 = GameObject.FindGameObjectsWithTag ("GreenPlant");

										for (int i = 0; i < objs1.Length; i++) {
												// FindGameObjectsWithTag already filters by tag, so
												// this check keeps every result.
												if (objs1 [i].tag == "GreenPlant") {
														firstObj.Add (objs1 [i]);
												}
										}
								}
				
				
								//Get Flower GameObject
								if (TaskHandler.Instance.task2 == 1) {
										objs2 = GameObject.FindGameObjectsWithTag ("RedFlower");							
				
										for (int i = 0; i < objs2.Length; i++) {
												if (objs2 [i].tag == "RedFlower") {
														secondObj.Add (objs2 [i]);
												}
										}
								}
				
								//Get Tree GameObject
								if (TaskHandler.Instance.task3 == 1) {
										objs3 = GameObject.FindGameObjectsWithTag ("BananaTree");							
				
										for (int i = 0; i < objs3.Length; i++) {
												if (objs3 [i].tag == "BananaTree") {
														thirdObj.Add (objs3 [i]);
												}
										}

								}
				
								//Get YellowFlower GameObject
								if (TaskHandler.Instance.task4 == 1) {
										objs4 = GameObject.FindGameObjectsWithTag ("Sunflower");							
				
										for (int i = 0; i < objs4.Length; i++) {
												if (objs4 [i].tag == "Sunflower") {
														fourthObj.Add (objs4 [i]);
												}
										}
								}
				
								allignObjs ();
				
								stopSeraching = true;
						} else if (Application.loadedLevelName == "Village_Theme") {
								// The village scene searches all four tags without task checks,
								// and the loops below keep only objects whose name is exactly the
								// tag, so a copy named FruitShop (1) is left out.
								objs1 = GameObject.FindGameObjectsWithTag ("FruitShop");	
								objs2 = GameObject.FindGameObjectsWithTag ("Cart");						
								objs3 = GameObject.FindGameObjectsWithTag ("BananaTree");							
								objs4 = GameObject.FindGameObjectsWithTag ("Sunflower");							
				
								for (int i = 0; i < objs1.Length; i++) {
										if (objs1 [i].name == "FruitShop") {
												firstObj.Add (objs1 [i]);
										}
								}
				
								for (int j = 0; j < objs2.Length; j++) {
										if (objs2 [j].name == "Cart") {
												secondObj.Add (objs2 [j]);
										}
								}
				
								for (int k = 0; k < objs3.Length; k++) {
										if (objs3 [k].name == "BananaTree") {
												thirdObj.Add (objs3 [k]);
										}
								}
				
								for (int l = 0; l < objs4.Length; l++) {
										if (objs4 [l].name == "Sunflower") {
												fourthObj.Add (objs4 [l]);
										}
								}
				
								allignObjs ();

						} else if (Application.loadedLevelName == "City_Theme") {
					
						}
			
						// Set for any scene, so City_Theme and other scenes also stop searching
						// and leave allObjs empty, and then nothing below turns the arrow.
						stopSeraching = true;
				}								
				nearObj ();
				// If several distances tie for the minimum, LookAt runs for each and the last one
				// wins; with no entries the body never runs, so Min is never called on an empty
				// array.
				for (int i = 0; i < dist.Length; i++) {				
				
						if (dist [i] == dist.Min ()) {
								// When nearObj removed null entries this frame, dist keeps its
								// starting length with zeros at the tail, so an index can pass the
								// end of allObjs; the exception is swallowed and that turn is
								// skipped.
								try {
										if (allObjs [i] != null) {
												transform.LookAt (allObjs [i].transform.position);
										}
								} catch (System.ArgumentOutOfRangeException) {
								}
								
						}
				}


		// Each check runs every frame while its counter equals its target, removing that category
		// from allObjs so the arrow stops pointing at it; the Sunflower check also needs allObjs
		// to be non-empty.
		if (TaskHandler.Instance.task1 == TaskHandler.Instance.mtFrist&&Application.loadedLevelName=="Jungle_Theme") {
			removeObjects("GreenPlant");
		}
		if (TaskHandler.Instance.task2 == TaskHandler.Instance.mtSecond&&Application.loadedLevelName=="Jungle_Theme") {
			removeObjects("RedFlower");
		}
		if (TaskHandler.Instance.task3 == TaskHandler.Instance.mtThird&&Application.loadedLevelName=="Jungle_Theme") {
			removeObjects("BananaTree");
		}
		if (TaskHandler.Instance.task4 == TaskHandler.Instance.mtFourth&&Application.loadedLevelName=="Jungle_Theme" &&allObjs.Count>0) {
			removeObjects("Sunflower");
		}
			
	}
	
	/// <summary>
	/// Appends the four lists in fixed order without clearing allObjs; for example 2 plants and 3
	/// flowers put plants at indices 0 to 1 and flowers at 2 to 4.
	/// </summary>
	void allignObjs()
	{

		
		for(int i = 0; i < firstObj.Count; i++)
		{
			allObjs.Add(firstObj[i]);
		}
		
		for(int i = 0; i < secondObj.Count; i++)
		{
			allObjs.Add(secondObj[i]);
		}
		
		for(int i = 0; i < thirdObj.Count; i++)
		{
			allObjs.Add(thirdObj[i]);
		}
		
		for(int i = 0; i < fourthObj.Count; i++)
		{
			allObjs.Add(fourthObj[i]);
		}		
		
	}
	
	/// <summary>
	/// Matches by tag, not by name, removing matches in place while walking forward.
	/// </summary>
	void removeObjects(string objName)
	{
		for(int i = 0; i < allObjs.Count; i++)
		{
			if(allObjs[i].tag == objName)
			{
				allObjs.RemoveAt(i);
			}
		}
		
	}

	void nearObj()
	{
		// A new array every frame, sized before any null entries are removed.
		dist = new float[allObjs.Count] ;		// The distance values are stored in this array

		for (int i = 0; i < allObjs.Count; i++) {
				if (allObjs [i] != null) {
						dist [i] = Vector3.Distance (transform.position, allObjs [i].transform.position);
				} else {
						allObjs.RemoveAt (i);
						i--;
				}
		}
		
	}

}
