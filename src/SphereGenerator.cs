/*
 * Spawns balls at random x positions on a one-to-two-second timer and turns screen drags into
 * forces on them. The static PowerUpManager.activePower drives two timed modes. Value 2 pauses
 * timed spawns, places three position-frozen balls and clears the power after four seconds. Value
 * 3 turns on split mode for fifteen seconds, during which a flicked ball gets a clone and the two
 * forces are rotated in opposite directions. OnGUI reads touches on devices and mouse events in
 * the editor, each with its own tuning.
 */
using UnityEngine;

public class SphereGenerator : MonoBehaviour
{
	public	GameObject				ballPref;
	
	public	Vector3					triggerPos = Vector3.zero;
	
	private float					deltaTime;
	
	private	float					triggerTime;
	
	public	float					minRange = -7.0f;
	public	float					maxRange = 7.0f;
	
	private	Vector3					startPos = Vector3.zero;
	
	public	float					speed = 500.0f;
	
	public	float					zPos;
	
	public	GameObject				testPref;
	
	public	GUITexture				touchPoint;
	
	private	float					offset;

	private	float					dragTime;
	
	private	bool					inFreezeMode;
	
	private float					minFreezeX = -5.0f;
	
	private float					maxFreezeX = 5.0f;
	
	private	float					freezeTime;
	
	
	private	bool					inSplitMode;
	
	private	float					splitTime;
		
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		deltaTime += Time.deltaTime;

		// Timed spawns run only after the interval has passed and while neither the freeze power
		// nor freeze mode is active.
		if (deltaTime > triggerTime && (PowerUpManager.activePower != 2) && !inFreezeMode)
		{
			deltaTime = 0.0f;
			triggerTime = Random.Range(1.0f, 2.0f);
			float	xRange = Random.Range(minRange, maxRange);
			Instantiate(ballPref, triggerPos + new Vector3(xRange, 0.0f, zPos + offset), Quaternion.identity);
			// Spawn depth offsets cycle 0, 1.5, 3.0 (3.0 is not above 3), and the next step to 4.5
			// wraps back to 0.
			offset += 1.5f;
			if (offset > 3.0f)
			{
				offset = 0.0f;
			}
		}
		
		if (PowerUpManager.activePower == 2 && !inFreezeMode)
		{
			// Splits the -5 to 5 freeze span into three sections 10/3 wide (about -5 to -1.67,
			// -1.67 to 1.67, 1.67 to 5), and puts one ball at a random x and a height of 4.8 to
			// 9.5 in each.
			float	sectionDist = (-minFreezeX + maxFreezeX) / 3.0f; 
			float	x = minFreezeX;
			float	y = Random.Range(4.8f, 9.5f);
			for (int i = 0; i < 3; i ++)
			{
				float xRange = Random.Range(x, x + sectionDist);
				y = Random.Range(4.8f, 9.5f);
				GameObject ball = Instantiate(ballPref, triggerPos + new Vector3(xRange, y,zPos), Quaternion.identity) as GameObject;
				// FreezePosition holds the ball in the air until a flick removes the constraint.
				ball.rigidbody.constraints = RigidbodyConstraints.FreezePosition;
				x += sectionDist;
			}
			
			// inFreezeMode makes this block run once per activation while activePower stays 2
			// until the timer below resets it, and the spawn timer restarts.
			inFreezeMode = true;
			deltaTime = 0.0f;
		}
		
		if (inFreezeMode)
		{
			freezeTime += Time.deltaTime;
			
			if (freezeTime > 4.0f)
			{
				inFreezeMode = false;
				freezeTime = 0.0f;
				PowerUpManager.activePower = -1;
			}
		}
		
		if (PowerUpManager.activePower == 3)
		{
			inSplitMode = true;
		}
		
