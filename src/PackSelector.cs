using UnityEngine;

/// <summary>
/// Fills the level grid for the current world with pooled items that are marked done, current or
/// locked, and opens the chosen level.
/// </summary>
public class PackSelector : MonoBehaviour {
	
	public GameObject itemDone;
	public GameObject itemActual;
	public GameObject itemLocked;
	public GameObject gridIphone;
	public GameObject gridAndroid;
	private GameObject grid;
	public GameObject menuManager;
	public UILabel labelWorld;
	public UILabel labelStats;
	public UISprite bg;
	public bool isLoaded;
	public UIButton boutonLeft;
	public UIButton boutonRight;
	private static PackSelector _instance;
	public static PackSelector instance {
		get {
			return _instance;
		}
		set {
			_instance = value;
		}
	}
	

	
	public UIPanel draggablePanelIphone;
	public UIPanel draggablePanelAndroid;
	
	private UIPanel draggablePanel;
	
	private Spawner spawnerPack;
	
	void Start() {
		if (_instance == null)
			_instance = this;
		
#if (UNITY_ANDROID)
		grid = gridAndroid;
		draggablePanel = draggablePanelAndroid;
#else
		grid = gridIphone;
		draggablePanel = draggablePanelIphone;
#endif
		
		// The pool preloads 100 items, one for each level slot in a world.
		spawnerPack = new Spawner();
		spawnerPack.preloadNumber = 100;
		spawnerPack.obj = itemActual;
		spawnerPack.initialize();

	}
	
	
	public void init() {
		cleanItems();
		loadItem();
		updateBoutonWorld();
	}
	
	/// <summary>
	/// Walks the children backwards because unparenting removes each child from the list. Items go
	/// back into the pool instead of being destroyed.
	/// </summary>
	public void cleanItems() {
		for (int i = grid.transform.GetChildCount()-1; i>=0; i--) {
			GameObject node = grid.transform.GetChild(i).gameObject;
			grid.transform.GetChild(i).parent = null;
			node.SetActiveRecursively(false);
			spawnerPack.enqueue(node);
		}
	}
	
	public void loadItem() {
		isLoaded = false;
		
		int i = 0;
		int score = 0;
		
		
		// A world always has 100 levels. Earlier worlds are fully open, the current one is open up
		// to maxLevel, and maxLevel+1 is shown as the next level.
		for(i = 1; i <= 100; i++) {
			bool done = false;
			bool doable = false;
			
			int savedScore = -1;
			
			if(ManagerVars.world < ManagerVars.maxWorld) {
				done = true;
				score ++;
			}
			else if(ManagerVars.world == ManagerVars.maxWorld && i <= ManagerVars.maxLevel) {
				done = true;
				score ++;
			}
			else if(ManagerVars.world == ManagerVars.maxWorld && i <= ManagerVars.maxLevel+1) {
				doable = true;
			}
			else  if(i == 1 && ManagerVars.maxLevel == 100 && ManagerVars.world == ManagerVars.maxWorld + 1)  {
				doable = true;
				score ++;
			}
			
			if(done) savedScore = ManagerVars.getScore(ManagerVars.world, i);
			
			
			if(done || doable) {
				GameObject o = spawnerPack.dequeue();
				o.SetActiveRecursively(true);
				o.transform.parent = grid.transform;
				
				o.transform.localScale = new Vector3(1f, 1f, 1f);
				o.transform.localPosition = new Vector3(0f, 0f, 0f);
				o.GetComponent<UIButtonMessage>().draggablePanel = draggablePanel;
				if(savedScore == -1) {
					savedScore = 0;
				}
				o.GetComponent<ItemLevel>().setValues(i, TextManager.translate["Level"]+" "+i, "", done, doable, savedScore);
			}
			else {
				GameObject o = spawnerPack.dequeue();
				o.SetActiveRecursively(true);
				o.transform.parent = grid.transform;
				
				o.transform.localScale = new Vector3(1f, 1f, 1f);
				o.transform.localPosition = new Vector3(0f, 0f, 0f);
				o.GetComponent<UIButtonMessage>().draggablePanel = draggablePanel;
				o.GetComponent<ItemLevel>().setValues(i, TextManager.translate["Level"]+" "+i, "", done, doable, -1);
			}
		}
		
		
		// With 100 levels per world, the count of open levels is also the percentage shown.
		int stat = score;
		
		
		labelStats.GetComponent<UILabel>().text = stat+"%";
		
		if(ManagerVars.world == ManagerVars.maxWorld) {
			
			int actual = ManagerVars.maxLevel;
			
			draggablePanel.GetComponent<UIDraggablePanel>().SetDragAmount(0, 0.01f*(actual < 50 ? actual-1 : actual ), false);
			grid.GetComponent<UIGrid>().Reposition();
			
			draggablePanel.GetComponent<UIDraggablePanel>().SetDragAmount(0, 0.01f*(actual < 50 ? actual-1 : actual ), false);
			grid.GetComponent<UIGrid>().Reposition();
			
			draggablePanel.GetComponent<UIDraggablePanel>().SetDragAmount(0, 0.01f*(actual < 50 ? actual-1 : actual ), false);
			grid.GetComponent<UIGrid>().Reposition();
		}
		else {
			draggablePanel.GetComponent<UIDraggablePanel>().SetDragAmount (0, 0f, false);
			grid.GetComponent<UIGrid>().Reposition();
			draggablePanel.GetComponent<UIDraggablePanel>().SetDragAmount (0, 0f, false);
			grid.GetComponent<UIGrid>().Reposition();
			draggablePanel.GetComponent<UIDraggablePanel>().SetDragAmount (0, 0f, false);
			grid.GetComponent<UIGrid>().Reposition();
		}
		
		
		grid.GetComponent<UIGrid>().Reposition();
		isLoaded = true;
	}
	
