/*
 * Turns horizontal mouse or touch drags that begin inside mouseRect into a fractional scroll
 * position, smoothValue, and a whole page index, currentValue, between 0 and maxValue. While a
 * pointer is held, Update moves smoothValue with it; on release it projects the recent motion to
 * pick a page, or treats a short mouse tap as a click on an edge rect. When nothing is held,
 * smoothValue eases toward currentValue each frame. Setup derives partFactor from partWidth, so it
 * has to run after partWidth is set.
 */
using UnityEngine;
using System.Collections;

public class SwipeHandler : MonoBehaviour {

	private static SwipeHandler _instance = null;
	/// <summary>
	/// Finds the first SwipeHandler in the scene on first use and caches it; returns null while
	/// none exists.
	/// </summary>
	public static SwipeHandler SharedInstance {
		get {
			if(_instance == null)
			{
				_instance = FindObjectOfType( typeof( SwipeHandler ) ) as SwipeHandler;
			}
			return _instance;
		}
	}
	
	public bool skipAutoSetup;

	public float partWidth;
	/// <summary>
	/// Scroll units per pixel; Setup sets it to 1 / partWidth, so a drag of one partWidth moves
	/// smoothValue by one page.
	/// </summary>
	private float partFactor = 1f;
	public int startValue;
	public int currentValue;
	public int maxValue;

	public Rect mouseRect;
	public Matrix4x4 matrix = Matrix4x4.identity; 		// Identity matrix by default

	public bool allowInput = true;						// Set false if you don't want players to slide your object

	public bool clickEdgeToSwitch = true;
	public Rect leftEdgeRectForClickSwitch;
	public Rect rightEdgeRectForClickSwitch;
	
	private int[] fingerStartArea = new int [5];		// Used for touches screen with a maximum of 5 fingers
	private bool touched;
	private int mouseStartArea;

	public float smoothValue;
	
	private float smoothDragOffset = 0.2f;
	private float smoothStartPos;
	/// <summary>
	/// The last five smoothValue samples, newest at index 0, used to estimate drag speed on
	/// release.
	/// </summary>
	private float[] prevSmoothValue = new float[5];
	
	private float lastSmoothValue;
	private float realtimeStamp;
	private float xVelocity;
	
	public float maxSpeed = 20f;
	public float tempSmoothValue = 0.12f;
	public float tempSpeed = 0.12f;
	
	public bool controlEnabled= true;	
	public int NumberOfLevel;
	private Vector2 mStartPos;
	
	private Vector3 pos;
	private Vector2 tPos;
	
	public bool debug;
	
	//-------------------------------------------------------------
	IEnumerator Start() 
	{
		if(clickEdgeToSwitch && !allowInput)
		{
			Debug.LogWarning("You have enabled clickEdgeToSwitch, but it will not work because allowInput is disabled!", this);
		}

		// The wait lets another script's Start set skipAutoSetup and call Setup itself, as
		// SwipeManager does.
		yield return new WaitForSeconds(0.2f);
		
		if(!skipAutoSetup)
		{
			Setup();
		}
	}
	
	public void Setup()
	{
		partFactor = 1f / partWidth;
		// smoothValue takes the page index held before startValue is copied in, so the view eases
		// from that page to startValue once nothing is held.
		smoothValue = float.Parse(currentValue.ToString());
		
		currentValue = startValue;
		startValue = currentValue;

		if(mouseRect != new Rect(0f, 0f, 0f, 0f))
		{
			SetMouseRect(mouseRect);
		}

		// The edge rects become the two halves of mouseRect only while the left one is still all
		// zeros.
		if(leftEdgeRectForClickSwitch == new Rect(0f, 0f, 0f, 0f))
		{
			CalculateEdgeRectsFromMouseRect();
		}

		// A zero matrix has no usable inverse for mapping input, so identity replaces it.
		if(matrix == Matrix4x4.zero)
		{
			matrix = Matrix4x4.identity.inverse;
		}
	}
	
	public void SetMouseRect(Rect myRect)
	{
		// Set new mouse rect
		mouseRect = myRect;
	}
	public void CalculateEdgeRectsFromMouseRect()
	{
		// Calculate the edge rects from current mouse rect
		CalculateEdgeRectsFromMouseRect(mouseRect);
	}
	