		if (inSplitMode)
		{
			splitTime += Time.deltaTime;
			
			// The split power (activePower 3) turns the mode on; this block resets activePower
			// after fifteen seconds.
			if (splitTime > 15.0f)
			{
				inSplitMode = false;
				splitTime = 0.0f;
				PowerUpManager.activePower = -1;			
			}
		}
	}
	
	void OnGUI()
	{
		// Device builds use touch input, once a frame (on Repaint, as OnGUI runs for several events
		// a frame); the editor uses mouse events below.
		if (!Application.isEditor)
		{
			if (Input.touchCount > 0 && Event.current.type == EventType.Repaint)
			{
				// Began and Stationary both reset the drag origin and timer, so a finger that
				// pauses starts a new measurement.
				if (Input.touches[0].phase == TouchPhase.Began || Input.touches[0].phase == TouchPhase.Stationary)
				{
					startPos = Input.touches[0].position;
					dragTime = 0.0f;
				}
				
				if (Input.touches[0].phase == TouchPhase.Moved)
				{
					dragTime += Time.deltaTime;
					
					Vector3 vec = new Vector3(Input.touches[0].position.x,Input.touches[0].position.y,0) - startPos;
					
					// Moves of under 5 pixels from the origin are ignored.
					if (vec.magnitude < 5.0f)
					{
						return;
					}
					
					Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
					
					// Bit 8 limits the cast to layer 8, and a sphere of radius 2 is cast up to 20
					// units from the camera.
					LayerMask mask = (1 << 8);
					RaycastHit hit;
										
					if (Physics.SphereCast(ray, 2.0f, out hit, 20.0f, mask))
					{
						BallManager ballMan = hit.collider.gameObject.GetComponent("BallManager") as BallManager;
						// Only balls in state 0 can be flicked. Both branches below set state 1,
						// so a later drag over the same ball returns here while that state holds.
						if (ballMan.GetState() != 0) 
						{
							return;
						}
						
						// Both points have z 0. After the sign flips below, x and y point along
						// the drag, scaled by 0.3 and 0.8, and z becomes the length of that scaled
						// pair, which pushes the ball forward.
						Vector3 vectorDir = startPos - Input.mousePosition;
						
						float	dragSpeed = vectorDir.magnitude / dragTime;
						
						vectorDir.x *= -0.3f;
						vectorDir.y *= -0.8f;
						vectorDir.z = vectorDir.magnitude;
						Vector3 finalDir = vectorDir;
						// Worked case: a 100 px upward drag gives (0,-100,0), then (0,80,80) with
						// length 113. This step clamps it to about (0,70.7,70.7), and the y cap
						// then makes it (0,15,70.7).
						if (finalDir.magnitude > 100.0f)
						{
							finalDir.Normalize();
							finalDir *= 100.0f;
						}
						
						// Short vectors are stretched to length 14, so every accepted drag gives a
						// minimum push.
						if (finalDir.magnitude < 14.0f)
						{
							finalDir.Normalize();
							finalDir *= 14.0f;
						}
						
						if (finalDir.y > 15)
						{
							finalDir.y = 15.0f;
						}
						
						// The force scale is set to 2000. Balls below height 5.5 get 2400 and lose
						// 5 from their upward component.
						dragSpeed = 2000.0f;
						{
							if (hit.collider.gameObject.transform.position.y < 5.5f)
							{
								finalDir.y += -5.0f;
								dragSpeed = 2400.0f;
							}
						}
						
						if (dragSpeed > 2400.0f)
						{
							dragSpeed = 2400.0f;
						}
						
						// Multiplying by 0.05 makes the factor 100 or 120, so the worked case for
						// a high ball becomes about (0,1500,7070).
						finalDir = finalDir * dragSpeed * 0.05f;
						
						// Split mode clones the hit ball at its position. Mathf.Cos and Mathf.Sin
						// take radians, so the clone's force is rotated by 5 radians and the
						// original's by -5 radians in the x-y plane, with z unchanged.
						if (PowerUpManager.activePower == 3)
						{
							Vector3	pos = hit.collider.gameObject.transform.position;
							GameObject temp = Instantiate(ballPref, pos, Quaternion.identity) as GameObject;
							BallManager tempBallMan = temp.GetComponent("BallManager") as BallManager;
							Vector3	vec3 = finalDir;
							float	angle = 5.0f;
							float	rotX = vec3.x * Mathf.Cos(angle) - vec3.y * Mathf.Sin(angle);
							float	rotY = vec3.y * Mathf.Cos(angle) + vec3.x * Mathf.Sin(angle);
							print (rotX + "   " + rotY);
							vec3.x = rotX;
							vec3.y = rotY;
							temp.rigidbody.velocity = Vector3.zero;
							temp.rigidbody.AddForce(vec3);
							angle = -5.0f;
							rotX = finalDir.x * Mathf.Cos(angle) - finalDir.y * Mathf.Sin(angle);
							rotY = finalDir.y * Mathf.Cos(angle) + finalDir.x * Mathf.Sin(angle);
							finalDir.x = rotX;
							finalDir.y = rotY;
							print (rotX + "   " + rotY);
							hit.rigidbody.velocity = Vector3.zero;
							hit.rigidbody.AddForce(finalDir);
							tempBallMan.SetState(1);
							ballMan.SetState(1);
						}
						else
						{
							// A ball frozen by the freeze power has to be released first, or the
							// force would not move it.
							if (hit.rigidbody.constraints == RigidbodyConstraints.FreezePosition)
							{
								hit.rigidbody.constraints = RigidbodyConstraints.None;
							}
							hit.rigidbody.AddForce(finalDir);
							ballMan.SetState(1);
						}	
					}
				}
				
				
			}
		}
		else
		{
			// The editor path follows the same flow with a 20 pixel dead zone, a radius 1 cast, no
			// axis scaling, a minimum length of 17 applied after the y cap, no low-ball
			// adjustment, and velocity cleared before either branch.
			if (Event.current.type == EventType.MouseDown)
			{
				startPos = Input.mousePosition;
				dragTime = 0.0f;
			}
			
			if (Event.current.type == EventType.MouseDrag)
			{
				dragTime += Time.deltaTime;
				
				Vector3 vec = Input.mousePosition - startPos;
				
				if (vec.magnitude < 20.0f)
				{
					return;
				}
				
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				
				LayerMask mask = (1 << 8);
				RaycastHit hit;
				
				if (Physics.SphereCast(ray, 1.0f, out hit, 20.0f, mask))
				{
					BallManager ballMan = hit.collider.gameObject.GetComponent("BallManager") as BallManager;
					if (ballMan.GetState() != 0) 
					{
						return;
					}
					
					Vector3 vectorDir = startPos - Input.mousePosition;
					
					print (startPos + "     " + Input.mousePosition + "     " + vectorDir);
					
					print ("Angle   " + Vector3.Angle(vectorDir, Vector3.up));
					
					float	dragSpeed = vectorDir.magnitude / dragTime;
					vectorDir.x *= -1.0f;
					vectorDir.y *= -1.0f;
					vectorDir.z = vectorDir.magnitude;
					Vector3 finalDir = vectorDir;
					if (finalDir.magnitude > 100.0f)
					{
						finalDir.Normalize();
						finalDir *= 100.0f;
					}
					
					if (finalDir.y > 15)
					{
						finalDir.y = 15.0f;
					}
					dragSpeed = 2000.0f;
					
					print (finalDir.magnitude);
					if (finalDir.magnitude < 17.0f)
					{
						finalDir.Normalize();
						finalDir *= 17.0f;
					}
					
					finalDir = finalDir * dragSpeed * 0.05f;
					
					hit.rigidbody.velocity = Vector3.zero;
					
					if (PowerUpManager.activePower == 3)
					{
						Vector3	pos = hit.collider.gameObject.transform.position;
						GameObject temp2 = Instantiate(ballPref, pos, Quaternion.identity) as GameObject;
						BallManager tempBallMan = temp2.GetComponent("BallManager") as BallManager;
						Vector3	vec3 = finalDir;
						float	angle = 5.0f;
						float	rotX = vec3.x * Mathf.Cos(angle) - vec3.y * Mathf.Sin(angle);
						float	rotY = vec3.y * Mathf.Cos(angle) + vec3.x * Mathf.Sin(angle);
						print (rotX + "   " + rotY);
						vec3.x = rotX;
						vec3.y = rotY;
						temp2.rigidbody.velocity = Vector3.zero;
						temp2.rigidbody.AddForce(vec3);
						angle = -5.0f;
						rotX = finalDir.x * Mathf.Cos(angle) - finalDir.y * Mathf.Sin(angle);
						rotY = finalDir.y * Mathf.Cos(angle) + finalDir.x * Mathf.Sin(angle);
						finalDir.x = rotX;
						finalDir.y = rotY;
						print (rotX + "   " + rotY);
						hit.rigidbody.velocity = Vector3.zero;
						hit.rigidbody.AddForce(finalDir);
						tempBallMan.SetState(1);
						ballMan.SetState(1);
					}
					else
					{
						if (hit.rigidbody.constraints == RigidbodyConstraints.FreezePosition)
						{
							hit.rigidbody.constraints = RigidbodyConstraints.None;
						}
						hit.rigidbody.AddForce(finalDir);
						ballMan.SetState(1);
					}
				}
			}
		}
	}
}