	public void repoItems() {
		grid.GetComponent<UIGrid>().repositionNow = true;
	}
	
	

	/// <summary>
	/// Every world change reloads the whole grid from the pool and then refreshes the arrow
	/// buttons.
	/// </summary>
	public void onClickBtnNext() {
		if(ManagerVars.world < ManagerVars.nbWorld) {
			ManagerVars.world++;
			cleanItems();
			loadItem();
			updateBoutonWorld();
		}
	}
	
	public void onClickBtnPrevious() {
		if(ManagerVars.world > 1) {
			ManagerVars.world--;
			cleanItems();
			loadItem();
			updateBoutonWorld();
		}
	}
	
	private void updateBoutonWorld() {
		labelWorld.text = TextManager.translate["World"]+" "+ManagerVars.world;
		
		if(ManagerVars.world == 1) {
			boutonLeft.isEnabled = false;
		}
		else {
			boutonLeft.isEnabled = true;
		}
		
		if(ManagerVars.world == ManagerVars.nbWorld) {
			boutonRight.isEnabled = false;
		}
		else {
			boutonRight.isEnabled = true;
		}
	}
	
	void Update() {
		
		
		// While the packs panel is shown, the clip centre is held at x = 0 so the list cannot
		// drift sideways.
		if(ManagerMenu.instance.PanelToDisplay == ManagerMenu.enumPanelToDisplay.ChallengePacks && draggablePanel != null) {
			
			// avoid draggable panel bug
			if(this.draggablePanel.GetComponent<UIPanel>().clipRange.x != 0) {
				this.draggablePanel.GetComponent<UIPanel>().clipRange = new Vector4(0, this.draggablePanel.GetComponent<UIPanel>().clipRange.y, this.draggablePanel.GetComponent<UIPanel>().clipRange.z, this.draggablePanel.GetComponent<UIPanel>().clipRange.w);
			}
		
		
		}
	}
	 
	public void loadGameScene(GameObject go) {
		// Locked items ignore clicks.
		if(!go.GetComponent<ItemLevel>().doable && !go.GetComponent<ItemLevel>().done) return;
		
		ManagerVars.level = go.GetComponent<ItemLevel>().level;
		ManagerVars.MODE = ManagerVars.MODE_CHALLENGE;
		
		ManagerVars.setWorld(true);
		
		ManagerVars.sceneToLoad = "Game";
		ManagerVars.loadNextScene();
	}
}
