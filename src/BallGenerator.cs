/*
 * Spawns balls and props, runs the round timer and handles swipes that hit them, all in one scene.
 * Start resets static game state, which other scripts read and which would otherwise carry over
 * between scenes. Update spawns items on random timers and runs the freeze and split power-up
 * timers, keyed off PowerUpManager.activePower. OnGUI turns a touch drag, or a mouse drag in the
 * editor, into spherecasts. Props that are hit are destroyed, and balls that are hit get a force
 * from the swipe's direction and speed.
 */
using UnityEngine;

public class BallGenerator : MonoBehaviour
{
	
	
	public GameObject ballPref;
	public Vector3 triggerPos = Vector3.zero;
	/// <summary>
	/// deltaTime counts seconds since the last spawn; triggerTime is the random 1 to 2 second gap
	/// before the next one.
	/// </summary>
	private float deltaTime, triggerTime;
	public float minRange = -7.0f;
	public float maxRange = 7.0f;
	private Vector3 startPos = Vector3.zero;
	public float speed = 500.0f;
	public float zPos;
	public GameObject testPref;
	
	public GameObject eggPref;
	public GameObject tomatoPref;
	public GameObject orangePref;
	
	public GUITexture touchPoint;
	float minFreezeX = -5f;
	float maxFreezeX = 5f;
	
	/// <summary>
	/// Depth offset added to zPos; successive steps of 1.2 cycle it 0, 1.2, 2.4, then back to 0
	/// once 3.6 exceeds 2.4.
	/// </summary>
	private float offset = 0f;
	float dragTime = 0f;
	
	bool inFreezeMode;
	float freezeTime;
	float splitTime;
	
	public static bool gameOver    = false;
	public	static int score       = 0;
	public  static int level       = 0;
	public  static float gameTime      = 0f;
	
	public static bool inSplitMode = false;
	
	float propTime = 0f;
	/// <summary>
	/// propTime counts toward obstacleTime, which is 5 s for the first prop wave and 3 to 7 s after
	/// each wave.
	/// </summary>
	float obstacleTime = 5f;
	
	public static bool stopInput 	= false;
	public static bool stopUpdate 	= false;
	
	void Start()
	{
		stopInput = false;
		stopUpdate = false;
		gameOver = false;
		GameManager.lifeCount = 3;
		score = 0;
	    // Level is the build index minus one. Level 1 counts gameTime down from 59, level 3 counts
	    // it up from 0, and in level 2 BallManager ends the game when lives run out.
	    level = Application.loadedLevel - 1;
	
		if(level == 1)
		{
			gameTime = 59f;
		}
	    if(level == 3)
		{
			gameTime = 0f;
		}
	
	
		inSplitMode = false;
		PowerUpManager.activePower = -1;
	}
	