	/// <summary>
	/// Example: a rect at x 100 with width 400 gives a left half from 100 to 300 and a right half
	/// from 300 to 500, both at full height.
	/// </summary>
	public void CalculateEdgeRectsFromMouseRect(Rect myRect)
	{
		// leftEdgeRectForClickSwitch = mouse rect left half
		leftEdgeRectForClickSwitch.x = myRect.x;
		leftEdgeRectForClickSwitch.y = myRect.y;
		leftEdgeRectForClickSwitch.width = myRect.width * 0.5f;
		leftEdgeRectForClickSwitch.height = myRect.height;
		
		// rightEdgeRectForClickSwitch = mouse rect right half
		rightEdgeRectForClickSwitch.x = myRect.x + myRect.width * 0.5f;
		rightEdgeRectForClickSwitch.y = myRect.y;
		rightEdgeRectForClickSwitch.width = myRect.width * 0.5f;
		rightEdgeRectForClickSwitch.height = myRect.height;
	}
	
	public void SetEdgeRects(Rect leftRect, Rect rightRect)
	{
		leftEdgeRectForClickSwitch = leftRect;
		rightEdgeRectForClickSwitch = rightRect;
	}
	
	//-------------------------------------------------------------
	//---------- Just functions
	
	private float GetAvgValue(float[] arr)
	{
		float avgVal = 0f;
		
		for(int i = 0; i < arr.Length; ++i)
		{
			avgVal += arr[i];
		}
		
		return avgVal / arr.Length;
	}
	
