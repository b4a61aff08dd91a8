/*
 * Checks the level's spawning and scoring over time: which clones appear while playing, how they
 * are placed relative to each other and to the arrow's queue, that the clone count stops changing
 * after an obstacle hit, and how much the score grows per step. Clones are found by the engine's
 * (Clone) name suffix through Session.Clones.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RunTests
{
	/// <summary>
	/// Totals the clones of the eight spawnable prefabs, so the count can be compared before and
	/// after a hit.
	/// </summary>
	static int Spawned()
	{
		int count = 0;
		foreach (string name in new[] { "obstacle1", "obstacle2", "obstacle3", "obstacle4", "lava", "smallob1", "ring", "goldenRing" })
		{
			count += Session.Clones(name).Count;
		}
		return count;
	}

	[Fact]
	public void ObstaclesRingsAndSmallObstaclesSpawnOnlyDuringPlay()
	{
		GameObject player = Session.Game();
		Host.Run(2.2f);
		arrowscript arrow = Object.FindObjectOfType<arrowscript>();
		GameObject first = Session.Clones("obstacle1")[0];
		// The first obstacle sits at the head of the arrow's mountainsq queue; raising it 3 units
		// tilts the arrow upward, and destroying it empties the queue within two frames.
		Assert.Same(first.transform, arrow.mountainsq.Peek());
		first.transform.position += new Vector3(0f, 3f, 0f);
		Host.Run(Host.Frame);
		Assert.InRange(arrow.transform.rotation.eulerAngles.z, 1f, 89f);
		Object.Destroy(first);
		Host.Run(2 * Host.Frame);
		Assert.Empty(arrow.mountainsq);
		Host.Run(2.5f);
		// Obstacles that join the queue later lie ahead of the arrow's x.
		Assert.True(arrow.mountainsq.Peek().position.x > arrow.transform.position.x);
		Assert.NotEmpty(Session.Clones("smallob1"));

		List<GameObject> rings = Session.Clones("ring");
		rings.AddRange(Session.Clones("goldenRing"));
		rings.Sort((a, b) => a.transform.position.x.CompareTo(b.transform.position.x));
		// Sorted by x, neighbouring rings differ in y by exactly 0.5 and stay within -2 to 2.
		for (int i = 1; i < rings.Count; i++)
		{
			Assert.Equal(0.5f, System.Math.Abs(rings[i].transform.position.y - rings[i - 1].transform.position.y));
			Assert.InRange(rings[i].transform.position.y, -2f, 2f);
		}

		Session.Hit(player, Session.Spawner.obstacle2);
		int spawned = Spawned();
		Host.Run(5f);
		// After the obstacle2 hit, the total clone count stays the same for five seconds.
		Assert.Equal(spawned, Spawned());
	}

	[Fact]
	public void EveryObstacleOneButTheFirstComesWithLavaThreeAhead()
	{
		Session.Game();
		HashSet<GameObject> seen = new HashSet<GameObject>();
		int withLava = 0, without = 0;
		// Runs thirty seconds in 0.1 s steps; the seen set counts each obstacle once, and exactly
		// one obstacle may lack a lava clone at exactly x + 3.
		for (int i = 0; i < 300; i++)
		{
			Host.Run(0.1f);
			foreach (GameObject obstacle in Session.Clones("obstacle1"))
			{
				if (!seen.Add(obstacle)) continue;
				if (Session.Clones("lava").Exists(l => l.transform.position.x == obstacle.transform.position.x + 3)) withLava++;
				else without++;
			}
		}
		Assert.Equal(1, without);
		Assert.True(withLava > 0);
	}

	[Fact]
	public void ScoreAddsTheSpeedAsAnIntTimesTheComboAndTheTextCountsUp()
	{
		GameObject player = Session.Game();
		ScoreManager scores = ScoreManager.Instance;
		Host.Run(1f);
		int score = scores.GetCurrentScore();
		// The first second gives at least five score steps of 7, and 7 is the forward speed of 7.5
		// truncated. The displayed number counts up, so it may trail the score by one step.
		Assert.True(score >= 35 && score % 7 == 0);
		Assert.Equal(score, scores.GetBestScore());
		Assert.InRange(int.Parse(GameObject.Find("score").GetComponent<TextMesh>().text), score - 7, score);

		Session.Hit(player, Session.Spawner.powerups[(int)PowerupManager.PowerupType.COMBO25X]);
		score = scores.GetCurrentScore();
		Host.Run(1f);
		// With the 25x combo each step adds 187 (7.5 × 25 = 187.5, truncated), and with 50x each
		// step adds 375 (7.5 × 50).
		Assert.True(scores.GetCurrentScore() > score && (scores.GetCurrentScore() - score) % 187 == 0);
		Host.Run(5f);
		Session.Hit(player, Session.Spawner.powerups[(int)PowerupManager.PowerupType.COMBO50X]);
		score = scores.GetCurrentScore();
		Host.Run(1f);
		Assert.True(scores.GetCurrentScore() > score && (scores.GetCurrentScore() - score) % 375 == 0);

		int best = scores.GetCurrentScore();
		// Restart lowers the current score but keeps the best score.
		GameManager.Instance.Restart();
		Host.Run(0.5f);
		Assert.True(ScoreManager.Instance.GetCurrentScore() < best);
		Assert.Equal(best, ScoreManager.Instance.GetBestScore());
	}
}
