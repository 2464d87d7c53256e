using System.Collections.Generic;
using UnityEngine;

public class CarouselList : MonoBehaviour {

	public CarouselControl m_controlMethod;

	//radius of the wheel
	public float m_radius = 10f;

	//how fast items move around the wheel
	public float m_speed = 5f;

	//direction of travel by default
	private bool m_clockWise = true;

	//determines if user input will be accepted
	private bool m_interactable = true;

	//what kind of tween/easing should we have between angle updates?
	public Tweener.Type m_easing;

	//scaling away from the 'camera'
	public float maxScale = 50f;
	public float minScale = 10f;
	public float hardMinScale = 10f;

	//enable/disable fake perspective
	public bool m_fakePerspective;
	//how wide should the gaps between items be?
	public float m_forcedSpacing;

	//beyond what angle range should items be hidden?
	public float hideBeyondAngle = 180f;

	private float m_loopAngle;

	//keeping track of how long a 'tween' has active between updates
	float tweenDur;

	//are we moving right now?
	bool rotating;

	//How far did the finger move last frame
	float m_lastDist;

	//The mouse/input has been released inside this window
	//AND the mouse moved some distance -- forcing a turn
	public bool m_swiped;
	const float m_swipeWindow = 0.5f;

	//Start of the mouse
	Vector3 m_mouseStartLoc;
	Vector3 m_mouseDistance;

	//Start of press - to calculate duration
	float m_pressStartTime;
	float m_pressDuration;

	public bool m_residualVelocity;

	//helper variables

	float[] recentVelocity = new float[3];
	float rotationDist;
	bool changedDir;
	float m_startAngle, m_targetAngle;

	//Carousel has just stopped spinning.
	public System.Action FocusChanged;
	//list of items we're tracking... Carousel style...
	[SerializeField]
	List<CarouselItem> m_listItems;

	//should our items face us when they move? 
	public bool m_rotateItems;

	//the default angle between each item
	float m_angleInc;
	int m_goalitemIndex;
	//current item focused
	int m_currentItemIndex;

	int velocityIterator;
	float averageVelocity;
	[System.Serializable]
	//in case we need more data per item
	public class CarouselItem
	{
		//item to move around
		public GameObject m_item;
		//visible? or is it behind the camera/hidden
		[HideInInspector]
		public bool mActive;
		//get angle
		[HideInInspector]
		public float m_currentAngle;
	}

	public enum CarouselControl
	{
		Drag,
		Press,
		Swipe
	}

	/// <summary>
	/// When false, Update returns at once, which also freezes any rotation already under way.
	/// </summary>
	public void SetInteractable(bool state)
	{
		m_interactable = state;
	}

	void Awake()
	{
		// This replaces any list assigned in the inspector, so items only ever come from AddItem.
		m_listItems = new List<CarouselItem>();
	}

	void Start()
	{
		if(m_forcedSpacing > 0)
		{
			// AddItem depends on this having run when m_forcedSpacing > 0, because that branch
			// never sets m_angleInc.
			m_angleInc = m_forcedSpacing;
		}
	}