	private void FillArrayWithValue(float[] arr,float val)
	{
		for(int i = 0; i < arr.Length; ++i)
		{
			arr[i] = val;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(controlEnabled)
		{
			touched = false;
			
			if(allowInput)
			{
				if(Input.GetMouseButton(0) || Input.GetMouseButtonUp(0))
				{
					// Input.mousePosition has its origin at the bottom left, so y is flipped to
					// the top-left origin of the Rects, then mapped through the inverse of matrix.
					pos = new Vector3(Input.mousePosition[0], Screen.height - Input.mousePosition[1], 0);
					tPos = matrix.inverse.MultiplyPoint3x4(pos);
					
					// A drag counts only if the press began inside mouseRect; mouseStartArea keeps
					// that state until release.
					if(Input.GetMouseButtonDown(0) && mouseRect.Contains(tPos))
					{
						mouseStartArea = 1;
					}
					
					if(mouseStartArea == 1)
					{
						touched = true;
						
						if(Input.GetMouseButtonDown(0))
						{
							mStartPos = tPos;
							// Storing the start offset makes smoothValue follow the pointer
							// relative to the press point, without a jump.
							smoothStartPos = smoothValue + 	tPos.x * partFactor;
							// Filling the history with the current value keeps samples from an
							// earlier drag out of the speed estimate.
							FillArrayWithValue(prevSmoothValue, smoothValue);
						}
						
						// Moving left raises the value: with partWidth 192, a 96 pixel drag to the
						// left adds 0.5.
						smoothValue = smoothStartPos - tPos.x * partFactor;
						
						// Clamped to tempSmoothValue past either end, a small overscroll that
						// easing pulls back.
						if(smoothValue < -tempSmoothValue)
						{
							smoothValue = -tempSmoothValue;
						}
						else
						if(smoothValue > maxValue + tempSmoothValue)
						{
							smoothValue = maxValue + tempSmoothValue;
						}
						
						// On release, movement under 5 pixels (squared distance below 25) is a tap
						// that steps the page if it lands in an edge rect; longer movement is a
						// swipe.
						if(Input.GetMouseButtonUp(0))
						{
							// Check if swipe was too small
							if((tPos - mStartPos).sqrMagnitude < 25f)
							{
								// Small swipe, so use it as click
								
								if(clickEdgeToSwitch)
								{
									if(leftEdgeRectForClickSwitch.Contains(tPos))
									{
										print("left");
										currentValue--;
										
										if(currentValue < 0)
										{
											currentValue = 0;	
										}
									}
									else
									if(rightEdgeRectForClickSwitch.Contains(tPos))
									{
										currentValue++;
		
										if(currentValue > maxValue)
										{
											currentValue = maxValue;	
										}
									}
								}
							}
							else
							if( (currentValue - (smoothValue + (smoothValue - GetAvgValue(prevSmoothValue)))) > smoothDragOffset ||
							    (currentValue - (smoothValue + (smoothValue - GetAvgValue(prevSmoothValue)))) < -smoothDragOffset  )
							{
								// The swipe is projected by the gap between smoothValue and the
								// sample average. Example: smoothValue 1.4 with average 1.2
								// projects 1.6, which rounds to page 2; from page 1 the gap 0.6
								// exceeds smoothDragOffset, so the page changes.
								currentValue = (int)Mathf.Round(smoothValue + (smoothValue - GetAvgValue(prevSmoothValue)));
								// Seeding the SmoothDamp velocity lets easing carry on the swipe's
								// motion.
								xVelocity= smoothValue - GetAvgValue(prevSmoothValue);
								
								if(currentValue > maxValue)
								{
									currentValue = maxValue;
								}
								else
								if(currentValue < 0)
								{
									currentValue = 0;
								}
							}
							
							mouseStartArea = 0;
						}
						
						for(int i = prevSmoothValue.Length - 1; i > 0; --i)
						{
							prevSmoothValue[i] = prevSmoothValue[i - 1];
						}
						prevSmoothValue[0] = smoothValue;
					}
				}
				
				// Touches follow the mouse steps, but each finger keeps its own start flag while
				// smoothStartPos and the sample history are shared by all fingers.
				foreach (Touch touch in Input.touches)
				{
					pos = new Vector3(touch.position.x, Screen.height - touch.position.y, 0);
					tPos = matrix.inverse.MultiplyPoint3x4(pos);
					
					// Start flags are kept per finger, indexed by fingerId; other fingers are ignored.
					if(touch.fingerId >= fingerStartArea.Length)
						continue;
					if(touch.phase == TouchPhase.Began && mouseRect.Contains(tPos))
					{
						fingerStartArea[touch.fingerId] = 1;
					}
					
					if(fingerStartArea[touch.fingerId] == 1)
					{
						touched = true;
						
						if(touch.phase == TouchPhase.Began)
						{
							smoothStartPos = smoothValue + tPos.x * partFactor;
							FillArrayWithValue(prevSmoothValue, smoothValue);
						}
						
						smoothValue = smoothStartPos - tPos.x * partFactor;
						
						if(smoothValue < -tempSmoothValue)
						{
							smoothValue = -tempSmoothValue;
						}
						else
						if(smoothValue > maxValue + tempSmoothValue)
						{
							smoothValue = maxValue + tempSmoothValue;
						}
						
						// A touch release is never treated as a tap, so edge clicks work only with
						// the mouse.
						if(touch.phase == TouchPhase.Ended)
						{
							if( (currentValue - (smoothValue + (smoothValue - GetAvgValue(prevSmoothValue)))) > smoothDragOffset ||
							    (currentValue - (smoothValue + (smoothValue - GetAvgValue(prevSmoothValue)))) < -smoothDragOffset  )
							{
								currentValue = (int)Mathf.Round(smoothValue + (smoothValue - GetAvgValue(prevSmoothValue)));
								xVelocity = smoothValue - GetAvgValue(prevSmoothValue);
								
								if(currentValue > maxValue)
								{
									currentValue = maxValue;
								}
								else
								if(currentValue < 0)
								{
									currentValue = 0;
								}
							}
						}
						
						for(int i = prevSmoothValue.Length - 1; i > 0; --i)
						{
							prevSmoothValue[i] = prevSmoothValue[i - 1];
						}
						prevSmoothValue[0] = smoothValue;
					}
					
					// A canceled touch frees its finger slot but does not pick a page.
					if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
					{
						fingerStartArea[touch.fingerId] = 0;
					}
				}
			}
			
			if(!touched)
			{
				// The time step is real time since the previous frame, so easing ignores
				// Time.timeScale; xVelocity carries over between frames.
				smoothValue = Mathf.SmoothDamp(smoothValue, currentValue, ref xVelocity, tempSpeed, maxSpeed, Time.realtimeSinceStartup - realtimeStamp);	
			}

			realtimeStamp = Time.realtimeSinceStartup;
		}
	}
	
	void OnGUI()
	{
		if(debug)
		{
			// Draws an empty button over mouseRect to show the input area.
			if(GUI.Button(new Rect(mouseRect.x, mouseRect.y, mouseRect.width, mouseRect.height), string.Empty))
			{
						
			}
		}
	}
}
