/*
 * Pools bubble, particle and effect GameObjects in Spawner queues, and keeps one shared spin
 * rotation for each bubble type. initialize must run first. It records the first caller as the
 * static instance, fills the rotation table and builds each Spawner from a prefab and a preload
 * count. Gameplay code takes objects with the dequeue methods and hands them back with the
 * matching enqueue methods, which deactivate them before pooling. Update rewrites the shared
 * rotations every frame from Timer.getTime(), and bubbles read them through getRotation, so all
 * bubbles of one type turn together.
 */
using UnityEngine;


public class SpawnerBubbles : MonoBehaviour
{
	static SpawnerBubbles _instance; 
	/// <summary>
	/// Stays null until initialize runs on some SpawnerBubbles or a caller assigns it through this
	/// setter.
	/// </summary>
	public static SpawnerBubbles instance {
				get {
						return _instance;
				}
				set {
						_instance = value;
				}
		}

	void Start ()
	{
	}
	
	public GameObject bubble;
	public Material baseMaterial;
	/// <summary>
	/// Eight pools indexed by color type 0..7; enqueue and dequeue use a bubble's type directly as
	/// the index.
	/// </summary>
	protected Spawner[] spawnerColors;
	public GameObject bubbleMultiColor;
	public GameObject bubbleRow;
	public GameObject bubbleBomb;
	public GameObject bubbleTimer;
	public GameObject bubbleShadow;
	public GameObject bubbleColony;
	protected Spawner spawnerMultiColor;
	protected Spawner spawnerRow;
	protected Spawner spawnerBomb;
	protected Spawner spawnerTimer;
	protected Spawner spawnerShadow;
	protected Spawner spawnerColony;
	public Material trailLaser;
	public Material trailBase;
	public Material bubbleInfected;
	public GameObject bubble_Red;
	public GameObject bubble_Green;
	public GameObject bubble_Blue;
	public GameObject bubble_Yellow;
	public GameObject bubble_Cyan;
	public GameObject bubble_Purple;
	public GameObject bubble_Brown;
	public GameObject bubble_BrownLight;
	public GameObject bubble_Red0;
	public GameObject bubble_Green0;
	public GameObject bubble_Blue0;
	public GameObject bubble_Yellow0;
	public GameObject bubble_Cyan0;
	public GameObject bubble_Purple0;
	public GameObject bubble_Brown0;
	public GameObject bubble_BrownLight0;
	
	public GameObject propagationEBlackBall;
	protected Spawner spawnerPropagationEBlackBall;
	public GameObject particleBubble_Red;
	public GameObject particleBubble_Green;
	public GameObject particleBubble_Blue;
	public GameObject particleBubble_Yellow;
	public GameObject particleBubble_Cyan;
	public GameObject particleBubble_Purple;
	public GameObject particleBubble_Brown;
	public GameObject particleBubble_BrownLight;
	public GameObject particleBubble_MultiColor;
	
	public GameObject explosionCast;
	public Spawner spawnerExplosionCast;
	
	public Spawner spawnerParticleBubble_Red;
	public Spawner spawnerParticleBubble_Green;
	public Spawner spawnerParticleBubble_Blue;
	public Spawner spawnerParticleBubble_Yellow;
	public Spawner spawnerParticleBubble_Cyan;
	public Spawner spawnerParticleBubble_Purple;
	public Spawner spawnerParticleBubble_Brown;
	public Spawner spawnerParticleBubble_BrownLight;
	public Spawner spawnerParticleBubble_MultiColor;
	
	public GameObject rowEffect;
	public GameObject multiColorEffect;
	public GameObject bombEffect;
	
	public Spawner spawnerRowEffect;
	public Spawner spawnerMultiColorEffect;
	public Spawner spawnerBombEffect;
	
