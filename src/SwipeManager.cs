/*
 * Lays out a row of transforms along x and scrolls them with SwipeHandler's smoothValue. Start
 * configures the shared handler before its delayed auto setup, and OnEnable resets it to page 0.
 */
using UnityEngine;

public class SwipeManager : MonoBehaviour {

	private static SwipeManager _instance = null;
	public static SwipeManager SharedInstance {
		get {
			if(_instance == null)
			{
				_instance = FindObjectOfType( typeof( SwipeManager ) ) as SwipeManager;
			}
			return _instance;
		}
	}

	public Transform[] obj=new Transform[0];
	public float minXPos;
	public float maxXPos=115;
	private float xDist;
	public int maxValue=3;
	private float swipeSmoothFactor=1;

	// Use this for initialization
	void Start () {
		xDist=maxXPos-minXPos;

		SwipeHandler.SharedInstance.skipAutoSetup = true;
		SwipeHandler.SharedInstance.clickEdgeToSwitch = false;
		SwipeHandler.SharedInstance.SetMouseRect (ScaleController.scaledRect (0, 145f, 1280, 480));

		SwipeHandler.SharedInstance.NumberOfLevel=obj.Length;
		// Example: 8 objects give maxValue 5 and partWidth 960/5 = 192 by integer division.
		// Three objects or fewer still scroll by one part.
		SwipeHandler.SharedInstance.maxValue=Mathf.Max(1,SwipeHandler.SharedInstance.NumberOfLevel-maxValue);//3 show screens
		SwipeHandler.SharedInstance.partWidth=960/SwipeHandler.SharedInstance.maxValue;
		SwipeHandler.SharedInstance.Setup ();

		swipeSmoothFactor=1f/SwipeHandler.SharedInstance.maxValue;
	}
	void OnEnable()
	{
		SwipeHandler.SharedInstance.startValue = 0;
		SwipeHandler.SharedInstance.currentValue = 0;
		SwipeHandler.SharedInstance.Setup ();
	}
	void Update()
	{
		for(int i=0;i<SwipeHandler.SharedInstance.NumberOfLevel;i++)
		{
			// Objects sit xDist / maxValue apart and shift left by smoothValue of those steps:
			// with xDist 115 and handler maxValue 5 the step is 23, and at smoothValue 2 object 2
			// reaches minXPos.
			obj[i].position=new Vector3(minXPos+i*(xDist*swipeSmoothFactor)-SwipeHandler.SharedInstance.smoothValue*swipeSmoothFactor*(xDist),obj[i].position.y,obj[i].position.z);
		}
	}
}
