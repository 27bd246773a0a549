using UnityEngine;

/// <summary>
/// The Game scene's manager: loads the level into the hex grid, converts grid slots to world
/// positions and keeps the clock of the game.
/// </summary>
public class GameManager : MonoBehaviour
{
	public enum Direction
	{
		RIGHT,
		LEFT,
		UPRIGHT,
		UPLEFT,
		DOWNRIGHT,
		DOWNLEFT,
		DOWN,
		UP
	}

	public static GameManager instance;

	// The HUD takes the top tenth of the screen.
	private const float HUD_HEIGHT = 0.1f;

	public Camera cameraMain;

	public Camera cameraGame;

	public float wallLeftX = -5.5f;

	public float wallRightX = 5.5f;

	public float BUBBLE_SCALE = 1f;

	public float LINE_DOWN_START_BUBBLE;

	public int ARRAY_START_LINES;

	public GameObject trail;

	public GameObject trail2;

	public GameObject presse;

	public float gameDuration;

	public float timeStart;

	public bool finished;

	public bool delayShootWarning;

	public SpawnerBubbles spawnerBubbles;

	private void Awake()
	{
		GameManager.instance = this;
	}

	private void Start()
	{
		this.spawnerBubbles.initialize();
		PackManager.instance.loadPack(ManagerVars.world);
		PackManager.instance.loadLevel(ManagerVars.level - 1, this.BUBBLE_SCALE, GameManager.getUpUnderHud() + this.BUBBLE_SCALE, this.LINE_DOWN_START_BUBBLE);
		Timer.unPause();
		this.finished = false;
		this.timeStart = Timer.getTime();
		this.gameDuration = 0f;
	}

	private void Update()
	{
		if (!this.finished)
		{
			this.gameDuration = Timer.getTime() - this.timeStart;
		}
	}

	/// <summary>
	/// The world y just under the HUD.
	/// </summary>
	public static float getUpUnderHud()
	{
		return GameManager.instance.cameraGame.ScreenToWorldPoint(new Vector3(0f, Screen.height * (1f - GameManager.HUD_HEIGHT), 0f)).y;
	}

	/// <summary>
	/// Slot of the hex grid. Pack row i lies on line ARRAY_START_LINES - i, and the odd pack rows
	/// are shifted right by half a bubble.
	/// </summary>
	public Vector3 getPos(int line, int column)
	{
		float x = this.wallLeftX + this.BUBBLE_SCALE * (column + 0.5f);
		if ((this.ARRAY_START_LINES - line) % 2 != 0)
		{
			x += this.BUBBLE_SCALE / 2f;
		}
		float y = this.LINE_DOWN_START_BUBBLE + line * this.BUBBLE_SCALE;
		return new Vector3(x, y, 0f);
	}

	public GameObject createBubbleAndCast(int line, int column, int type, bool grow)
	{
		GameObject go = SpawnerBubbles.instance.dequeue(type);
		BubbleScript bubble = go.GetComponent<BubbleScript>();
		bubble.reset();
		bubble.setType(type);
		bubble.setLineColumn(line, column);
		bubble.setCast(true);
		go.transform.position = this.getPos(line, column);
		go.SetActiveRecursively(true);
		if (grow)
		{
			bubble.makeGrow(0f);
		}
		return go;
	}

	public void pause()
	{
		Timer.pause();
	}

	public void unPause()
	{
		Timer.unPause();
		ManagerUI.instance.switchDisplay(ManagerUI.enumPanelToDisplayInGame.Hud);
	}

	public void nextLevel()
	{
		ManagerVars.setNextLevel();
		ManagerVars.sceneToLoad = "Game";
		ManagerVars.loadNextScene();
	}

	public void restart()
	{
		ManagerVars.sceneToLoad = "Game";
		ManagerVars.loadNextScene();
	}
}
