/*
 * Animates a pooled score label: it pops up at a screen point, grows and shrinks, fades out and is
 * pulled toward the HUD score position. setP must run on each reuse, since it stores the base
 * scale, target and start time that every phase measures from. The label goes back to one of three
 * ManagerUI spawners, chosen by isAwesome and then isCombo, when it comes within DIST_NEARING of
 * the target or after timeBeforeDestroy seconds.
 */
using UnityEngine;

public class PointsScript : MonoBehaviour {

	Vector3 to;

	float timeBeforeDestroy = 10;
	float timeStart;
	
	float DIST_NEARING = 1f;
	
	float timeStartAttract = 0.5f;
	float speedAttract = 15;

	public bool isAwesome;
	public bool isCombo;

	float timeStartIncrease = 0.01f;
	float sizeRatioMaxForIncrease = 2;

	Vector3 sizeStart;

	float timeStartDecrease = 0.50f;
	float timeZero = 2;

	float timeAlphaNull = 1;

	// Use this for initialization
	void Start () {
	
	}

	public void setP(Vector3 startPos){

		gameObject.GetComponent<ResizeFontTranslation>().resize();

		sizeStart = transform.localScale;

		to = ManagerUI.instance.positionScore;

		transform.position = new Vector3(ManagerUI.instance.cameraHUD.GetComponent<Camera>().ScreenToWorldPoint(startPos).x, ManagerUI.instance.cameraHUD.GetComponent<Camera>().ScreenToWorldPoint(startPos).y, 0);
		
		timeStart = Timer.getTime();
	}

	void updateAttractForce(){
		
		float diffX = to.x - transform.localPosition.x;
		float diffY = to.y - transform.localPosition.y;
		
		float dist = Mathf.Sqrt((diffX*diffX)+(diffY*diffY));
		
		Vector2 dirV = new Vector2(diffX, diffY);
		dirV.Normalize();
		
		Vector3 pos = transform.localPosition;
		float speed = speedAttract * Time.deltaTime;
		
		// dirV times dist is just the gap, so each frame covers speedAttract*deltaTime of it; at
		// 60 fps that is 25%, slowing as it closes in.
		transform.localPosition = new Vector3(pos.x+(dirV.x*speed*dist), pos.y+(dirV.y*speed*dist), pos.z);
		
	}
	
	bool nearing(){
		
		float diffX = to.x - transform.localPosition.x;
		float diffY = to.y - transform.localPosition.y;
		
		float dist = Mathf.Sqrt((diffX*diffX)+(diffY*diffY));
		
		if(dist < DIST_NEARING){	
			return true;		
		}
		
		return false;
		
	}

	void updateAlpha(){
		// Alpha falls linearly to 0 over timeAlphaNull seconds; at 0.25 s it is 0.75.
		float lerpAlpha = (Timer.getTime()-timeStart)/timeAlphaNull;

		if(lerpAlpha > 1){
			gameObject.GetComponent<UILabel>().alpha = 0;
		}else{
			gameObject.GetComponent<UILabel>().alpha = 1-lerpAlpha;
		}
	}
	
	void updateScale(){

		if(Timer.getTime() - timeStart < timeStartIncrease){

			transform.localScale = new Vector3(sizeStart.x, sizeStart.y, sizeStart.z);

		}else if(Timer.getTime() - timeStart < timeStartDecrease){

			// Runs 0 to 1 over 0.01–0.5 s, so scale climbs from 0 to 2x; at 0.255 s it is 1x.
			float lerp = (Timer.getTime() - (timeStart+timeStartIncrease))/(timeStartDecrease-timeStartIncrease);

			float scale = sizeRatioMaxForIncrease*lerp;

			transform.localScale = new Vector3(sizeStart.x*scale, sizeStart.y*scale, sizeStart.z);
			
		}else if(Timer.getTime() - timeStart < timeZero){

			// Counts down from 1 at 0.5 s to 0 at 2 s; at 1.25 s the label is back at 1x.
			float lerp = 1 - (Timer.getTime() - (timeStart+timeStartDecrease))/(timeZero-timeStartDecrease);
			
			float scale = sizeRatioMaxForIncrease*lerp;
			
			transform.localScale = new Vector3(sizeStart.x*scale, sizeStart.y*scale, sizeStart.z);

		}else{
			transform.localScale = new Vector3(0, 0, 0);
		}


	}

	// Update is called once per frame
	void Update () {

		// Timeout for labels that never reach the target; return skips the rest of the frame.
		if(Timer.getTime() - timeStart > timeBeforeDestroy){
			gameObject.SetActiveRecursively(false);
			
			if(isAwesome){
				ManagerUI.instance.awesomeSpawner.enqueue(gameObject);
			}else if(isCombo){
				ManagerUI.instance.pointsComboSpawner.enqueue(gameObject);
			}else{
				ManagerUI.instance.pointsSpawner.enqueue(gameObject);
			}
			return;
		}

		updateScale();
		
		// The pull starts at 0.5 s, when growth ends, so the label first pops in place.
		if(Timer.getTime() - timeStart > timeStartAttract){
			updateAttractForce();
		}

		if(nearing()){
			
			gameObject.SetActiveRecursively(false);
			
			if(isAwesome){
				ManagerUI.instance.awesomeSpawner.enqueue(gameObject);
			}else if(isCombo){
				ManagerUI.instance.pointsComboSpawner.enqueue(gameObject);
			}else{
				ManagerUI.instance.pointsSpawner.enqueue(gameObject);
			}
			
		}

		updateAlpha();
	}
}