	public void initialize ()
	{
		// Only the first SpawnerBubbles to initialize becomes the shared instance; later ones
		// still build their own pools but are not reachable through instance.
		if (_instance == null) {
			_instance = this;
		}
		// The slots start as identity so getRotation returns a usable rotation before the first
		// Update has written them.
		rotations = new Quaternion[20];
		for (int i = 0; i < 20; i++) {
			rotations[i] = Quaternion.identity;
		}
		
		spawnerColors = new Spawner[8];
		for (int i = 0; i < 8; i++) {
			spawnerColors [i] = new Spawner ();
			spawnerColors [i].preloadNumber = 50;
			// The detail flag is read once here, so the color pools keep this prefab set even if
			// ManagerVars.BubbleLODHigh changes later; dequeue reads the flag again on every call
			// for types 8 and 9.
			if (ManagerVars.BubbleLODHigh) {
				spawnerColors [i].obj = getBubble (i);
			} else {
				spawnerColors [i].obj = getBubble0 (i);
			}
	
			spawnerColors [i].initialize ();
		}
		
		// Each remaining pool is set up the same way: set obj and preloadNumber, then call
		// initialize.
		spawnerPropagationEBlackBall = new Spawner ();
		spawnerPropagationEBlackBall.preloadNumber = 15;
		spawnerPropagationEBlackBall.obj = propagationEBlackBall;
		spawnerPropagationEBlackBall.initialize ();
		
		spawnerMultiColor = new Spawner ();
		spawnerMultiColor.preloadNumber = 2;
		spawnerMultiColor.obj = bubbleMultiColor;
		spawnerMultiColor.initialize ();
		
		spawnerRow = new Spawner ();
		spawnerRow.preloadNumber = 2;
		spawnerRow.obj = bubbleRow;
		spawnerRow.initialize ();
		
		spawnerBomb = new Spawner ();
		spawnerBomb.preloadNumber = 2;
		spawnerBomb.obj = bubbleBomb;
		spawnerBomb.initialize ();
		
		spawnerTimer = new Spawner ();
		spawnerTimer.preloadNumber = 2;
		spawnerTimer.obj = bubbleTimer;
		spawnerTimer.initialize ();
		
		spawnerShadow = new Spawner ();
		spawnerShadow.preloadNumber = 2;
		spawnerShadow.obj = bubbleShadow;
		spawnerShadow.initialize ();
		
		spawnerColony = new Spawner ();
		spawnerColony.preloadNumber = 2;
		spawnerColony.obj = bubbleColony;
		spawnerColony.initialize ();
		
		spawnerParticleBubble_Red = new Spawner ();
		spawnerParticleBubble_Red.preloadNumber = 5;
		spawnerParticleBubble_Red.obj = particleBubble_Red;
		spawnerParticleBubble_Red.initialize ();
		
		spawnerParticleBubble_Green = new Spawner ();
		spawnerParticleBubble_Green.preloadNumber = 5;
		spawnerParticleBubble_Green.obj = particleBubble_Green;
		spawnerParticleBubble_Green.initialize ();
		
		spawnerParticleBubble_Blue = new Spawner ();
		spawnerParticleBubble_Blue.preloadNumber = 5;
		spawnerParticleBubble_Blue.obj = particleBubble_Blue;
		spawnerParticleBubble_Blue.initialize ();
		
		spawnerParticleBubble_Yellow = new Spawner ();
		spawnerParticleBubble_Yellow.preloadNumber = 5;
		spawnerParticleBubble_Yellow.obj = particleBubble_Yellow;
		spawnerParticleBubble_Yellow.initialize ();
		
		spawnerParticleBubble_Cyan = new Spawner ();
		spawnerParticleBubble_Cyan.preloadNumber = 5;
		spawnerParticleBubble_Cyan.obj = particleBubble_Cyan;
		spawnerParticleBubble_Cyan.initialize ();
		
		spawnerParticleBubble_Purple = new Spawner ();
		spawnerParticleBubble_Purple.preloadNumber = 5;
		spawnerParticleBubble_Purple.obj = particleBubble_Purple;
		spawnerParticleBubble_Purple.initialize ();
		
		spawnerParticleBubble_Brown = new Spawner ();
		spawnerParticleBubble_Brown.preloadNumber = 5;
		spawnerParticleBubble_Brown.obj = particleBubble_Brown;
		spawnerParticleBubble_Brown.initialize ();
		
		spawnerParticleBubble_BrownLight = new Spawner ();
		spawnerParticleBubble_BrownLight.preloadNumber = 5;
		spawnerParticleBubble_BrownLight.obj = particleBubble_BrownLight;
		spawnerParticleBubble_BrownLight.initialize ();
		
		spawnerParticleBubble_MultiColor = new Spawner ();
		spawnerParticleBubble_MultiColor.preloadNumber = 5;
		spawnerParticleBubble_MultiColor.obj = particleBubble_MultiColor;
		spawnerParticleBubble_MultiColor.initialize ();
		
		spawnerExplosionCast = new Spawner ();
		spawnerExplosionCast.preloadNumber = 5;
		spawnerExplosionCast.obj = explosionCast;
		spawnerExplosionCast.initialize ();
		
		spawnerRowEffect = new Spawner ();
		spawnerRowEffect.preloadNumber = 5;
		spawnerRowEffect.obj = rowEffect;
		spawnerRowEffect.initialize ();

		spawnerMultiColorEffect = new Spawner ();
		spawnerMultiColorEffect.preloadNumber = 5;
		spawnerMultiColorEffect.obj = multiColorEffect;
		spawnerMultiColorEffect.initialize ();
		
		spawnerBombEffect = new Spawner ();
		spawnerBombEffect.preloadNumber = 5;
		spawnerBombEffect.obj = bombEffect;
		spawnerBombEffect.initialize ();

	}
	
