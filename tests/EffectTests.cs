/*
 * Covers small effects: the monkey's texture cross-fade through its material's _Blend,
 * _BaseTexture and _OverlayTexture; the colour of cast particles; and the delayed star sound.
 * Objects are made directly and driven by Host frames at the default 0.02 s step. Star builds the
 * persistent scene so that SoundManager exists, and the sound checks read names from its oneShots.
 */
using UnityEngine;
using Xunit;

public class EffectTests : GameTest
{
	[Fact]
	public void TheMonkeyBlendsFromItsTextureToTheNewOne()
	{
		Texture2D a = new Texture2D(1, 1), b = new Texture2D(1, 1);
		MonkeyChangeTexture m = new GameObject("monkey", typeof(Renderer)).AddComponent<MonkeyChangeTexture>();
		Material mat = m.GetComponent<Renderer>().material;
		m.init(a);
		Host.Frame();
		Assert.Equal(1, mat.GetFloat("_Blend"));
		m.changeFor(b, 1);
		// changeFor restarts the blend at 0, with the old texture as the base and the new one as
		// the overlay.
		Assert.Equal(0, mat.GetFloat("_Blend"));
		Assert.Same(a, mat.GetTexture("_BaseTexture"));
		Assert.Same(b, mat.GetTexture("_OverlayTexture"));
		Host.RunSeconds(1.1f);
		Assert.Equal(1, mat.GetFloat("_Blend"));
	}

	[Fact]
	public void TheBlendJumpsAheadAndAChangeMidFadeStartsFromTheLastTarget()
	{
		Texture2D a = new Texture2D(1, 1), b = new Texture2D(1, 1), c = new Texture2D(1, 1);
		MonkeyChangeTexture m = new GameObject("monkey", typeof(Renderer)).AddComponent<MonkeyChangeTexture>();
		Material mat = m.GetComponent<Renderer>().material;
		m.init(a);
		m.changeFor(b, 1);
		Host.RunFrames(11);
		// At 0.02 s a frame, 11, 26 and 41 frames (0.22, 0.52 and 0.82 s) give blends of 0.2, 0.7
		// and 0.9, which run ahead of the elapsed time.
		Assert.Equal(0.2f, mat.GetFloat("_Blend"), 3);
		Host.RunFrames(15);
		Assert.Equal(0.7f, mat.GetFloat("_Blend"), 3);
		Host.RunFrames(15);
		Assert.Equal(0.9f, mat.GetFloat("_Blend"), 3);
		// A change at blend 0.9 starts from b, the last target, not from a.
		m.changeFor(c, 1);
		Assert.Same(b, mat.GetTexture("_BaseTexture"));
		Assert.Same(c, mat.GetTexture("_OverlayTexture"));
	}

	[Fact]
	public void CastParticlesTurnFromWhiteToTheSetColourOverTheirLife()
	{
		GameObject go = new GameObject("cast", typeof(ParticleSystem));
		go.AddComponent<ParticleCastChangeColors>().setColor(Color.blue);
		ParticleSystem ps = go.GetComponent<ParticleSystem>();
		ParticleSystem.Particle[] p = new ParticleSystem.Particle[5];
		// The stub system emits its 5 particles, which are still white two frames in.
		Host.RunFrames(2);
		ps.GetParticles(p);
		Assert.Equal(Color.white, p[4].color);
		Host.RunFrames(25);
		ps.GetParticles(p);
		// By this point red has dropped from 1 to 0.5 toward blue. Blue stays 1, since white and
		// blue both have it at 1.
		Assert.Equal(0.5f, p[4].color.r, 3);
		Assert.Equal(1, p[0].color.b);
		Host.RunFrames(24);
		ps.GetParticles(p);
		// Near the end of their one-second life, green is down to 0.02.
		Assert.Equal(0.02f, p[4].color.g, 3);
	}

	[Fact]
	public void AStarSoundPlaysOnceAfterItsDelayFromResetTrue()
	{
		GoodJobStarSound s = Star();
		s.reset(true);
		// Nothing plays within the first 25 frames (0.5 s, the delay); by 55 frames, star2 has
		// played once.
		Host.RunFrames(25);
		Assert.Empty(SoundManager.instance.soundSource.oneShots);
		Host.RunFrames(30);
		Assert.Equal(new[] { "star2" }, SoundManager.instance.soundSource.oneShots.ConvertAll(c => c.name));
	}

	[Fact]
	public void AStarSoundStaysSilentWithoutResetTrue()
	{
		GoodJobStarSound s = Star();
		// Without reset(true), nothing plays over 120 frames, even after reset(false).
		Host.RunFrames(60);
		s.reset(false);
		Host.RunFrames(60);
		Assert.Empty(SoundManager.instance.soundSource.oneShots);
	}

	static GoodJobStarSound Star()
	{
		GameScene.BuildPersistent();
		GoodJobStarSound s = new GameObject("star2").AddComponent<GoodJobStarSound>();
		s.soundType = SoundType.Star2;
		s.delay = 0.5f;
		Host.Frame();
		return s;
	}
}
