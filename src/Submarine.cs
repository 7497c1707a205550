/*
 * Moves an enemy submarine sideways across the play area and turns it around each time it leaves
 * the camera view after having been seen. It takes hits through ReceivingImpact until its
 * endurance runs out. Start must run first, because it caches the transform, the facing scale and
 * the smoke range that the other methods read. A sunk submarine keeps drifting at half speed while
 * it sinks and tilts, even outside play, and removes itself eight seconds after it dies. Scores,
 * counters and boss health go straight into static fields of Simulator and GraphicsInterface.
 */
using UnityEngine;

[System.Serializable]
public class Submarine : MonoBehaviour
{
	public int currentDirection = GameManager.DIRECTION_LEFT;
	public float currentSpeed = 0;
	public float sinkSpeed = 0;
	public float endured = 0;
	
	public GameObject effectSmoke;
	public GameObject effectExplosion;
	public GameObject powObject;
	public bool isBonus = false;
	public bool isBoss = false;
	
	public TextMesh scoreUp;
	
	private bool allowChangeDir = false;
	private Transform thisTransform;
	private float prevScaleX = 0;
	private bool isAlive;
	private float submarineHalfHeight;
	private float submarineHalfWidth;
	private float currentEndured;
	private int sinkRotation;
	
	public virtual void Start()
	{
		if(isBoss)
		{
			// A boss gains extra endurance from the current level before currentEndured copies it,
			// and the boss health bar starts full at 1.
			endured += GameManager.currentLevel/Simulator.LEVELS_PER_ROUND;
			currentEndured = endured;
			GraphicsInterface.bossHealth = 1;
		}
		else
			currentEndured = endured;
		
		allowChangeDir = false;
		isAlive = true;
		thisTransform = transform;
		prevScaleX = thisTransform.localScale.x;
		// This is a tenth of the rendered height. ReceivingImpact places smoke within plus or
		// minus this distance of the hull's centre height.
		submarineHalfHeight = (transform.GetComponent<Renderer>().bounds.max.y - transform.GetComponent<Renderer>().bounds.min.y) /10;
		submarineHalfWidth = (transform.GetComponent<Renderer>().bounds.max.x - transform.GetComponent<Renderer>().bounds.min.x) /4;
		// Unity's integer Random.Range leaves out 10, so values 0 to 5 (six of ten) pick -4 and
		// values 6 to 9 pick 4.
		sinkRotation = (Random.Range(0, 10) <= 5) ? -4 : 4;
		currentSpeed += GameManager.currentLevel/100;
		
		SetDirection();
		SetMirror();
	}

	public virtual void Update ()
	{
		Vector3 position;
		// A live submarine moves only while the ship lives and play is on. For example, speed 2 at
		// 0.02 seconds per frame moves it 0.04 units.
		if(Simulator.SHIP_ALIVE && Simulator.state == Simulator.STATE_PLAYING)
		{
			if(isAlive)
			{
				if(currentDirection == GameManager.DIRECTION_LEFT)
				{
					position = thisTransform.position;
					position.x = thisTransform.position.x - (currentSpeed * Time.deltaTime);
					thisTransform.position = position;
				}
				else if(currentDirection == GameManager.DIRECTION_RIGHT)
				{
					position = thisTransform.position;
					position.x = thisTransform.position.x + (currentSpeed * Time.deltaTime);
					thisTransform.position = position;
				}
			}
			else
			{
				// A sunk submarine moves at half speed, sinks by sinkSpeed per second and tilts by
				// sinkRotation degrees per second.
				if(currentDirection == GameManager.DIRECTION_LEFT)
				{
					position = thisTransform.position;
					position.x = thisTransform.position.x - (currentSpeed/2 * Time.deltaTime);
					thisTransform.position = position;
				}
				else if(currentDirection == GameManager.DIRECTION_RIGHT)
				{
					position = thisTransform.position;
					position.x = thisTransform.position.x + (currentSpeed/2 * Time.deltaTime);
					thisTransform.position = position;
				}
				
				position = thisTransform.position;
				position.y = thisTransform.position.y - (sinkSpeed * Time.deltaTime);
				thisTransform.position = position;
				thisTransform.Rotate(Vector3.forward * Time.deltaTime * sinkRotation);
			}
		}
		else if(!isAlive)
		{
			if(currentDirection == GameManager.DIRECTION_LEFT)
			{
				position = thisTransform.position;
				position.x = thisTransform.position.x - (currentSpeed/2 * Time.deltaTime);
				thisTransform.position = position;
			}
			else if(currentDirection == GameManager.DIRECTION_RIGHT)
			{
				position = thisTransform.position;
				position.x = thisTransform.position.x + (currentSpeed/2 * Time.deltaTime);
				thisTransform.position = position;
			}
			position = thisTransform.position;
			position.y = thisTransform.position.y - (sinkSpeed * Time.deltaTime);
			thisTransform.position = position;
			thisTransform.Rotate(Vector3.forward * Time.deltaTime * sinkRotation);
		}
	}
	