	/// <summary>
	/// Unlike the other effect dequeues, this one does not reactivate the object, so the caller
	/// gets it in the deactivated state enqueueRowEffect left it in and must activate it.
	/// </summary>
	public GameObject dequeueRowEffect ()
	{
		return spawnerRowEffect.dequeue ();
	}
	
	public void enqueueRowEffect (GameObject explosionC)
	{
		explosionC.SetActiveRecursively (false);
		spawnerRowEffect.enqueue (explosionC);
	}
	
	public GameObject dequeueMultiColorEffect ()
	{
		GameObject go = spawnerMultiColorEffect.dequeue ();
		// Reactivated here because enqueueMultiColorEffect deactivates objects before pooling
		// them.
		go.SetActiveRecursively (true);
		return go;
	}
	
	public void enqueueMultiColorEffect (GameObject explosionC)
	{
		explosionC.SetActiveRecursively (false);
		spawnerMultiColorEffect.enqueue (explosionC);
	}
	
	public GameObject dequeueBombEffect ()
	{
		GameObject go = spawnerBombEffect.dequeue ();
		go.SetActiveRecursively (true);
		return go;
	}
	
	public void enqueueBombEffect (GameObject explosionC)
	{
		explosionC.SetActiveRecursively (false);
		spawnerBombEffect.enqueue (explosionC);
	}
	
	
	public GameObject dequeueExplosionCast ()
	{
		GameObject go = spawnerExplosionCast.dequeue ();
		go.SetActiveRecursively (true);
		return go;
	}
	
	public void enqueueExplosionCast (GameObject explosionC)
	{
		// Deactivating before pooling keeps a returned effect hidden and inert until
		// dequeueExplosionCast turns it back on.
		explosionC.SetActiveRecursively (false);
		spawnerExplosionCast.enqueue (explosionC);
	}
	
	/// <summary>
	/// Types 0..7 come from their color pools. Types 8 and 9 have no pool: each call instantiates
	/// the red prefab through getBubble's default. Types 10..15 come from their pools and have
	/// their BubbleScript type reset. Any other type returns null.
	/// </summary>
	public GameObject dequeue (int type)
	{
		GameObject go = null;
		if (type < 8) {
			// No setType is needed here: enqueue routes a color bubble by its type, so a bubble
			// taken from pool N already reports type N.
			go = spawnerColors [type].dequeue ();
		} else if (type < 10) {
			if (ManagerVars.BubbleLODHigh) {
				go = (GameObject)Instantiate (getBubble (type));
			} else {
				go = (GameObject)Instantiate (getBubble0 (type));
			}
		} else {
			switch (type) {
			case BubbleScript.BUBBLE_ROW:
				go = spawnerRow.dequeue ();
				// setType is applied again after leaving the pool, so BubbleScript reports the
				// type this pool serves; enqueue later reads that type to send the object back
				// here.
				go.GetComponent<BubbleScript> ().setType (BubbleScript.BUBBLE_ROW);
				break;
			case BubbleScript.BUBBLE_MULTICOLOR:
				go = spawnerMultiColor.dequeue ();
				go.GetComponent<BubbleScript> ().setType (BubbleScript.BUBBLE_MULTICOLOR);
				break;
			case BubbleScript.BUBBLE_TIMER:
				go = spawnerTimer.dequeue ();
				go.GetComponent<BubbleScript> ().setType (BubbleScript.BUBBLE_TIMER);
				break;
			case BubbleScript.BUBBLE_BOMB:
				go = spawnerBomb.dequeue ();
				go.GetComponent<BubbleScript> ().setType (BubbleScript.BUBBLE_BOMB);
				break;
			case BubbleScript.BUBBLE_SHADOW:
				go = spawnerShadow.dequeue ();
				go.GetComponent<BubbleScript> ().setType (BubbleScript.BUBBLE_SHADOW);
				break;
			case BubbleScript.BUBBLE_COLONY:
				go = spawnerColony.dequeue ();
				go.GetComponent<BubbleScript> ().setType (BubbleScript.BUBBLE_COLONY);
				break;
			}
		}
		return go;
	}
	
