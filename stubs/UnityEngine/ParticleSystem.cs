// Stand-in for Unity's ParticleSystem: a plain system that, while playing and emitting, emits a
// burst of particles (once, or again whenever they are gone when it loops) and ages them each
// frame, so that IsAlive turns false once a one-shot burst is over. Nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public struct Particle
		{
			public float lifetime;

			public float startLifetime;

			public Color color;
		}

		public bool playOnAwake = true;

		public bool loop;

		public int burstCount = 5;

		public float startLifetime = 1f;

		public bool enableEmission = true;

		private bool playing;

		private bool emitted;

		private List<Particle> particles = new List<Particle>();

		public int particleCount
		{
			get { return this.particles.Count; }
		}

		public void Play()
		{
			this.playing = true;
			this.emitted = false;
		}

		public void Stop()
		{
			this.playing = false;
		}

		public void Clear()
		{
			this.particles.Clear();
		}

		public bool IsAlive(bool withChildren)
		{
			return this.particles.Count > 0 || (this.playing && this.enableEmission && (this.loop || !this.emitted));
		}

		public int GetParticles(Particle[] buffer)
		{
			int n = System.Math.Min(buffer.Length, this.particles.Count);
			this.particles.CopyTo(0, buffer, 0, n);
			return n;
		}

		public void SetParticles(Particle[] buffer, int size)
		{
			this.particles = new List<Particle>(buffer);
			this.particles.RemoveRange(size, this.particles.Count - size);
		}

		internal override void OnCloned()
		{
			this.particles = new List<Particle>(this.particles);
		}

		internal override void OnActiveChanged(bool active)
		{
			if (active && this.playOnAwake)
			{
				this.Play();
			}
		}

		internal override void EngineTick()
		{
			for (int i = this.particles.Count - 1; i >= 0; i--)
			{
				Particle p = this.particles[i];
				p.lifetime -= Time.deltaTime;
				if (p.lifetime <= 0f)
				{
					this.particles.RemoveAt(i);
				}
				else
				{
					this.particles[i] = p;
				}
			}
			if (this.playing && this.enableEmission && (!this.emitted || (this.loop && this.particles.Count == 0)))
			{
				for (int i = 0; i < this.burstCount; i++)
				{
					Particle p = new Particle();
					p.lifetime = this.startLifetime;
					p.startLifetime = this.startLifetime;
					p.color = Color.white;
					this.particles.Add(p);
				}
				this.emitted = true;
			}
		}
	}
}