	public virtual void ChangeDirection()
	{
		if(currentDirection == GameManager.DIRECTION_LEFT)
		{
			currentDirection = GameManager.DIRECTION_RIGHT;
		}
		else if(currentDirection == GameManager.DIRECTION_RIGHT)
		{
			currentDirection = GameManager.DIRECTION_LEFT;
		}
		SetMirror();
	}
	
	/// <summary>
	/// prevScaleX from Start is the left-facing scale, and facing right negates it. A call before
	/// Start fails, because thisTransform is still null.
	/// </summary>
	public virtual void SetMirror()
	{
		Vector3 scale;
		if(currentDirection == GameManager.DIRECTION_LEFT)
		{
			scale = thisTransform.localScale;
			scale.x = prevScaleX;
			thisTransform.localScale = scale;
		}
		else if(currentDirection == GameManager.DIRECTION_RIGHT)
		{
			scale = thisTransform.localScale;
			scale.x = -prevScaleX;
			thisTransform.localScale = scale;
		}
	}

	public virtual void SetDirection()
	{
		// A submarine spawned right of x = 0 heads left toward the centre; one at 0 or left of it
		// heads right.
		if(thisTransform.position.x > 0)
			currentDirection = GameManager.DIRECTION_LEFT;
		else
			currentDirection = GameManager.DIRECTION_RIGHT;
	}

	public virtual void OnBecameVisible()
	{
		allowChangeDir = true;
	}
	
	public virtual void OnBecameInvisible()
	{
		// The flag lets a submarine turn only after it has been on screen, and only once per
		// visible-then-hidden cycle.
		if(allowChangeDir)
		{
			allowChangeDir = false;
			ChangeDirection();
		}
	}
	
	public virtual bool IsAlive()
	{
		return isAlive;
	}
	
	public virtual void ReceivingImpact(float locationX)
	{
		TextMesh scoreAux = null;
		if(isAlive)
		{
			// Smoke is placed at the hit's x, at a random height on the hull, and at z -1.
			Vector3 smokePosition = new Vector3(locationX, transform.position.y + Random.Range(-submarineHalfHeight, submarineHalfHeight), -1);
			if(Simulator.SCORE_BONUS > 1)
			{
				// The label is made only when the multiplier is above 1. Screen.height/400 is
				// integer division, so an 800-pixel screen lifts the label 2 units and any screen
				// under 400 pixels lifts it not at all.
				scoreAux = Object.Instantiate (scoreUp, new Vector3(transform.position.x, transform.position.y + (Screen.height/400), transform.position.z),Quaternion.identity) as TextMesh;
			}
			int points = 0;
			currentEndured--;
			// A boss hit that does not kill scores SCORE_BOSS times the multiplier and sets the
			// bar to the fraction left. For example, endurance 10 gives 0.9 after one hit.
			if(isBoss && currentEndured > 0)
			{
				Simulator.desireScore += Simulator.SCORE_BOSS * Simulator.SCORE_BONUS;
				points = Simulator.SCORE_BOSS;
				GraphicsInterface.bossHealth = currentEndured/endured;
			}
			
			if(currentEndured <= 0)
			{
				currentEndured = 0;
				// Invoke calls the method by its name string, so renaming DestroyObject stops the
				// delayed removal. Setting isAlive to false makes any later hit do nothing.
				Invoke("DestroyObject", 8);
				isAlive = false;
				Simulator.SUBMARINES_DEFEATED ++;
				Simulator.SUBMARINES_ACTIVES --;
				if(isBoss)
				{
					// The killing hit on a boss pays four times SCORE_BOSS, times the multiplier.
					Simulator.desireScore += 4  * Simulator.SCORE_BOSS * Simulator.SCORE_BONUS;
					GraphicsInterface.bossHealth = 0;
					points = 4  * Simulator.SCORE_BOSS;
				}
				else
				{
					Simulator.desireScore += Simulator.SCORE_SUBMARINE * Simulator.SCORE_BONUS;
					points = Simulator.SCORE_SUBMARINE;
				}
				GameObject smokeTemp = Instantiate(effectSmoke, smokePosition, transform.rotation);
				smokeTemp.transform.parent = transform;
				
				if(isBonus)
				{
					GameObject powerUp = Instantiate(powObject, transform.position, transform.rotation);
					Vector3 powerUpPosition = powerUp.transform.position;
					powerUpPosition.z = 0;
					powerUp.transform.position = powerUpPosition;
				}
				
				GameObject explTemp = Instantiate(effectExplosion, smokePosition, transform.rotation);
				explTemp.transform.parent = thisTransform;
			}
			else if(currentEndured == endured-1 || currentEndured%3 == 0)
			{
				GameObject smokeTemp = Instantiate(effectSmoke, smokePosition, transform.rotation);
				smokeTemp.transform.parent = transform;
			}
			// This uses the same condition as the instantiation above, so scoreAux exists whenever
			// its text is set here.
			if(Simulator.SCORE_BONUS > 1)
			{
				scoreAux.text = "x" + Simulator.SCORE_BONUS;
			}
		}
	}
	
	public virtual void DestroyObject()
	{
		Destroy(gameObject);
	}
}