	//Add new item to list
	//methods: calculate new angle spacing between each item.
	public void AddItem(GameObject newItem)
	{
		CarouselItem carouItem = new CarouselItem();


		newItem.transform.parent = this.transform;
		carouItem.m_item = newItem;

		//add to our list
		m_listItems.Add(carouItem);

		//forcing spacing between each item? Loop item back when we reach the end.
		//otherwise recalculate each item's angle again
		if(m_forcedSpacing > 0)
		{
			// Angle beyond which items wrap to the other side. Example: 5 items at 30 spacing give
			// (2 + 0.5) * 30 = 75 degrees.
			m_loopAngle = ((m_listItems.Count - 1) / 2f + 0.5f) * m_forcedSpacing;
		}
		else
		{
			m_loopAngle = 0;
			// With no forced spacing, items share the full circle (4 items give 90 each), and a
			// loop angle of 0 turns wrapping off.
			m_angleInc = 360f / m_listItems.Count;
		}

		for(int i = 0; i < m_listItems.Count; i++)
		{
			// Shifts indices so the focused item sits at 0 degrees. Example: 5 items with focus 2
			// puts item 2 at slot 0 and item 0 at slot 3.
			int itemShifter = i + (m_listItems.Count - m_currentItemIndex);

			if(itemShifter >= m_listItems.Count)
			{
				itemShifter -= m_listItems.Count;
			}

			//redistribute each object around spots 1-12, in the correct order
			m_listItems[i].m_currentAngle = itemShifter * m_angleInc;
		}

		//also redistribute the items behind the last in reverse order, for iteration purposes
		for(int i = m_currentItemIndex - 1; i > m_currentItemIndex - m_listItems.Count; i--)
		{
			int tempIndex = i;
			if(tempIndex < 0)
			{
				tempIndex += m_listItems.Count;
			}				

			if(m_loopAngle > 0 && m_listItems.Count > 2 && m_listItems[tempIndex].m_currentAngle > m_loopAngle)
			{
				int alignToItem = tempIndex + 1;
				if(alignToItem >= m_listItems.Count)
				{
					alignToItem = 0;
				}

				m_listItems[tempIndex].m_currentAngle = m_listItems[alignToItem].m_currentAngle - m_angleInc;
			}

			if(m_listItems[tempIndex].m_currentAngle > 360)
			{
				m_listItems[tempIndex].m_currentAngle %= 360;
			}
			else if(m_listItems[tempIndex].m_currentAngle < 0)
			{
				// Maps negatives into range, e.g. -30 becomes 330. An exact multiple of 360 gives
				// 360, not 0.
				m_listItems[tempIndex].m_currentAngle = 360 - Mathf.Abs(m_listItems[tempIndex].m_currentAngle) % 360;
			}
		}

		RepositionItems();
	}

	//move everything around angularly
	private void RepositionItems()
	{
		//get UP vector...and then some? 
		Vector3 upVec = transform.rotation * new Vector3(0, 1, 0);
		Vector3 frontVec = transform.rotation * new Vector3(0, 0, -1);
		upVec.Normalize();
		frontVec.Normalize();

		for(int i = 0; i < m_listItems.Count; i++)
		{
			// Angle 0 is straight in front along frontVec, at distance m_radius.
			Vector3 newPos = Quaternion.AngleAxis(m_listItems[i].m_currentAngle, upVec) * frontVec * m_radius;

			//only render items inside the front 'half' of our wheel
			if(m_listItems[i].m_currentAngle > hideBeyondAngle && m_listItems[i].m_currentAngle < 360f - hideBeyondAngle)
			{
				//ignore object FAR issome
				if(m_listItems[i].m_item.activeSelf)
				{
					m_listItems[i].m_item.SetActive(false);
				}
			}
			else
			{
				if(!m_listItems[i].m_item.activeSelf)
				{
					m_listItems[i].m_item.SetActive(true);
				}
			
				//Move items along like before
				if(m_fakePerspective)
				{
					//create fake 'perspective' by scaling items as they move around? to create a curved plane look:
					float newScale;
					if(m_listItems[i].m_currentAngle > 180)
					{
						// Scale ratio is 1 at 0 degrees and 0 at 180, symmetric on both sides: 90
						// and 270 both give 0.5.
						newScale = (180 - (360 - m_listItems[i].m_currentAngle)) / 180f;
					}
					else
					{
						newScale = (180 - m_listItems[i].m_currentAngle) / 180f;
					}

					// Maps the ratio into minScale..maxScale. With the defaults, 90 degrees gives
					// 10 + 0.5 * 40 = 30.
					newScale = minScale + (newScale * (maxScale - minScale));

					if(newScale < hardMinScale)
					{
						newScale = hardMinScale;
					}

					// This can only be true when hardMinScale is 0 or less, because of the clamp
					// above.
					if(newScale <= 0)
					{
						if(m_listItems[i].m_item.activeSelf)
						{
							m_listItems[i].m_item.SetActive(false);
						}
					}
					else if(!m_listItems[i].m_item.activeSelf)
					{
						m_listItems[i].m_item.SetActive(true);
					}
					m_listItems[i].m_item.transform.localScale = new Vector3(newScale, newScale, newScale);
					// Depth is dropped here; scale stands in for distance.
					m_listItems[i].m_item.transform.localPosition = new Vector3(newPos.x, newPos.y, 0);
				}
				else
				{
					m_listItems[i].m_item.transform.localPosition = newPos;
				}

				if(m_rotateItems)
				{
					//if you want to orient items towards the center instead of detached
					m_listItems[i].m_item.transform.rotation = Quaternion.LookRotation(newPos.normalized, upVec);
				}
				else
				{
					//orient items to face backward from the center
					m_listItems[i].m_item.transform.rotation = Quaternion.LookRotation(frontVec, upVec);
				}
			}
		}
	}