	void Update() 
	{
		if(gameOver || stopUpdate)
			return;
		
		deltaTime += Time.deltaTime;
		propTime += Time.deltaTime;
	
		if(level==1)
		gameTime -= Time.deltaTime;
		if(level==3)
		gameTime += Time.deltaTime;
	
		// Nothing spawns while power 2 (freeze) is active or the freeze window runs.
		if(deltaTime > triggerTime && PowerUpManager.activePower != 2) //2 freeze
		{
			if(!inFreezeMode)
			{
				deltaTime = 0;
				triggerTime = Random.Range(1.0f, 2.0f);
				float x_location = Random.Range(minRange, maxRange);
				int type = 0;
				GameObject ball = null;
			
			
				// A prop wave puts one prop on one half of the field and a normal ball on the
				// other half. On the same coin flip (sctype > 0.5), it adds a third item from the
				// prop table anywhere on the field.
				if(propTime > obstacleTime)
				{
					obstacleTime = 3f + Random.Range(0f,4f);
					propTime = 0f;
					
					// Egg (3), tomato (4) and orange (5) each appear three times, so each has a
					// one-third chance; the integer Random.Range excludes its maximum, so indexes
					// run from 0 to 8.
					int[] objectType = {3,5,4,3,4,5,4,5,3};
					type = objectType[Random.Range(0,objectType.Length)];
					float sctype = Random.Range(0f, 1f);
					if(sctype > 0.5f)
					x_location = Random.Range(0f, maxRange);
					else
					x_location = Random.Range(minRange, 0f);	
					if(type == 3)
					{
						ball = (GameObject)Instantiate (eggPref, triggerPos + new Vector3(x_location, 0f, zPos + offset), Quaternion.identity);
					}
					else if(type == 4)
					{
						ball = (GameObject)Instantiate (tomatoPref, triggerPos + new Vector3(x_location, 0f, zPos + offset), Quaternion.identity);
					}
					else
					{
						ball = (GameObject)Instantiate (orangePref, triggerPos + new Vector3(x_location, 0f, zPos + offset), Quaternion.identity);
					}
			
					BallManager  bm1 = (BallManager)ball.GetComponent("BallManager");
					bm1.SetType(type);
					
					
					GameObject ball2 = null;
					// Types 0 to 2 are BallManager's SLOW, MEDIUM and FAST balls.
					type = Random.Range(0, 3);
					
					if(sctype > 0.5f)
					x_location = Random.Range(minRange, 0f);
					else
					x_location = Random.Range(0f, maxRange);	
			
					
					// The offset advances between items of one wave so they don't share a depth.
					offset += 1.2f;
					if(offset > 2.4f)
					offset = 0f;
					
					ball2 = (GameObject)Instantiate (ballPref, triggerPos + new Vector3(x_location, 0f, zPos + offset), Quaternion.identity);
					
					BallManager  bm2 = (BallManager)ball2.GetComponent("BallManager");
					bm2.SetType(type);
					
					if(sctype > 0.5f)
					{
					GameObject ball3 = null;
					type = objectType[Random.Range(0,objectType.Length)];
					x_location = Random.Range(minRange, maxRange);		
			
					offset += 1.2f;
					if(offset > 2.4f)
					offset = 0f;
					
					if(type == 3)
					{
						ball3 = (GameObject)Instantiate (eggPref, triggerPos + new Vector3(x_location, 0f, zPos + offset), Quaternion.identity);
					}
					else if(type == 4)
					{
						ball3 = (GameObject)Instantiate (tomatoPref, triggerPos + new Vector3(x_location, 0f, zPos + offset), Quaternion.identity);
					}
					else
					{
						ball3 = (GameObject)Instantiate (orangePref, triggerPos + new Vector3(x_location, 0f, zPos + offset), Quaternion.identity);
					}
			
					BallManager  bm3 = (BallManager)ball3.GetComponent("BallManager");
					bm3.SetType(type);
					}
				}
				else
				{
					type = Random.Range(0, 3);
					ball = (GameObject)Instantiate (ballPref, triggerPos + new Vector3(x_location, 0f, zPos + offset), Quaternion.identity);
					
					BallManager  bm = (BallManager)ball.GetComponent("BallManager");
					bm.SetType(type);
				}
			
				offset += 1.2f;
				if(offset > 2.4f)
				offset = 0f;
			    
			}
		}
		
		// Runs once per freeze: it splits the x range from -5 to 5 into three strips about 3.33
		// wide (-5 to -1.67, -1.67 to 1.67, 1.67 to 5) and puts one ball at a random height in
		// each.
		if(PowerUpManager.activePower == 2 && !inFreezeMode)
		{
			float  tPos = minFreezeX;
			float  lPos = Random.Range(4.8f, 9.5f);
			for(int i = 0; i < 3; i++)
			{
				float x_pos = Random.Range(tPos, tPos + (-1f*minFreezeX + maxFreezeX)/3f);
				lPos = Random.Range(4.8f, 9.5f);
				GameObject ball = (GameObject)Instantiate (ballPref, triggerPos + new Vector3(x_pos, lPos, zPos), Quaternion.identity);
				// The ball is held in place; BallManager lifts this constraint on the first Update
				// after activePower stops being 2.
				ball.rigidbody.constraints = RigidbodyConstraints.FreezePosition;
				tPos += (-1f*minFreezeX+maxFreezeX)/3f;
			}
			inFreezeMode = true;
			deltaTime = 0.0f;
		}
		
		// After 4 s the freeze ends. deltaTime was zeroed at its start, so the next spawn waits
		// its usual gap.
		if(inFreezeMode)
		{
			freezeTime += Time.deltaTime;
			if(freezeTime > 4.0f)
			{
				inFreezeMode = false;
				freezeTime = 0f;
				
				PowerUpManager.activePower = -1;
			}
		}
		
		// Split mode lasts 5 s unless a hit ends it first.
		if(inSplitMode)
		{
			splitTime += Time.deltaTime;
			if(splitTime > 5.0f)
			{
				inSplitMode = false;
				splitTime = 0f;
				
				PowerUpManager.activePower = -1;
			}
		}
	}

