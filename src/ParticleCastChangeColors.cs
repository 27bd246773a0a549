/*
 * Each frame recolours every live particle of this object's ParticleSystem, fading from the colour
 * given to setColor to white.
 */
using UnityEngine;

public class ParticleCastChangeColors : MonoBehaviour {

	Color color;
	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		ParticleSystem ps = (ParticleSystem)GetComponent("ParticleSystem");
		
		ParticleSystem.Particle[] particles = new ParticleSystem.Particle[ps.particleCount];
		
		ps.GetParticles(particles);
		
		for(int i =0; i < particles.Length; i++)
		{

			// Remaining over start lifetime is 1 at birth and 0 at death, so new particles are
			// white and old ones near the set colour.
			float value = particles[i].lifetime/particles[i].startLifetime;

			particles[i].color = Color.Lerp(color, Color.white, value);
			
		}
		
		ps.SetParticles(particles, ps.particleCount);
	}

	public void setColor(Color color){
		this.color = color;
	}
}