	/// <summary>
	/// These two pass objects straight to and from the pool without changing their active state, so
	/// the caller handles visibility both ways.
	/// </summary>
	public GameObject dequeueEffectPropagationBackBall ()
	{
		return spawnerPropagationEBlackBall.dequeue ();
	}
	
	public void enqueueEffectPropagationBackBall (GameObject go)
	{
		spawnerPropagationEBlackBall.enqueue (go);
	}
	
	public void enqueue (GameObject o)
	{
		// Deactivating, disabling the BubbleScript and detaching the object leave it at the scene
		// root, so destroying or moving its old parent does not take the pooled object with it.
		o.SetActiveRecursively (false);
		o.GetComponent<BubbleScript> ().enabled = false;
		o.transform.parent = null;
		// Types 0..7 go back into the color pool for that index, which dequeue takes them from.
		// A type matching no case is left deactivated and is not pooled.
		if (o.GetComponent<BubbleScript> ().getType () < 8) {
			spawnerColors [o.GetComponent<BubbleScript> ().getType ()].enqueue (o);
		} else {
			switch (o.GetComponent<BubbleScript> ().getType ()) {
			case BubbleScript.BUBBLE_ROW:
				spawnerRow.enqueue (o);
				break;
			case BubbleScript.BUBBLE_MULTICOLOR:
				spawnerMultiColor.enqueue (o);
				break;
			case BubbleScript.BUBBLE_TIMER:
				spawnerTimer.enqueue (o);
				break;
			case BubbleScript.BUBBLE_BOMB:
				spawnerBomb.enqueue (o);
				break;
			case BubbleScript.BUBBLE_SHADOW:
				spawnerShadow.enqueue (o);
				break;
			case BubbleScript.BUBBLE_COLONY:
				spawnerColony.enqueue (o);
				break;
			}
		}
	}
	
	/// <summary>
	/// Maps color types 0..7 to high-detail prefabs; any other value, including 8 and 9 from
	/// dequeue, gives the red prefab.
	/// </summary>
	public GameObject getBubble (int type)
	{
		switch (type) {
		case 0:
			return bubble_Red;
		case 1:
			return bubble_Green;
		case 2:
			return bubble_Blue;
		case 3:
			return bubble_Yellow;
		case 4:
			return bubble_Cyan;
		case 5:
			return bubble_Purple;
		case 6:
			return bubble_Brown;
		case 7:
			return bubble_BrownLight;
		}
		return bubble_Red;
	}
	
	/// <summary>
	/// Low-detail counterpart of getBubble, with the same index order and the same red fallback.
	/// </summary>
	public GameObject getBubble0 (int type)
	{
		switch (type) {
		case 0:
			return bubble_Red0;
		case 1:
			return bubble_Green0;
		case 2:
			return bubble_Blue0;
		case 3:
			return bubble_Yellow0;
		case 4:
			return bubble_Cyan0;
		case 5:
			return bubble_Purple0;
		case 6:
			return bubble_Brown0;
		case 7:
			return bubble_BrownLight0;
		}
		return bubble_Red0;
	}
	
