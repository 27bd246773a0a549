using UnityEngine;

public class PackSelectorCamera : MonoBehaviour {
	
	public GameObject itemDone;
	public GameObject itemActual;
	public GameObject itemLocked;
	public GameObject grid;

	public GameObject menuManager;

	public UILabel labelWorld;
	public UILabel labelStats;

	public UISprite bg;

	public bool isLoaded;

	public UIButton boutonLeft;
	public UIButton boutonRight;

	private static PackSelectorCamera _instance;
	public Transform downRightANdroid;
	public Transform downRightIOS;

	public UITable table;
	public UIDraggableCamera cameraDrag;
	
	public static PackSelectorCamera instance
	{
		set{ _instance = value;}        
		get { return _instance; }
	}
	
	public Camera viewCamera;
	
	Spawner spawnerPack;
	
	GameObject doableOne;
	
	bool firstTime;

	void Start(){

		if(_instance == null){
			_instance = this;
		}

		spawnerPack = new Spawner();
		spawnerPack.preloadNumber = 100;
		spawnerPack.obj = itemActual;
		spawnerPack.initialize();
		
		init();

	}
	
	public void init(){

#if (UNITY_ANDROID)
		viewCamera.GetComponent<UIViewport>().bottomRight = downRightANdroid;
#else 
		viewCamera.GetComponent<UIViewport>().bottomRight = downRightIOS;
#endif 

		cleanItems();
		loadItem();
		updateBoutonWorld();
	}

	public void cleanItems(){

		for(int i = grid.transform.GetChildCount()-1; i >= 0 ; i--){
			GameObject go = grid.transform.GetChild(i).gameObject;
			grid.transform.GetChild(i).parent = null;
			go.SetActiveRecursively(false);
			spawnerPack.enqueue(go);
		}


	}

	public void loadItem(){

		isLoaded = false;

		int i = 0;

		int count = 0;

		for(i = 1; i <= ManagerVars.nbLevels; i++){

			GameObject go;

			bool done = false;
			bool doable = false;

			int score = -1;

			if(ManagerVars.world < ManagerVars.maxWorld){

				done = true;
				count++;

			}else if(ManagerVars.world == ManagerVars.maxWorld && i <= ManagerVars.maxLevel){

				done = true;
				count++;

			}else if(ManagerVars.world == ManagerVars.maxWorld && i <= (ManagerVars.maxLevel+1)){

				doable = true;

			}else if(i == 1 && ManagerVars.maxLevel == ManagerVars.nbLevels && ManagerVars.world == ManagerVars.maxWorld+1){

				doable = true;
				count++;

			}

			if(done){

				score = ManagerVars.getScore(ManagerVars.world, i);

			}

			if(done || doable){
				
				go = spawnerPack.dequeue();
				go.SetActiveRecursively(true);
				
				go.transform.parent = grid.transform;
				go.transform.localScale = new Vector3(1, 1, 1);
				go.transform.localPosition = new Vector3(0, 0, 0); 

				if(score == -1){
					score = 0;
				}

				go.GetComponent<UIDragCamera>().draggableCamera = cameraDrag;
				go.GetComponent<ItemLevel>().setValues(i, TextManager.translate["Level"]+" "+i, string.Empty, done, doable, score);
				
			}else{
				
				go = spawnerPack.dequeue();
				go.SetActiveRecursively(true);
				
				go.transform.parent = grid.transform;
				go.transform.localScale = new Vector3(1, 1, 1);
				go.transform.localPosition = new Vector3(0, 0, 0);
				
				go.GetComponent<UIDragCamera>().draggableCamera = cameraDrag;
				go.GetComponent<ItemLevel>().setValues(i, TextManager.translate["Level"]+" "+i, string.Empty, done, doable, -1);
				
			}

			if(doable && ManagerVars.world == ManagerVars.maxWorld){

				doableOne = go;
				firstTime = true;

			}else if(ManagerVars.world != ManagerVars.maxWorld && i == 1){

				viewCamera.GetComponent<UIDraggableCamera>().transform.localPosition = new Vector3(401, 968, 0);
				viewCamera.GetComponent<UIDraggableCamera>().Scroll(-0.1f);
				firstTime = false;
			
			}

		}

		int finalPercentage = count;

		labelStats.GetComponent<UILabel>().text = finalPercentage.ToString()+"%";

		table.repositionNow = true;
		isLoaded = true;

	}

	public void repoItems(){
		grid.GetComponent<UIGrid>().repositionNow = true;
	}

	public void onClickBtnNext(){
		if(ManagerVars.world < ManagerVars.nbWorld){
			ManagerVars.world = ManagerVars.world+1;
			cleanItems();
			loadItem();
			updateBoutonWorld();
		}
	}
	
	public void onClickBtnPrevious(){
		if(ManagerVars.world > 1){
			ManagerVars.world = ManagerVars.world-1;
			cleanItems();
			loadItem();
			updateBoutonWorld();
		}
	}
	
	void updateBoutonWorld(){
		
		labelWorld.text = TextManager.translate["World"]+" "+ManagerVars.world;
		
		if(ManagerVars.world == 1){
			
			boutonLeft.isEnabled = false;
			
		}else{
			
			boutonLeft.isEnabled = true;
			
		}
		
		if(ManagerVars.world == ManagerVars.nbWorld){
			
			boutonRight.isEnabled = false;
			
		}else{
			
			boutonRight.isEnabled = true;
			
		}
		
	}

	void Update(){
		if(firstTime){

			viewCamera.GetComponent<UIDraggableCamera>().transform.localPosition = new Vector3(401, doableOne.transform.localPosition.y+911+200, 0);
			firstTime = false;
			viewCamera.GetComponent<UIDraggableCamera>().Scroll(0.01f);
			
		}
	}
	
	public void loadGameScene(GameObject go){
		
		if(!go.GetComponent<ItemLevel>().doable && !go.GetComponent<ItemLevel>().done){
			return;
		}
		
		ManagerVars.level = go.GetComponent<ItemLevel>().level;
		
		ManagerVars.MODE = ManagerVars.MODE_CHALLENGE;
		ManagerVars.setWorld(true);
		ManagerVars.sceneToLoad = "Game";
		ManagerVars.loadNextScene();
		
	}
	
}
