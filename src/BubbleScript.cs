/*
 * Drives one pooled bubble through its life: resting on the grid, launched, growing into place,
 * falling, or blown off by a bomb. Update handles one mode per frame, tested in the order falling,
 * grow, fallingByBomb, then the resting wobble. fall() clears grid and launch flags and starts a
 * coroutine that draws random speeds with initFallValues. Once the bubble leaves the board,
 * checkOutSide resets it and enqueues it back into SpawnerBubbles. While a bubble is launched, an
 * outside caller moves it with continuousPhysicUpdate and bounces it with checkWallCollision.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BubbleScript : MonoBehaviour
{
	/// <summary>
	/// Types below 10 are colours; getColorForTrail and setInfected test type &lt; 10. ROW, BOMB
	/// and SHADOW keep their own rotation, because Start and Update skip SpawnerBubbles.getRotation
	/// for them.
	/// </summary>
	public const int BUBBLE_ROW = 10, BUBBLE_MULTICOLOR = 11, BUBBLE_TIMER = 12, BUBBLE_BOMB = 13, BUBBLE_SHADOW = 14, BUBBLE_COLONY = 15;

	/// <summary>
	/// Length of the grow slide in seconds. Update divides elapsed time by it, so it must be
	/// non-zero.
	/// </summary>
	public float GROW_DELAY = 0.6f;

	public float fallDuration = 0.2f;

	public float fallBombDuration = 0.2f;

	/// <summary>
	/// Each Min/Max pair is drawn as Min + Random.value * (Max - Min), so reversed pairs still
	/// work. For example, -40 and -50 give a value between -50 and -40.
	/// </summary>
	private float accFallYMin = -40f;

	private float accFallYMax = -50f;

	private float speedFallXMin = -9f;

	private float speedFallXMax = 9f;

	private float speedFallYMin = 5f;

	private float speedFallYMax = 10f;

	private float speedFallZMin = -2f;

	private float speedFallZMax = -5f;

	private float accFallZMin = -10f;

	private float accFallZMax = -5f;

	private float accFallXMin = -12f;

	private float accFallXMax = 12f;

	/// <summary>
	/// Bomb ranges, used only when initFallValues is called with bomb true.
	/// </summary>
	private float speedFallXMinB = 10f;

	private float speedFallXMaxB = 30f;

	private float speedFallYMinB = 10f;

	private float speedFallYMaxB = 30f;

	private float speedFallZMinB = 80f;

	private float speedFallZMaxB = 100f;

	private float accFallZMinB = -55f;

	private float accFallZMaxB = -15f;

	private float accFallXMinB = 1f;

	private float accFallXMaxB = 2f;

	private float accFallYMinB = 1f;

	private float accFallYMaxB = 2f;

	public bool casted;

	public int type;

	public bool launched;

	public float timeLaunch;

	/// <summary>
	/// line and column are -1 after reset, meaning not placed on the grid.
	/// </summary>
	public int line;

	public int column;

	/// <summary>
	/// Launch direction in radians, fed to Cos and Sin in continuousPhysicUpdate.
	/// </summary>
	public float angle;

	public bool infected;

	public Vector3 vectorRotateAround;

	public bool toInfect;

	public bool attached;

	public bool attachedSeeked;

	public bool toRemove;

	public bool toRemoveSeeked;

	public bool falling;

	public bool fallingByBomb;

	public bool rotateClockwise;

	public Vector3 previousScale;

	public bool grow;

	public float growStartTime;

	public float timeStartFall;

	public bool animCastBubbles;

	/// <summary>
	/// Which wall checkWallCollision tests next: true means the right wall.
	/// </summary>
	public bool right;

	public GameObject effectStarsFall;

	/// <summary>
	/// Frames since the fall started. The star effect fires when this reaches 3, and it is then set
	/// to 4 so it can't fire again until the next fall.
	/// </summary>
	private int firstTimeFalling;

	/// <summary>
	/// Effect object taken from the SpawnerBubbles pool while the bubble is infected. reset or
	/// setInfected(false) gives it up.
	/// </summary>
	private GameObject propagationEBlackBall;

	private float speedFallZ;

	private float speedFallY;

	private float speedFallX;

	private float accFallZ;

	private float accFallY;

	private float accFallX;

	public float timePhysic;

	private float animCastBubbleTimeStart;

	private float animCastBubbleDuration;

	private int animCastBubbleLine;

	private int animCastBubbleColumn;

	private GameManager.Direction animCastBubbleDirection;

	private float animCastBubbleForce;

	private Vector3 animCastBubbleStartPosition;

	private float scaleBase = -1f;

	/// <summary>
	/// Distance the bubble starts back along -forward when growing.
	/// </summary>
	private float grow_distance = 10f;

	/// <summary>
	/// Base speed and acceleration used by continuousPhysicUpdate.
	/// </summary>
	private float speedBase = 50f;

	private float speedAcc = 100f;

	private void Start()
	{
		this.rotateClockwise = true;
		// Gives the fall speeds a default draw, so they are set even before fall() is called.
		this.initFallValues(false, false, false);
		if (this.getType() != BubbleScript.BUBBLE_ROW && this.getType() != BubbleScript.BUBBLE_BOMB && this.getType() != BubbleScript.BUBBLE_SHADOW)
		{
			base.transform.localRotation = SpawnerBubbles.instance.getRotation(this.type);
		}
	}

	public void init()
	{
		this.reset();
	}

	/// <summary>
	/// Sets fall velocities and accelerations for one of three modes. looseOrWin takes priority
	/// over bomb.
	/// </summary>
	private void initFallValues(bool looseOrWin, bool win, bool bomb)
	{
		if (looseOrWin)
		{
			this.speedFallZ = this.speedFallZMin + UnityEngine.Random.value * (this.speedFallZMax - this.speedFallZMin);
			// Forces Z speed negative and 1.7 times larger. For example, a draw of -3.5 becomes
			// -5.95.
			this.speedFallZ = -Mathf.Abs(this.speedFallZ) * 1.7f;
			this.speedFallY = this.speedFallYMin + UnityEngine.Random.value * (this.speedFallYMax - this.speedFallYMin);
			this.speedFallX = this.speedFallXMin + UnityEngine.Random.value * (this.speedFallXMax - this.speedFallXMin);
			this.accFallX = this.accFallXMin + UnityEngine.Random.value * (this.accFallXMax - this.accFallXMin);
			this.accFallY = this.accFallYMin + UnityEngine.Random.value * (this.accFallYMax - this.accFallYMin);
			this.accFallZ = this.accFallZMin + UnityEngine.Random.value * (this.accFallZMax - this.accFallZMin);
			// Each acceleration takes the sign of its drawn speed.
			if (this.speedFallX > 0f)
			{
				this.accFallX = Mathf.Abs(this.accFallX);
			}
			else
			{
				this.accFallX = -Mathf.Abs(this.accFallX);
			}
			if (this.speedFallY > 0f)
			{
				this.accFallY = Mathf.Abs(this.accFallY);
			}
			else
			{
				this.accFallY = -Mathf.Abs(this.accFallY);
			}
			if (this.speedFallZ > 0f)
			{
				this.accFallZ = Mathf.Abs(this.accFallZ);
			}
			else
			{
				this.accFallZ = -Mathf.Abs(this.accFallZ);
			}
			// X and Y speed are zeroed after their signs were used, so only the acceleration moves
			// the bubble on those axes.
			this.speedFallX = 0f;
			this.speedFallY = 0f;
		}
		else if (bomb)
		{
			this.speedFallZ = this.speedFallZMinB + UnityEngine.Random.value * (this.speedFallZMaxB - this.speedFallZMinB);
			// The ±1 multiplies only the random part, not Min. Y therefore spans 10 - 20 = -10 up
			// to 30; with r = 0.5 and sign -1 it gives 0. Z speed has no sign flip and stays
			// between 80 and 100.
			this.speedFallY = this.speedFallYMinB + UnityEngine.Random.value * (this.speedFallYMaxB - this.speedFallYMinB) * ((UnityEngine.Random.value > 0.5f) ? 1 : -1);
			this.speedFallX = this.speedFallXMinB + UnityEngine.Random.value * (this.speedFallXMaxB - this.speedFallXMinB) * ((UnityEngine.Random.value > 0.5f) ? 1 : -1);
			this.accFallX = this.accFallXMinB + UnityEngine.Random.value * (this.accFallXMaxB - this.accFallXMinB) * ((UnityEngine.Random.value > 0.5f) ? 1 : -1);
			this.accFallY = this.accFallYMinB + UnityEngine.Random.value * (this.accFallYMaxB - this.accFallYMinB) * ((UnityEngine.Random.value > 0.5f) ? 1 : -1);
			this.accFallZ = this.accFallZMinB + UnityEngine.Random.value * (this.accFallZMaxB - this.accFallZMinB) * ((UnityEngine.Random.value > 0.5f) ? 1 : -1);
		}
		else
		{
			this.speedFallZ = this.speedFallZMin + UnityEngine.Random.value * (this.speedFallZMax - this.speedFallZMin);
			// Default fall: Y starts upward (5 to 10) while its acceleration (-50 to -40) pulls it
			// down. Only the X acceleration is matched to its speed's sign.
			this.speedFallY = this.speedFallYMin + UnityEngine.Random.value * (this.speedFallYMax - this.speedFallYMin);
			this.speedFallX = this.speedFallXMin + UnityEngine.Random.value * (this.speedFallXMax - this.speedFallXMin);
			this.accFallX = this.accFallXMin + UnityEngine.Random.value * (this.accFallXMax - this.accFallXMin);
			this.accFallY = this.accFallYMin + UnityEngine.Random.value * (this.accFallYMax - this.accFallYMin);
			this.accFallZ = this.accFallZMin + UnityEngine.Random.value * (this.accFallZMax - this.accFallZMin);
			if (this.speedFallX > 0f)
			{
				this.accFallX = Mathf.Abs(this.accFallX);
			}
			else
			{
				this.accFallX = -Mathf.Abs(this.accFallX);
			}
		}
	}

	public Color getColorForTrail()
	{
		// Colour types use the spawner's colour; special types trail cyan.
		if (this.type < 10)
		{
			return SpawnerBubbles.getColor(this.type);
		}
		return Color.cyan;
	}

	private IEnumerator startEffectcolor()
	{
		// Only waits 0.1 seconds and changes no state.
		yield return new WaitForSeconds(0.1f);
	}

	public void makeGrow(float delay)
	{
		this.grow = true;
		// Backdating the start by delay lets the slide begin part-way. With delay 0.3 and
		// GROW_DELAY 0.6, progress starts at 0.5, that is 5 units out.
		this.growStartTime = Timer.getTime() - delay;
	}

	public void fall(bool color, float delay, bool looseOrWin, bool win, bool byBomb)
	{
		this.casted = false;
		this.launched = false;
		this.toRemove = false;
		this.toRemoveSeeked = false;
		this.attached = false;
		this.attachedSeeked = false;
		// Also hands the infection effect over to its fade-out.
		this.setInfected(false);
		if (byBomb)
		{
			base.StartCoroutine(this.startFallByBomb(color, delay, looseOrWin, win));
		}
		else
		{
			base.StartCoroutine(this.startFall(color, delay, looseOrWin, win));
		}
	}

	public void destroyByBomb()
	{
		this.toRemove = true;
	}

	private IEnumerator startFall(bool color, float delay, bool looseOrWin, bool win)
	{
		this.initFallValues(looseOrWin, win, false);
		// This tiny wait resumes on a later frame, so the bubble only starts moving on a frame
		// after fall() is called.
		yield return new WaitForSeconds(1E-07f);
		this.falling = true;
		this.fallingByBomb = false;
		this.timeStartFall = Timer.getTime();
		this.firstTimeFalling = 0;
	}

	private IEnumerator startFallByBomb(bool color, float delay, bool looseOrWin, bool win)
	{
		this.initFallValues(looseOrWin, win, true);
		yield return new WaitForSeconds(1E-07f);
		// Neither this coroutine nor fall() clears falling. Since Update tests falling first, the
		// bomb motion runs only if falling was already false.
		this.fallingByBomb = true;
		this.timeStartFall = Timer.getTime();
		this.firstTimeFalling = 0;
	}

	/// <summary>
	/// Returns the bubble to its unplaced, idle state so the pool can reuse it.
	/// </summary>
	public void reset()
	{
		this.casted = false;
		this.launched = false;
		this.toRemove = false;
		this.toRemoveSeeked = false;
		this.attached = false;
		this.attachedSeeked = false;
		this.falling = false;
		this.fallingByBomb = false;
		this.infected = false;
		if (this.effectStarsFall != null)
		{
			this.effectStarsFall.gameObject.active = false;
			this.effectStarsFall.GetComponent<ParticleSystem>().Stop();
			this.effectStarsFall.GetComponent<ParticleSystem>().Clear();
			// Emission is switched off so the stars don't reappear until a fall enables them
			// again.
			this.effectStarsFall.GetComponent<ParticleSystem>().enableEmission = false;
		}
		this.right = true;
		this.grow = false;
		this.line = -1;
		this.column = -1;
		this.animCastBubbles = false;
		base.enabled = true;
		this.timePhysic = 0f;
		// The effect goes back to the pool, and the field is cleared so it can't be enqueued
		// twice.
		if (this.propagationEBlackBall != null)
		{
			this.propagationEBlackBall.SetActiveRecursively(false);
			SpawnerBubbles.instance.enqueueEffectPropagationBackBall(this.propagationEBlackBall);
			this.propagationEBlackBall = null;
		}
	}

	public void setFalling(bool falling)
	{
		this.falling = falling;
	}

	public void setToInfect(bool toInfect)
	{
		this.toInfect = toInfect;
	}

	public bool isToInfect()
	{
		return this.toInfect;
	}

	public bool isInfected()
	{
		return this.infected;
	}

	/// <summary>
	/// Only colour types (&lt; 10) get a visible effect. Infecting takes an effect from the pool,
	/// centres it on the bubble and bumps it to 1.1 times the bubble's scale. Uninfecting starts a
	/// 1-second fade; that fade's delete returns the effect to the pool.
	/// </summary>
	public void setInfected(bool infected)
	{
		if (this.type < 10)
		{
			if (infected)
			{
				this.propagationEBlackBall = SpawnerBubbles.instance.dequeueEffectPropagationBackBall();
				this.propagationEBlackBall.SetActiveRecursively(true);
				this.propagationEBlackBall.transform.parent = base.transform;
				this.propagationEBlackBall.transform.localPosition = new Vector3(0f, 0f, 0f);
				this.propagationEBlackBall.GetComponent<BumpScale>().init(base.gameObject.transform.localScale * 1.1f);
			}
			else if (this.propagationEBlackBall != null)
			{
				this.propagationEBlackBall.GetComponent<EffectPropagationBackBallFadeOut>().init(1f);
				this.propagationEBlackBall = null;
			}
		}
		this.infected = infected;
		if (this.infected)
		{
			Vector3 vector = GameManager.instance.getPos(this.line, this.column);
			vector += (GameManager.instance.cameraMain.transform.position - vector).normalized * 0.35f;
		}
	}

	private void Update()
	{
		float dt = Time.deltaTime;
		// Caps the step at 0.04 s, so a 0.1 s frame hitch integrates as 0.04 and the bubble can't
		// jump far.
		if (dt > 0.04f)
		{
			dt = 0.04f;
		}
		if (this.getType() != BubbleScript.BUBBLE_ROW && this.getType() != BubbleScript.BUBBLE_BOMB && this.getType() != BubbleScript.BUBBLE_SHADOW)
		{
			base.transform.localRotation = SpawnerBubbles.instance.getRotation(this.type);
		}
		if (this.falling)
		{
			// Speed is updated before position, so the new speed moves the bubble this frame.
			this.speedFallX += this.accFallX * dt;
			this.speedFallY += this.accFallY * dt;
			this.speedFallZ += this.accFallZ * dt;
			base.transform.position += new Vector3(0f, 0f, this.speedFallZ * dt);
			base.transform.position += new Vector3(0f, this.speedFallY * dt, 0f);
			base.transform.position += new Vector3(this.speedFallX * dt, 0f, 0f);
			this.firstTimeFalling++;
			if (this.effectStarsFall != null && this.firstTimeFalling == 3)
			{
				this.firstTimeFalling = 4;
				this.effectStarsFall.gameObject.active = true;
				this.effectStarsFall.GetComponent<ParticleSystem>().Stop();
				this.effectStarsFall.GetComponent<ParticleSystem>().Clear();
				this.effectStarsFall.GetComponent<ParticleSystem>().enableEmission = true;
				this.effectStarsFall.GetComponent<ParticleSystem>().Play();
			}
			this.checkOutSide();
		}
		else if (this.grow)
		{
			// Offset is grow_distance * (1 - progress): 10 units at the start and 7.5 at progress
			// 0.25. The last frame snaps the bubble exactly onto its grid position.
			float growProgress = (Timer.getTime() - this.growStartTime) / this.GROW_DELAY;
			if (growProgress >= 1f)
			{
				this.grow = false;
				base.transform.position = GameManager.instance.getPos(this.line, this.column);
			}
			else
			{
				base.transform.position = GameManager.instance.getPos(this.line, this.column) + -Vector3.forward * this.grow_distance * (1f - growProgress);
			}
		}
		else if (this.fallingByBomb)
		{
			this.speedFallX += this.accFallX * dt;
			this.speedFallY += this.accFallY * dt;
			this.speedFallZ += this.accFallZ * dt;
			base.transform.position += new Vector3(0f, 0f, this.speedFallZ * dt);
			base.transform.position += new Vector3(0f, this.speedFallY * dt, 0f);
			base.transform.position += new Vector3(this.speedFallX * dt, 0f, 0f);
			this.firstTimeFalling++;
			if (this.effectStarsFall != null && this.firstTimeFalling == 3)
			{
				this.firstTimeFalling = 4;
				this.effectStarsFall.gameObject.active = true;
				this.effectStarsFall.GetComponent<ParticleSystem>().Stop();
				this.effectStarsFall.GetComponent<ParticleSystem>().Clear();
				this.effectStarsFall.GetComponent<ParticleSystem>().enableEmission = true;
				this.effectStarsFall.GetComponent<ParticleSystem>().Play();
			}
			this.checkOutSide();
		}
		else if (this.casted || !this.launched)
		{
			if (this.animCastBubbles)
			{
				// Uses Time.time, while grow and fall use Timer.getTime.
				float castProgress = (Time.time - this.animCastBubbleTimeStart) / this.animCastBubbleDuration;
				if (castProgress > 1f)
				{
					this.animCastBubbles = false;
					base.transform.localPosition = this.animCastBubbleStartPosition;
				}
				else
				{
					// Triangle profile: rises to 0.5 at mid-animation, then returns to 0. With
					// force 0.4 and progress 0.3, the offset is 0.12.
					float wobble = (castProgress <= 0.5f) ? castProgress : (1f - castProgress);
					switch (this.animCastBubbleDirection)
					{
					case GameManager.Direction.RIGHT:
						base.transform.localPosition = this.animCastBubbleStartPosition + new Vector3(wobble * this.animCastBubbleForce, 0f, 0f);
						break;
					case GameManager.Direction.LEFT:
						base.transform.localPosition = this.animCastBubbleStartPosition + new Vector3(-wobble * this.animCastBubbleForce, 0f, 0f);
						break;
					case GameManager.Direction.UPRIGHT:
						// Diagonals divide each component by √2, so the offset length matches the
						// straight directions.
						base.transform.localPosition = this.animCastBubbleStartPosition + new Vector3(wobble * this.animCastBubbleForce * 1f / Mathf.Sqrt(2f), wobble * this.animCastBubbleForce * 1f / Mathf.Sqrt(2f), 0f);
						break;
					case GameManager.Direction.UPLEFT:
						base.transform.localPosition = this.animCastBubbleStartPosition + new Vector3(-wobble * this.animCastBubbleForce * 1f / Mathf.Sqrt(2f), wobble * this.animCastBubbleForce * 1f / Mathf.Sqrt(2f), 0f);
						break;
					case GameManager.Direction.DOWNRIGHT:
						base.transform.localPosition = this.animCastBubbleStartPosition + new Vector3(wobble * this.animCastBubbleForce * 1f / Mathf.Sqrt(2f), -wobble * this.animCastBubbleForce * 1f / Mathf.Sqrt(2f), 0f);
						break;
					case GameManager.Direction.DOWNLEFT:
						base.transform.localPosition = this.animCastBubbleStartPosition + new Vector3(-wobble * this.animCastBubbleForce * 1f / Mathf.Sqrt(2f), -wobble * this.animCastBubbleForce * 1f / Mathf.Sqrt(2f), 0f);
						break;
					case GameManager.Direction.DOWN:
						base.transform.localPosition = this.animCastBubbleStartPosition + new Vector3(0f, -wobble * this.animCastBubbleForce, 0f);
						break;
					case GameManager.Direction.UP:
						base.transform.localPosition = this.animCastBubbleStartPosition + new Vector3(0f, wobble * this.animCastBubbleForce, 0f);
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// Speed is 50 + 100 * (t - 0.25), capped at 120. That gives 25 at t = 0 and reaches the cap at
	/// t = 0.95. reset puts t back to 0.
	/// </summary>
	public void continuousPhysicUpdate(float dt)
	{
		this.timePhysic += dt;
		float speed = this.speedBase + this.speedAcc * (this.timePhysic - 0.25f);
		if (speed > 120f)
		{
			speed = 120f;
		}
		base.transform.localPosition += new Vector3(speed * dt * Mathf.Cos(this.angle), speed * dt * Mathf.Sin(this.angle), 0f);
	}

	private void checkOutSide()
	{
		// Bounds are local x in [-10, 10] and y ≥ -15. Nothing limits upward or Z movement.
		// Leaving the bounds recycles the bubble.
		if (base.transform.localPosition.x >= -10f && base.transform.localPosition.x <= 10f && base.transform.localPosition.y >= -15f)
		{
			return;
		}
		this.reset();
		SpawnerBubbles.instance.enqueue(base.gameObject);
	}

	/// <summary>
	/// Only the wall the bubble is heading toward is tested. The bubble is clamped one BUBBLE_SCALE
	/// inside it, and its angle is mirrored as π - angle (for example, 60° becomes 120°). Flipping
	/// right makes the next hit come from the other wall.
	/// </summary>
	public void checkWallCollision()
	{
		if (this.right && base.transform.localPosition.x > GameManager.instance.wallRightX - GameManager.instance.BUBBLE_SCALE)
		{
			base.transform.localPosition = new Vector3(GameManager.instance.wallRightX - GameManager.instance.BUBBLE_SCALE, base.transform.localPosition.y, base.transform.localPosition.z);
			this.angle = Mathf.PI - this.angle;
			this.right = false;
			if (this.type == BubbleScript.BUBBLE_ROW)
			{
				// Row bubbles are re-oriented from identity around the Y axis using the new angle.
				base.transform.localRotation = Quaternion.identity;
				base.transform.RotateAround(new Vector3(0f, 1f, 0f), this.angle);
			}
		}
		if (!this.right && base.transform.localPosition.x < GameManager.instance.wallLeftX + GameManager.instance.BUBBLE_SCALE)
		{
			base.transform.localPosition = new Vector3(GameManager.instance.wallLeftX + GameManager.instance.BUBBLE_SCALE, base.transform.localPosition.y, base.transform.localPosition.z);
			this.angle = Mathf.PI - this.angle;
			this.right = true;
			if (this.type == BubbleScript.BUBBLE_ROW)
			{
				base.transform.localRotation = Quaternion.identity;
				base.transform.RotateAround(new Vector3(0f, 1f, 0f), this.angle);
			}
		}
	}

	public void setCast(bool casted)
	{
		this.casted = casted;
	}

	public void setType(int type)
	{
		this.type = type;
	}

	public int getType()
	{
		return this.type;
	}

	public void setAngle(float angle)
	{
		this.angle = angle;
	}

	public void setLineColumn(int line, int column)
	{
		this.line = line;
		this.column = column;
	}

	public int getLine()
	{
		return this.line;
	}

	public int getColumn()
	{
		return this.column;
	}

	/// <summary>
	/// Clears both fall modes so Update stops moving the bubble; flight is then driven by
	/// continuousPhysicUpdate.
	/// </summary>
	public void launch(bool right)
	{
		this.launched = true;
		this.timeLaunch = Time.time;
		this.falling = false;
		this.fallingByBomb = false;
		this.right = right;
	}

	public void startAnimCast(float duration, float force, GameManager.Direction direction)
	{
		// A wobble already running is not restarted or changed.
		if (this.animCastBubbles)
		{
			return;
		}
		this.animCastBubbleTimeStart = Time.time;
		this.animCastBubbleDuration = duration;
		this.animCastBubbleDirection = direction;
		this.animCastBubbleForce = force;
		this.animCastBubbles = true;
		this.animCastBubbleStartPosition = base.transform.localPosition;
	}

	public void moveDown(float f)
	{
		base.transform.localPosition += new Vector3(0f, -f, 0f);
		// The start position is shifted as well, so a running wobble does not snap the bubble back
		// up when it ends.
		this.animCastBubbleStartPosition += new Vector3(0f, -f, 0f);
	}
}