	//per frame tasks
	void Update()
	{
		if(!m_interactable)
		{
			return;
		}

		// Also guards the m_listItems[0] reads below.
		if(m_listItems.Count <= 0)return;

		//check for input to start rotation changes
		if(!UIManager.Instance.InputLocked())
		{
			switch(m_controlMethod)
			{
				//swipe left or right on touch surface
				//has player completed a swipe?
				//  -where?
				//revert item windows to default sizes
				//  -where? 
				//redistribute items
				//  -new for loop: take item index from m_currentItemIndex, 
				//				 -increment around each object until we meet a range where they're visible
				case CarouselControl.Swipe:
					if(Input.GetMouseButtonDown(0))
					{
						m_pressStartTime = Time.time;
						m_mouseStartLoc = Input.mousePosition;
					}

					if(Input.GetMouseButtonUp(0))
					{
						m_pressDuration = Time.time - m_pressStartTime;
						if(m_pressDuration <= m_swipeWindow)
						{
							m_mouseDistance = Input.mousePosition - m_mouseStartLoc;
							//detect swipes
							if(m_mouseDistance.normalized.x <= -0.6f && m_mouseDistance.x < -40)
							{
								m_swiped = true;
								if(rotating && m_clockWise)
								{
									changedDir = true;
								}
								m_clockWise = false;
							}
							else if(m_mouseDistance.normalized.x >= 0.6f && m_mouseDistance.x > 40)
							{
								m_swiped = true;
								if(rotating && !m_clockWise)
								{
									changedDir = true;
								}
								m_clockWise = true;
							}
						}
					}

					if(m_swiped)
					{
						m_swiped = false;
						tweenDur = 0;

						// Item 0's angle is the reference; every other item is placed at
						// successive m_angleInc steps after it.
						m_startAngle = m_listItems[0].m_currentAngle;
						if(!rotating)
						{
							//set target angle left or right depending on movement
							//and start rotating in a tween
							if(m_clockWise)
							{
								m_targetAngle = m_startAngle + m_angleInc;
							}
							else
							{
								m_targetAngle = m_startAngle - m_angleInc;
							}
							rotating = true;
							// The tween starts next frame; returning here skips the rotation step.
							return;
						}
						else
						{
							//if we're already rotating...
							//  -simply update our angle, keep going.
							if(m_clockWise)
							{
								// Extends the target by one more step. The tween restarts from the
								// current angle because m_startAngle and tweenDur were just reset.
								m_targetAngle += m_angleInc;
							}
							else
							{
								m_targetAngle -= m_angleInc;
							}
						}
					}
					break;
				case CarouselControl.Drag:
					//behavior: As soon as the mouse button is pressed, rotation always stops
					if(Input.GetMouseButtonDown(0))
					{
						//reset velocity determination
						recentVelocity[0] = 0f;
						recentVelocity[1] = 0f;
						recentVelocity[2] = 0f;
						// recentVelocity is a ring of the last three per-frame angle deltas,
						// written at velocityIterator.
						velocityIterator = 0;
						averageVelocity = 0;

						rotating = false;

						m_pressStartTime = Time.time;
						m_mouseStartLoc = Input.mousePosition;
					}
					else if(Input.GetMouseButton(0))
					{
						//difference between last frame and this one.
						float mouseDist = Input.mousePosition.x - m_mouseStartLoc.x;
						//update starting reference point instead of checking relative to whole press
						m_mouseStartLoc = Input.mousePosition;

						m_startAngle = m_listItems[0].m_currentAngle;

						recentVelocity[velocityIterator] = m_speed * mouseDist * Time.deltaTime;
						
						// Dragging right (positive mouseDist) lowers the angle.
						float newAngle = m_startAngle - recentVelocity[velocityIterator];

						velocityIterator++;
						if(velocityIterator >= 3)
						{
							velocityIterator = 0;
						}

						for(int i = 0; i < m_listItems.Count; i++)
						{
							if(newAngle > 360)
							{
								newAngle %= 360;
							}
							else if(newAngle < 0)
							{
								newAngle = 360 - Mathf.Abs(newAngle) % 360;
							}

							// An angle that lands in the hidden gap is moved by the whole ring
							// length. Example: 5 items at 30 give a length of 150, so 80 becomes
							// Repeat(-70) = 290.
							if(m_loopAngle > 0 && m_listItems.Count > 2 && newAngle > m_loopAngle && newAngle < 360f - m_loopAngle)
							{
								if(m_clockWise || i > 0)
								{
									newAngle = Mathf.Repeat(newAngle - (m_listItems.Count * m_angleInc), 360f);
								}
								else
								{
									newAngle = Mathf.Repeat(newAngle + (m_listItems.Count * m_angleInc), 360f);
								}
							}
							m_listItems[i].m_currentAngle = newAngle;
							// Each next item is one increment past the previous one after
							// wrapping, so ring order follows list order.
							newAngle += m_angleInc;

							// The focus window is 45% of an increment either side of 0; at 30
							// spacing that is 13.5 degrees. FocusChanged fires on every frame an
							// item is inside it, not only on change.
							if(m_listItems[i].m_currentAngle < m_angleInc * 0.45f || m_listItems[i].m_currentAngle > 360f - (m_angleInc * 0.45f))
							{	
								m_currentItemIndex = i;
								if(FocusChanged != null)
								FocusChanged();
							}
						}

						RepositionItems();
					}
					else if(Input.GetMouseButtonUp(0))
					{
						//new press end time, start rotating and decelerate
						tweenDur = 0;
						m_startAngle = m_listItems[0].m_currentAngle;
						
						if(m_residualVelocity)
						{
							//1. find avg velocity
							averageVelocity = (recentVelocity[0] + recentVelocity[1] + recentVelocity[2]) / 3;
							
							//2. set direction away from current angle closest to average direction
							if(averageVelocity > 0)
							{
								m_clockWise = true;
							}
							else
							{
								m_clockWise = false;
							}
							averageVelocity = Mathf.Abs(averageVelocity);
							Debugger.Print("Residual Velocity: " + averageVelocity);
							//ignore if its as good as 0
							if(averageVelocity <= 0)
							{
								tweenDur = 0;
								m_startAngle = m_listItems[0].m_currentAngle;
								// Snaps to the nearest slot, e.g. 100 degrees with 30 spacing
								// gives 90.
								m_targetAngle = Mathf.Round(m_startAngle / m_angleInc) * m_angleInc;

								
								// The direction follows which side the target is on.
								if(m_targetAngle < m_startAngle)
								{
									m_clockWise = true;
								}
								else
								{
									m_clockWise = false;
								}
								averageVelocity = 0;
								rotating = true;
							}
						}
						else
						{
							rotating = true;

							m_targetAngle = Mathf.Round(m_startAngle / m_angleInc) * m_angleInc;
							
							if(m_targetAngle < m_startAngle)
							{
								m_clockWise = true;
							}
							else
							{
								m_clockWise = false;
							}
						}
					}
					//rotate with some residual velocity
					else if(m_residualVelocity && averageVelocity > 0)
					{
						m_startAngle = m_listItems[0].m_currentAngle;

						float newAngle = m_startAngle;

						//increment or decrement angle
						if(!m_clockWise)
						{
							newAngle += averageVelocity;
						}
						else
						{
							newAngle -= averageVelocity;
						}

						for(int i = 0; i < m_listItems.Count; i++)
						{
							if(newAngle > 360)
							{
								newAngle %= 360;
							}
							else if(newAngle < 0)
							{
								newAngle = 360 - Mathf.Abs(newAngle) % 360;
							}

							m_listItems[i].m_currentAngle = newAngle;
							newAngle += m_angleInc;

							if(m_listItems[i].m_currentAngle < m_angleInc * 0.45f || m_listItems[i].m_currentAngle > 360f - (m_angleInc * 0.45f))
							{	
								m_currentItemIndex = i;
								if(FocusChanged != null)
								FocusChanged();
							}
						}
						RepositionItems();

						// The decay is applied per frame, so how long the ring coasts depends on
						// frame rate. Below 1 degree per frame, control passes to the snapping
						// tween.
						averageVelocity *= 0.95f;
						if(averageVelocity < 1f)
						{
							//if we've slowed down enough, set a new target angle
							tweenDur = 0;
							m_startAngle = m_listItems[0].m_currentAngle;
							m_targetAngle = Mathf.Round(m_startAngle / m_angleInc) * m_angleInc;
							if(m_targetAngle < m_startAngle)
							{
								m_clockWise = true;
							}
							else
							{
								m_clockWise = false;
							}
							averageVelocity = 0;
							rotating = true;
						}
					}

					break;
			}
		}


		//keep rotating every Update while we're in position
		if(rotating)
		{
			//What's the target angle
			//How fast are we getting there?
			float temp = m_targetAngle  - m_startAngle;
			if(Mathf.Abs(temp) >= 360)
			{
				temp = temp % 360;
			}

			//how does changing direction affect things?
			//examples...	
			//startAngle Mouse movement m_clockwise targetAngle journeyTime
			//0			 CCW		  False			270			6
			//			 CCW		  True			90			2

			//360		 CW			  True			90			6
			//			 CCW		  True			120			1

			//90		 CCW		  False			0			3
			//			 CW			  True			180			3
			//How long should it take
			//	  # degrees / m_angleInc * m_speed seconds
			float journeyTime = Mathf.Abs(temp) / m_speed;

			//Create new position for each item
			tweenDur  += Time.deltaTime;

			float newAngle = 0;
			// Once time runs out, land exactly on the target and stop.
			if(tweenDur > journeyTime)
			{
				//drop into final position, end rotation.
				tweenDur = journeyTime;

				rotating = false;
				newAngle = m_targetAngle;
			}
			else
			{
				newAngle = Tweener.Tween(m_easing, tweenDur, m_startAngle, temp, journeyTime);
			}

			for(int i = 0; i < m_listItems.Count; i++)
			{

				//wrap angle around 360 to 0
				if(newAngle > 360)
				{
					newAngle %= 360;
				}
				else if(newAngle < 0)
				{
					newAngle = 360 - Mathf.Abs(newAngle) % 360;
				}

				if(m_loopAngle > 0 && m_listItems.Count > 2 && newAngle > m_loopAngle && newAngle < 360f - m_loopAngle)
				{
					if(m_clockWise || i > 0)
					{
						newAngle = Mathf.Repeat(newAngle - (m_listItems.Count * m_angleInc), 360f);
					}
					else
					{
						newAngle = Mathf.Repeat(newAngle + (m_listItems.Count * m_angleInc), 360f);
					}
				}

				m_listItems[i].m_currentAngle = newAngle;
				newAngle += m_angleInc;

				if(m_listItems[i].m_currentAngle < m_angleInc * 0.45f || m_listItems[i].m_currentAngle > 360f - (m_angleInc * 0.45f))
				{	
					m_currentItemIndex = i;
					if(FocusChanged != null)
					FocusChanged();
				}
			}

			RepositionItems();
		}
	}

	//API
	public int GetItemCount()
	{
		return m_listItems.Count;
	}

	public GameObject GetItem(int index)
	{
		return m_listItems[index].m_item;
	}

	public GameObject GetFocusedItem()
	{
		// Index 0 until an item first enters the focus window; throws if the list is empty.
		return m_listItems[m_currentItemIndex].m_item;
	}
}
