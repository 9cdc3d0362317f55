/*
 * Drives one spawned ball or prop: it launches upward with a sideways push toward x = 0 and spins
 * while idle. It also destroys itself 5 s after launch, with that time frozen while a freeze is
 * active. BallGenerator sets its type and state through int setters that follow the enum order.
 * CheckIdleStatus charges a life for a ball that was never hit.
 */
using UnityEngine;

public class BallManager : MonoBehaviour {
	
	/// <summary>
	/// As ints, 0 is IDLE and 1 is MOTION, the values BallGenerator passes and tests.
	/// </summary>
	private enum State
	{
		IDLE,
		MOTION
	}
	
	/// <summary>
	/// As ints 0 to 5; BallGenerator spawns 0 to 2 as balls and 3 to 5 as props.
	/// </summary>
	private enum Type
	{
		SLOW,
		MEDIUM,
		FAST,
		EGG,
		TOMATO,
		ORANGE
	}
	
	private Vector3 startPos = Vector3.zero;
	private Vector3 prevVelocity = Vector3.zero;
	
	public float speed = 2f;
		
	private Transform myTransform;
	private State currentState;
	private bool trigger;
	private float dragTime = 0f;
	private float lifeTime = 0f;
	
	private Type currentType;
	private bool isFastTriggered = false;
	private bool isSlowTriggered = false;
	public GameObject onScreenEffectPref;
	
	int powerType = 0;
	
	float freezeTime = 0f;
	
	public bool removeBall=false;
	public float activeTime = 0f;
	public bool isSplit = false;
	
	public bool once = false;
	public bool check = false;
	
	
	void Start ()
	{
		once=false;
		isSplit = false;
		myTransform = transform;
		
		// A ball right of x = 0 is pushed left and vice versa, so launches lean toward the centre:
		// x is ±50 to 100, and y is 620 to 700.
		float launchForce = Random.Range(50f, 100f);
		
		if(myTransform.position.x > 0)
		{
			launchForce = launchForce * -1;
		}
		
		Vector3 force = Vector3.zero;
		force.x = launchForce;
		force.y = Random.Range(620f, 700f);
		
		rigidbody.AddForce(force);
		// A ball thrown frozen (the freeze power) takes this launch when it is released.
		prevVelocity = force * Time.fixedDeltaTime / rigidbody.mass;
		
		isFastTriggered = false;
		isSlowTriggered = false;
		
		
	}
	
	void Update() 
	{
		activeTime += Time.deltaTime;
		
		if(!once)
		{
		if(check)
		{
			once = true;
		}
		}
	
		// While a freeze is active, idle items skip everything, including their lifetime, so
		// frozen balls don't expire.
		if(currentState == State.IDLE && (PowerUpManager.activePower == 2))
			return;
		
		lifeTime +=Time.deltaTime;
		
		// On the first frame after the freeze, the launch velocity saved in Start is restored as
		// the constraint is lifted.
		if(rigidbody.constraints == RigidbodyConstraints.FreezePosition)
		{
			rigidbody.velocity = prevVelocity;
			rigidbody.constraints = RigidbodyConstraints.None;
		}
		
		// After 5 s the item is removed. For a ball that was hit (not a prop), the split and count
		// on ScoreLevelBallMovement are also reset. Destroy takes effect at the end of the frame,
		// so those lines still run.
		if(lifeTime > 5.0f)
		{
			Destroy(gameObject);
			if(currentState == State.MOTION && currentType!=Type.EGG && currentType!=Type.TOMATO && currentType!=Type.ORANGE)
			{
				ScoreLevelBallMovement.split=0;
				ScoreLevelBallMovement.count=0;
			}
			return;
		}		
	
		if(currentState == State.IDLE)
		{
			myTransform.RotateAround(new Vector3(1,1,1), 5 * 3.14f/180);
		}
	
		if(currentType == Type.FAST)
		{
			UpdateFastState();
		}
	
		if(currentType == Type.SLOW)
		{
			UpdateSlowState();
		}
	}
	
	/// <summary>
	/// Acts only on idle items: a normal ball costs a life with a sound, and in level 2 losing the
	/// last life ends the game. Every idle item, prop or ball, is destroyed, and items in motion
	/// are left alone.
	/// </summary>
	public void CheckIdleStatus()
	{
		if(currentState == State.IDLE  && !BallGenerator.gameOver)
		{
					if(currentType != Type.EGG && currentType!=Type.TOMATO && currentType!=Type.ORANGE)
					{
						GameManager.lifeCount--;
						GameObject.FindGameObjectWithTag("SoundHandler").GetComponent<SoundHandler>().Play("miss life");
					}
					if( BallGenerator.level==2 && GameManager.lifeCount < 1)
					{
						BallGenerator.gameOver = true;
					}
				
				
					Destroy (gameObject);
		}
	}
	
	public void UpdateFastState()
	{
		if(rigidbody.velocity.y < 0.0f && currentState == State.IDLE)
		{
			rigidbody.AddForce(0, -12, 0);
			isFastTriggered = true;
		}
	}
	
	public void UpdateSlowState()
	{
		if(rigidbody.velocity.y < 0.0f && !isSlowTriggered && currentState == State.IDLE)
		{
			isSlowTriggered = true;
		}
		
		// A drag of 2 set on a slow ball is cleared once it has been hit.
		if(currentState == State.MOTION && rigidbody.drag == 2)
		{
			rigidbody.drag = 0f;
		}
	}
	
	public void SetState(int state)
	{
	    currentState = (State)state;
	}
	
	public int GetState()
	{
		return (int)currentState;
	}
	
	public int GetType()
	{
		return (int)currentType;
	}
	
	void OnGUI()
	{
		
		if(Event.current.type == EventType.MouseDown)
		{
			startPos = Input.mousePosition;
		}
	}
	
	/// <summary>
	/// Spawns the full-screen effect at the origin and removes the prop.
	/// </summary>
	public void OnHitScreenProps()
	{
		Instantiate (onScreenEffectPref, Vector3.zero, Quaternion.identity);
		Destroy(gameObject);
	}
	
	public void SetType(int type)
	{
		currentType = (Type)type;
	}
}
