/*
 * Checks world behaviour against small hand-built objects: GravityScript moving a body toward a
 * Terrain or Dirt box, MyDetonator cloning an explosion prefab, StaticVariables.resetValues, and
 * bearanimations cycling a bear's clips. Gravity checks compare positions after single frames,
 * where a body moves by 15 × 0.02 = 0.3 units. The other checks advance time with GameScene.RunFor
 * and sample between events.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Gravity, the explosion, the round reset and the bear's animation.
/// </summary>
public class WorldTests : SceneTest
{
	/// <summary>
	/// Places a 10 × 1 × 10 Terrain box at the origin and a Dirt box at x 50, both tagged and on
	/// layer 8, then a body carrying GravityScript at height y above the origin.
	/// </summary>
	static GravityScript Body(float y)
	{
		foreach (string tag in new[] { "Terrain", "Dirt" })
		{
			GameObject ground = new GameObject(tag) { tag = tag, layer = 8 };
			ground.AddComponent<BoxCollider>().size = new Vector3(10, 1, 10);
			ground.transform.position = new Vector3(tag == "Terrain" ? 0 : 50, 0, 0);
		}
		GameObject body = new GameObject("Body");
		body.transform.position = new Vector3(0, y, 0);
		return body.AddComponent<GravityScript>();
	}

	[Fact]
	public void GravityKeepsTheBodyOnTheTerrain()
	{
		// Below the terrain the body rises 0.3 in one frame, from -2 to -1.7; from 5, above it, it
		// falls to 4.7.
		GravityScript body = Body(-2f);
		body.canUseGravity = true;
		Host.Frame();
		Assert.Equal(-2f + 15f * 0.02f, body.transform.position.y, 4);

		body.transform.position = new Vector3(0, 5, 0);
		Host.Frame();
		Assert.Equal(5f - 15f * 0.02f, body.transform.position.y, 4);

		// At 0.3 the body is left where it is.
		body.transform.position = new Vector3(0, 0.3f, 0);
		Host.Frame();
		Assert.Equal(0.3f, body.transform.position.y, 4);

		// With gravity off, nothing moves the body, even below the ground.
		body.canUseGravity = false;
		body.transform.position = new Vector3(0, -2, 0);
		Host.Frame();
		Assert.Equal(-2f, body.transform.position.y);
	}

	[Fact]
	public void ADeadBodyRisesOnlyOffDirt()
	{
		// A dead body over the terrain stays at -2 before its offset is set.
		GravityScript body = Body(-2f);
		body.isDead = true;
		Host.Frame();
		Assert.Equal(-2f, body.transform.position.y);

		// An offset of 50 on x, where the Dirt box lies, makes the body rise and fall 0.3 per
		// frame like a living body.
		body.deadOriginOffset = new Vector3(50, 0, 0);
		Host.Frame();
		Assert.Equal(-2f + 15f * 0.02f, body.transform.position.y, 4);

		body.transform.position = new Vector3(0, 5, 0);
		Host.Frame();
		Assert.Equal(5f - 15f * 0.02f, body.transform.position.y, 4);
	}

	[Fact]
	public void AnExplosionIsAClonedDetonatorThatLastsFiveSeconds()
	{
		GameObject prefab = new GameObject("Explosion");
		prefab.AddComponent<Detonator>().detail = 0.2f;
		MyDetonator detonator = new GameObject("Detonators").AddComponent<MyDetonator>();
		detonator.currentDetonator = prefab;
		detonator.explosionposition = new Vector3(1, 2, 3);
		detonator.makeExplosion();

		// The clone stands at the requested position with detail 1, while the prefab keeps 0.2.
		GameObject clone = GameObject.Find("Explosion(Clone)");
		Assert.Equal(new Vector3(1, 2, 3), clone.transform.position);
		Assert.Equal(1f, clone.GetComponent<Detonator>().detail);
		Assert.Equal(0.2f, prefab.GetComponent<Detonator>().detail);
		// The clone survives 4.9 seconds and is gone by 5.1, while the prefab itself stays.
		GameScene.RunFor(4.9f);
		Assert.NotNull(GameObject.Find("Explosion(Clone)"));
		GameScene.RunFor(0.2f);
		Assert.Null(GameObject.Find("Explosion(Clone)"));
		Assert.NotNull(GameObject.Find("Explosion"));
	}

	[Fact]
	public void ResetValuesResetsTheRoundAndKeepsTheSettings()
	{
		// Round values are moved away from their starts and settings are flipped, so the call
		// shows which ones it restores.
		StaticVariables.timeFloat = 3;
		StaticVariables.score = 70;
		StaticVariables.hurdlecrossed = 4;
		StaticVariables.mHealth = 10;
		StaticVariables.isHorseDead = StaticVariables.game_Pause = StaticVariables.hurdleTouched = true;
		StaticVariables.iseffects = StaticVariables.isSound = StaticVariables.soundsEnabled = false;
		StaticVariables.isGameOver = StaticVariables.isJumpButton = StaticVariables.isBabyFound = true;
		StaticVariables.resetValues();

		// The round returns to 60 seconds, zero score and hurdles, 100 health and cleared flags;
		// the sound and effect settings and the game-over, jump-button and baby-found flags keep
		// their set values.
		Assert.Equal(60f, StaticVariables.timeFloat);
		Assert.Equal(0, StaticVariables.score + StaticVariables.hurdlecrossed);
		Assert.Equal(100, StaticVariables.mHealth);
		Assert.False(StaticVariables.isHorseDead || StaticVariables.game_Pause || StaticVariables.hurdleTouched);
		Assert.False(StaticVariables.iseffects || StaticVariables.isSound || StaticVariables.soundsEnabled);
		Assert.True(StaticVariables.isGameOver && StaticVariables.isJumpButton && StaticVariables.isBabyFound);
	}

	[Fact]
	public void TheBearLoopsItsClipsAndRoarsWithEffectsOn()
	{
		GameObject elephantSound = new GameObject("ElephantSound");
		elephantSound.AddComponent<AudioSource>();
		GameObject bear = new GameObject("Bear");
		Animation animation = bear.AddComponent<Animation>();
		animation.AddClip(new AnimationClip { length = 1f }, "butting_heads");
		animation.AddClip(new AnimationClip { length = 0.5f }, "surprised");
		animation.AddClip(new AnimationClip { length = 2f }, "roar");
		animation.Play("butting_heads");
		bear.AddComponent<bearanimations>();

		// The first 0.25 seconds shifts sampling to mid-step, so checks fall at 0.75, 1.25 and so
		// on up to 4.75 seconds; with clips of 1, 0.5 and 2 seconds, that gives butting_heads,
		// surprised, four samples of roar (1.5 to 3.5), butting_heads twice, then surprised again.
		GameScene.RunFor(0.25f);
		string[] expected = { "butting_heads", "surprised", "roar", "roar", "roar", "roar", "butting_heads", "butting_heads", "surprised" };
		for (int i = 0; i < expected.Length; i++)
		{
			// Read before each step, the sound is silent at 0.25, 0.75 and 1.25 seconds and plays
			// from 1.75 on, after roar has begun at 1.5.
			Assert.Equal(i > 2, elephantSound.audio.isPlaying);
			GameScene.RunFor(0.5f);
			Assert.True(animation.IsPlaying(expected[i]), expected[i]);
		}
	}
}