	void OnGUI()
	{
		
		if(stopInput)
			return;
		
		// On device the first touch is used, once a frame (on Repaint, as OnGUI runs for several
		// events a frame); in the editor mouse events stand in for it.
		if(!Application.isEditor)
		{
			if (Input.touchCount > 0 && Event.current.type == EventType.Repaint)
			{
				if(Input.touches[0].phase == TouchPhase.Began || Input.touches[0].phase == TouchPhase.Stationary)
				{
					startPos = Input.touches[0].position;
					dragTime = 0.0f;
				}
				
				if(Input.touches[0].phase == TouchPhase.Moved)
				{
					dragTime += Time.deltaTime;
					
					Vector3 deltaPos = new Vector3(Input.touches[0].position.x, Input.touches[0].position.y, 0f) - startPos;
					
					// A drag shorter than 20 pixels from its start is ignored.
					if(deltaPos.magnitude < 20f)
						return;
					
					Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
					// Layer 10 only: a 0.5 radius cast up to 10 units finds props. Types above 2
					// play their sound and are replaced by the on-screen effect.
					LayerMask mask = 1 << 10;
					RaycastHit hit;
					
					if(Physics.SphereCast(ray, 0.5f, out hit,10f,mask))
					{
						BallManager  bm = (BallManager)hit.collider.gameObject.GetComponent("BallManager");
					    int type = bm.GetType();
						
						if(type > 2)
						{
							if(type == 3)
							{
							GameObject.FindGameObjectWithTag("SoundHandler").GetComponent<SoundHandler>().Play("hitting egg");
							}
							if(type == 4)
							{
							GameObject.FindGameObjectWithTag("SoundHandler").GetComponent<SoundHandler>().Play("hitting tomato");
							}
							if(type == 5)
							{
							GameObject.FindGameObjectWithTag("SoundHandler").GetComponent<SoundHandler>().Play("hitting orange");
							}
							bm.OnHitScreenProps();
						}
					}
					
					LayerMask mask2 = 1 << 8;
					
					// Layer 8 only, with a wider cast (radius 2, range 20) than the editor branch
					// (radius 1, range 10).
					if(Physics.SphereCast(ray, 2f, out hit, 20f, mask2))
					{
					
					
						BallManager  bm = (BallManager)hit.collider.gameObject.GetComponent("BallManager");
				
						// State 0 is IDLE and 1 is MOTION, so a ball already in flight can be hit
						// again; the hit sound plays only from idle.
						if(bm.GetState() == 0 || bm.GetState() == 1)
						{
							
							if(bm.GetState()==0)
							{
							GameObject.FindGameObjectWithTag("SoundHandler").GetComponent<SoundHandler>().Play("Ball_hit");
							}
					
							// dir ends up as current minus start in screen pixels, and speed is
							// its length over the drag time. Adding a fixed z of 300 (400 in level
							// 3) sends the ball forward. Example: a drag of (0,200) in 0.1 s gives
							// speed 2000, and dir (0,200,300) normalizes to about (0,0.555,0.832),
							// for a force of about (0,1109,1664).
							Vector3 dir = startPos - Input.mousePosition;
							float speed = dir.magnitude/dragTime;
							dir.x *= -1f;
							dir.y *= -1f;
							if(dir.y < -130f)
							dir.y = -130f;
							if(level == 3)
							{
								dir.z = 400f;
								if(dir.y > 300)
								dir.y  = 300f;
							}
							else
							{
								dir.z = 300f;
							}
							Vector3 nDir = dir;
							nDir.Normalize();
							Vector3 force = nDir*speed;
							print(dir + "      " + speed + "       " + force);
							hit.rigidbody.velocity = Vector3.zero;
							
							if(force.y > 3300f)
								force.y = 3300f;
								
							// Split power (3) on an idle ball spawns a copy at its spot. The
							// force's x and y are turned by ang1 for the copy and by -ang1 for the
							// hit ball; Mathf.Cos and Mathf.Sin take radians. Both balls are
							// marked in motion and split.
							if(PowerUpManager.activePower == 3 && bm.GetState() == 0)
							{
								Vector3 tpos = hit.collider.gameObject.transform.position; 
								 GameObject ball = (GameObject)Instantiate (ballPref, tpos, Quaternion.identity);
							BallManager  bm1 = (BallManager)ball.GetComponent("BallManager");
							Vector3 f1 = force;
							float ang1 = 5f;
							
							float rx = f1.x*Mathf.Cos(ang1) - f1.y*Mathf.Sin(ang1);
							float ry = f1.y*Mathf.Cos(ang1) + f1.x*Mathf.Sin(ang1);
							print(rx + "   " + ry);
							f1.x = rx;
							f1.y = ry;
							
							ball.rigidbody.velocity = Vector3.zero;
							ball.rigidbody.AddForce(f1);
								
							ang1 = -5f;
							 rx = force.x*Mathf.Cos(ang1) - force.y*Mathf.Sin(ang1);
							 ry = force.y*Mathf.Cos(ang1) + force.x*Mathf.Sin(ang1);
							force.x = rx;
							force.y = ry;
							print(rx + "   " + ry);
							hit.rigidbody.velocity = Vector3.zero;
							hit.rigidbody.AddForce(force);
							bm1.SetState(1);
							bm1.isSplit = true;
							bm1.check = true;
							
							bm.SetState(1);
							bm.isSplit = true;
							bm.check = true;
								
							}
							else
							{
							
							// A ball placed by the freeze power is released so the force can move
							// it.
							if(hit.rigidbody.constraints == RigidbodyConstraints.FreezePosition)
							{
							hit.rigidbody.constraints = RigidbodyConstraints.None;
							}
							hit.rigidbody.AddForce(force);
							bm.SetState(1);
							}
							
							// A hit uses up split mode at once.
							if(inSplitMode)
							{
								inSplitMode = false;
								splitTime = 0f;
								PowerUpManager.activePower = -1;
							}
						}
					}
                    

						
				}
            }
		}
		else
		{
			// Mirrors the touch branch with mouse events. The ball cast is narrower and shorter,
			// and split is cleared when activePower is 3 rather than when inSplitMode is set.
			if(Event.current.type == EventType.MouseDown)
			{
				startPos = Input.mousePosition;
				dragTime = 0.0f;
			}
			if(Event.current.type == EventType.MouseDrag)
			{
				dragTime += Time.deltaTime;
						
				Vector3 deltaPos = Input.mousePosition - startPos;
						
				if(deltaPos.magnitude < 20f)
					return;

				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				LayerMask mask = 1 << 10;
				RaycastHit hit;
				
				if(Physics.SphereCast(ray, 0.5f, out hit,10f,mask))
				{
					BallManager  bm = (BallManager)hit.collider.gameObject.GetComponent("BallManager");
					int type = bm.GetType();
						
					if(type > 2)
					{
						if(type == 3)
						{
						GameObject.FindGameObjectWithTag("SoundHandler").GetComponent<SoundHandler>().Play("hitting egg");
						}
						if(type == 4)
						{
						GameObject.FindGameObjectWithTag("SoundHandler").GetComponent<SoundHandler>().Play("hitting tomato");
						}
						if(type == 5)
						{
						GameObject.FindGameObjectWithTag("SoundHandler").GetComponent<SoundHandler>().Play("hitting orange");
						}
						
						bm.OnHitScreenProps();
					}
				}
				
				LayerMask mask2 = 1 << 8;
						
				if(Physics.SphereCast(ray, 1f, out hit,10f,mask2))
				{	
				
					BallManager  bm = (BallManager)hit.collider.gameObject.GetComponent("BallManager");
			
					if(bm.GetState() == 0 || bm.GetState() == 1)
					{
						
						if(bm.GetState()==0)
						{
						GameObject.FindGameObjectWithTag("SoundHandler").GetComponent<SoundHandler>().Play("Ball_hit");
						}
					
						Vector3 dir = startPos - Input.mousePosition;
						float speed = dir.magnitude/dragTime;
						dir.x *= -1f;
						dir.y *= -1f;
						if(dir.y < -130f)
						dir.y = -130f;
						if(level == 3)
						{
							dir.z = 400f;
							if(dir.y > 300)
							dir.y  = 300f;
						}
						else
						{
							dir.z = 300f;
						}
						Vector3 nDir = dir;
						nDir.Normalize();
						Vector3 force = nDir*speed;
						
						hit.rigidbody.velocity = Vector3.zero;
							
						if(force.y > 3300f)
							force.y = 3300f;
						
						if(PowerUpManager.activePower == 3 && bm.GetState() == 0)
						{
							Vector3 tpos = hit.collider.gameObject.transform.position; 
							
							 GameObject ball = (GameObject)Instantiate (ballPref, tpos, Quaternion.identity);
							BallManager  bm1 = (BallManager)ball.GetComponent("BallManager");
							Vector3 f1 = force;
							float ang1 = 5f;
							
							float rx = f1.x*Mathf.Cos(ang1) - f1.y*Mathf.Sin(ang1);
							float ry = f1.y*Mathf.Cos(ang1) + f1.x*Mathf.Sin(ang1);
							f1.x = rx;
							f1.y = ry;
							
							ball.rigidbody.velocity = Vector3.zero;
							ball.rigidbody.AddForce(f1);
							
							ang1 = -5f;
							 rx = force.x*Mathf.Cos(ang1) - force.y*Mathf.Sin(ang1);
							 ry = force.y*Mathf.Cos(ang1) + force.x*Mathf.Sin(ang1);
							force.x = rx;
							force.y = ry;
							
							hit.rigidbody.velocity = Vector3.zero;
							hit.rigidbody.AddForce(force);
							bm1.SetState(1);
							bm1.isSplit = true;
							bm1.check = true;
							bm.SetState(1);
							bm.isSplit = true;
							bm.check = true;
							
						}
						else
						{
							if(hit.rigidbody.constraints == RigidbodyConstraints.FreezePosition)
							{
							hit.rigidbody.constraints = RigidbodyConstraints.None;
							}
							hit.rigidbody.AddForce(force);
							bm.SetState(1);
						}
						
						
						if(PowerUpManager.activePower == 3)
						{
							inSplitMode = false;
							splitTime = 0f;
							PowerUpManager.activePower = -1;
						}
					}
				}
			}
		}
	}
	
}