	/// <summary>
	/// Static so it can be called without an instance; types 0..4 use Unity's built-in colors, 5..7
	/// are built from component values, and any other type gives red.
	/// </summary>
	public static Color getColor (int type)
	{
		switch (type) {
		case 0:
			return Color.red;
		case 1:
			return Color.green;
		case 2:
			return Color.blue;
		case 3:
			return Color.yellow;
		case 4:
			return Color.cyan;
		case 5:
			return new Color (5 / 255f, 64 / 255f, 211 / 256f);
		case 6:
			return new Color (117 / 255f, 53 / 255f, 16 / 256f);
		case 7:
			return new Color (230 / 255f, 117 / 255f, 56 / 256f);
			
		}
		return Color.red;
	}

	Quaternion[] rotations;

	/// <summary>
	/// Quaternion is a struct, so callers get a copy of the current slot and must call again each
	/// frame to follow the spin; an index outside 0..19 throws IndexOutOfRangeException.
	/// </summary>
	public Quaternion getRotation (int type)
	{
		return rotations [type];
	}
	
	void Update ()
	{
		// Only indices 0..14 are updated, so BUBBLE_COLONY (15) does not spin.
		for (int i = 0; i < 15; i++) {
			// The angle is absolute rather than added to the last frame's value: axis times the
			// value Timer.getTime() returns times speed. If that value is 2, type 0 gets 2 × 10π ≈
			// 62.8 on every Euler component, while type 2 turns only about z. The loop reads
			// rotations, so initialize must have run before the first frame.
			rotations [i].eulerAngles = vectorRotate (i) * Timer.getTime () * speedRotateUp;
		}
	}
	
	/// <summary>
	/// About 31.4, applied as degrees per unit of Timer.getTime() because eulerAngles takes
	/// degrees.
	/// </summary>
	float speedRotateUp = 10f * Mathf.PI;
	
	
	/// <summary>
	/// Gives each type its spin axis. Zero vectors leave ROW, TIMER and SHADOW bubbles unrotated,
	/// and any value not listed gets (0, -1, -1).
	/// </summary>
	Vector3 vectorRotate (int type)
	{
		switch (type) {
		case 0:
			return new Vector3 (1, 1, 1);
		case 1:
			return new Vector3 (0, 1, 1);
		case 2:
			return new Vector3 (0, 0, 1);
		case 3:
			return new Vector3 (0, 1, 0);
		case 4:
			return new Vector3 (1, 0, 0);
		case 5:
			return new Vector3 (0, 1, 0);
		case 6:
			return new Vector3 (1, 1, 0);
		case 7:
			return new Vector3 (0, 0, -1);
		case 8:
			return new Vector3 (0, -1, 0);
		case 9:
			return new Vector3 (-1, 0, 0);
		case BubbleScript.BUBBLE_ROW:
			return new Vector3 (0, 0, 0);
		case BubbleScript.BUBBLE_TIMER:
			return new Vector3 (0, 0, 0);
		case BubbleScript.BUBBLE_MULTICOLOR:
			return new Vector3 (0, -1, 1);
		case BubbleScript.BUBBLE_BOMB:
			return new Vector3 (0, 1, 0);
		case BubbleScript.BUBBLE_COLONY:
			return new Vector3 (0, -1, 1);
		case BubbleScript.BUBBLE_SHADOW:
			return new Vector3 (0, 0, 0);
		}
		return new Vector3 (0, -1, -1);
	}

	/// <summary>
	/// Particles are only taken from their pools here; any type outside 0..7, including the special
	/// bubble types, gets the multicolor particle.
	/// </summary>
	public GameObject getParticles (int type)
	{
		switch (type) {
		case 0:
			return spawnerParticleBubble_Red.dequeue ();
                case 1:
                        return spawnerParticleBubble_Green.dequeue ();
                case 2:
                        return spawnerParticleBubble_Blue.dequeue ();
                case 3:
                        return spawnerParticleBubble_Yellow.dequeue ();
                case 4:
                        return spawnerParticleBubble_Cyan.dequeue ();
                case 5:
                        return spawnerParticleBubble_Purple.dequeue ();
                case 6:
                        return spawnerParticleBubble_Brown.dequeue ();
                case 7:
                        return spawnerParticleBubble_BrownLight.dequeue ();
                }
                return spawnerParticleBubble_MultiColor.dequeue ();
        }
 }
