/*
 * Controls the player ship as a Unity component. Each frame, while isAlive is true and
 * Simulator.state is STATE_PLAYING, Update moves the ship sideways from arrow keys and the
 * accelerometer, clamps it to plus or minus halfScreenWidth, and counts down the speed and charge
 * power-up timers. OnTriggerEnter applies a pickup to the ship's own flags and to GameManager's
 * static counters, then destroys the pickup. ReceivingImpact spends a life per hit; on the last
 * life it spawns death effects, calls ShipDeath on the assigned Simulator and clears isAlive,
 * which stops movement, pickups and further hits.
 */
using Boo.Lang;
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Ship : MonoBehaviour
{
	public GameObject effectDamage;

	public GameObject effectDeath;

	public Simulator simulator;

	public GameObject effectSmoke;

	public bool isAlive;

	public bool requestNuclearButtonEnabled;

	public bool requestCounterButtonEnabled;

	public GUIButtonControl mineButton;

	private Transform thisTransform;

	private float halfScreenWidth;

	private float maxSpeed;

	private bool powOnCounter;

	private bool powOnCharge;

	private bool powOnNuclear;

	private bool powOnSpeed;

	private int maxTimeCharge;

	private int maxTimeSpeed;

	private int maxNumOfSmokes;

	private int numOfSmokes;

	private int currentTimeCounter;

	private int currentTimeCharge;

	private int currentTimeNuclear;

	private int currentTimeSpeed;

	private float currentSpeed;

	private float speedOnPow;

	private float speedNormal;

	private float accSpeed;

	public Animator animator;

	/// <summary>
	/// accSpeed starts at 1, so the first frame with a negative tilt counts as a direction change
	/// and plays "turn-right".
	/// </summary>
	public Ship() 
    {
		this.accSpeed = 1;
	}

	/// <summary>
	/// Start sets the tuning values Update depends on; speedOnPow works out to 1.8 × 1.7 = 3.06.
	/// </summary>
	public virtual void Start()
	{
		this.isAlive = true;
		this.maxNumOfSmokes = 4;
		this.numOfSmokes = 0;
		this.maxTimeCharge = 750;
		this.maxTimeSpeed = 750;
		this.speedNormal = 1.8f;
		this.speedOnPow = (float)(this.speedNormal * 1.7f);
		this.currentSpeed = this.speedNormal;
		this.thisTransform = base.transform;
		this.halfScreenWidth = (float)9;
		this.maxSpeed = 0.15f;
		this.requestNuclearButtonEnabled = false;
		this.requestCounterButtonEnabled = false;
	}

	public virtual void Update()
	{
		if (this.isAlive && Simulator.state == Simulator.STATE_PLAYING)
		{
			this.UpdateMovement();
			this.UpdatePow();
		}
	}

	/// <summary>
	/// Keyboard and tilt are both applied each frame and add together. The "right" key moves along
	/// negative local x and "left" along positive x, at 3 × currentSpeed units per second, which is
	/// 5.4 at normal speed.
	/// </summary>
	public virtual void UpdateMovement()
	{
		if (Input.GetKey("right"))
		{
			base.transform.Translate((float)3 * this.currentSpeed * (-Vector3.right * Time.deltaTime));
		}
		if (Input.GetKey("left"))
		{
			base.transform.Translate((float)3 * this.currentSpeed * (Vector3.right * Time.deltaTime));
		}
		// Tilt is scaled by currentSpeed but not by Time.deltaTime, so this part moves a fixed
		// amount per frame.
		float accForceX = Accelerometer.GetAccForceX() * this.currentSpeed;
		// Mathf.Sign returns 1 for zero, so a zero reading counts as positive. A turn animation
		// plays only when the sign differs from the previous frame, and a change to exactly zero
		// plays nothing.
		if (Mathf.Sign(accForceX) != Mathf.Sign(this.accSpeed))
		{
			if (accForceX > 0)
			{
				this.animator.Play("turn-left");
			}
			else if (accForceX < 0)
			{
				this.animator.Play("turn-right");
			}
		}
		this.accSpeed = accForceX;
		base.transform.Translate(new Vector3(accForceX, (float)0, (float)0));
		// Clamping after both translations keeps x between -9 and 9 whatever the input gave.
		if (base.transform.position.x < -this.halfScreenWidth)
		{
			Vector3 position = base.transform.position;
			position.x = -this.halfScreenWidth;
			base.transform.position = position;
		}
		if (base.transform.position.x > this.halfScreenWidth)
		{
			Vector3 position = base.transform.position;
			position.x = this.halfScreenWidth;
			base.transform.position = position;
		}
	}

	/// <summary>
	/// Timers count calls, which means frames, not seconds. The post-increment compares the old
	/// value, so with a limit of 750 the power-up ends on the 752nd frame after pickup.
	/// </summary>
	public virtual void UpdatePow()
	{
		if (this.powOnCharge)
		{
			if (this.currentTimeCharge++ > this.maxTimeCharge)
			{
				this.currentTimeCharge = 0;
				this.powOnCharge = false;
			}
		}
		if (this.powOnSpeed)
		{
			if (this.currentTimeSpeed++ > this.maxTimeSpeed)
			{
				this.currentTimeSpeed = 0;
				this.powOnSpeed = false;
				this.currentSpeed = this.speedNormal;
			}
		}
	}

	/// <summary>
	/// Pickups are recognised only by the "pow" tag and must carry a PowManager component. A
	/// powType that matches none of the five branches still plays the sound and destroys the
	/// pickup.
	/// </summary>
	public virtual void OnTriggerEnter(Collider collision)
	{
		if (this.isAlive && collision.gameObject.tag == "pow")
		{
			PowManager powManager = (PowManager)collision.gameObject.GetComponent("PowManager");
			EffectManager.PlaySound(SoundsLibrary.POWER_UP);
			if (powManager.powType == PowManager.TYPE_SPEED)
			{
				this.powOnSpeed = true;
				// Taking a speed pickup while one is active restarts its timer rather than
				// stacking speed.
				this.currentTimeSpeed = 0;
				this.currentSpeed = this.speedOnPow;
			}
			else
			{
				if (powManager.powType == PowManager.TYPE_COUNTER)
				{
					this.requestCounterButtonEnabled = false;
					GameManager.currentCounters += 3;
				}
				else
				{
					if (powManager.powType == PowManager.TYPE_LIFE)
					{
						GameManager.currentLifes++;
					}
					else
					{
						if (powManager.powType == PowManager.TYPE_CHARGE)
						{
							this.powOnCharge = true;
							this.currentTimeCharge = 0;
						}
						else
						{
							if (powManager.powType == PowManager.TYPE_NUCLEAR)
							{
								this.requestNuclearButtonEnabled = true;
								GameManager.currentNuclears++;
								this.mineButton.setEnabled(true);
							}
						}
					}
				}
			}
			UnityEngine.Object.Destroy(collision.gameObject);
		}
	}

	public virtual bool IsOnSpeedPow()
	{
		return this.powOnSpeed;
	}

	public virtual bool IsOnChargePow()
	{
		return this.powOnCharge;
	}

	public virtual void ReceivingImpact(Vector3 impactLocation)
	{
		if (this.isAlive)
		{
			// Because of the pre-increment, smoke spawns only on hits one to three; the counter
			// keeps growing and nothing here resets it. Parenting makes the smoke follow the ship.
			if (++this.numOfSmokes < this.maxNumOfSmokes)
			{
				GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(this.effectSmoke, new Vector3(impactLocation.x, (float)(impactLocation.y + 1), impactLocation.z), base.transform.rotation);
				gameObject.transform.parent = base.transform;
			}
			// Lives drop before the check, so a hit taken with 1 life left goes straight to the
			// death branch.
			GameManager.currentLifes--;
			if (GameManager.currentLifes > 0)
			{
				UnityEngine.Object.Instantiate(this.effectDamage, new Vector3(impactLocation.x, impactLocation.y + 1.5f, impactLocation.z), base.transform.rotation);
				EffectManager.PlaySound(SoundsLibrary.EXPLOSION_SHIP_DAMAGE);
			}
			else
			{
				// Three death effects are spread around the ship's x at offsets 0, +1.1 and -1, at
				// the impact z minus 2.
				UnityEngine.Object.Instantiate(this.effectDeath, new Vector3(base.transform.position.x, (float)(impactLocation.y + 3.2f), impactLocation.z - 2), base.transform.rotation);
				UnityEngine.Object.Instantiate(this.effectDeath, new Vector3(base.transform.position.x + 1.1f, (float)(impactLocation.y + 2.97f), impactLocation.z - 2), base.transform.rotation);
				UnityEngine.Object.Instantiate(this.effectDeath, new Vector3(base.transform.position.x - 1, (float)(impactLocation.y + 3), impactLocation.z - 2), base.transform.rotation);
				this.simulator.ShipDeath();
				this.isAlive = false;
				EffectManager.PlaySound(SoundsLibrary.EXPLOSION_SHIP_DEATH);
			}
		}
	}

	public virtual void Main()
	{
	}
}
