/*
 * Cross-fades this object's material from the texture it shows to a new one over a given time,
 * driving the shader's "_Blend" float from Timer time each frame. init puts the same texture in
 * both slots; changeFor keeps the previous target as base, sets the new one as overlay and
 * remembers it for the next change.
 */
using UnityEngine;

public class MonkeyChangeTexture : MonoBehaviour {

	Texture2D toTex;

	float timeStartChange;
	float duration;

	float lerp;

	// Use this for initialization
	void Start () {
	
	}

	public void init(Texture2D initTex){
		toTex = initTex;

		gameObject.GetComponent<Renderer>().material.SetFloat("_Blend", 0);
		gameObject.GetComponent<Renderer>().material.SetTexture("_BaseTexture", toTex);
		gameObject.GetComponent<Renderer>().material.SetTexture("_OverlayTexture", toTex); 
		
		lerp = 0;
	}

	public void changeFor(Texture2D newTex, float duration){

		this.duration = duration;
		timeStartChange = Timer.getTime();

		lerp = 0;

		gameObject.GetComponent<Renderer>().material.SetFloat("_Blend", 0);

		// toTex still holds the previous target here, so the fade starts from what is shown; it is
		// overwritten only afterwards.
		gameObject.GetComponent<Renderer>().material.SetTexture("_BaseTexture", toTex);
		gameObject.GetComponent<Renderer>().material.SetTexture("_OverlayTexture", newTex); 
		
		toTex = newTex;

	}
	
	// Update is called once per frame
	void Update () {
		if(Timer.getTime() - timeStartChange < duration){
			
			lerp = (Timer.getTime()-timeStartChange)/duration;
			
			// Remaps linear progress so the blend jumps through the middle: 0.5 becomes 0.7, and
			// above 0.6 it runs at half speed, so 0.8 becomes 0.9 and 1.0 stays 1.0.
			if(lerp > 0.4f && lerp < 0.6f){
				lerp = lerp+0.2f;
			}else if(lerp > 0.6f){
				lerp = 0.8f+(lerp-0.6f)/2f;
			}
			
			gameObject.GetComponent<Renderer>().material.SetFloat("_Blend", lerp);
			
		}else{
			
			gameObject.GetComponent<Renderer>().material.SetFloat("_Blend", 1);
			
		}
	}
}
