// Plays the hosts' part: loads StickBots as BepInEx does, then runs an arena.
using soloaibots;
using UnityEngine;
using static UnityEngine.Object;

/// <summary>
/// Set by fresh and reused by the tests; each fresh call replaces both.
/// </summary>
public static class arena
{
	public static Controller bot, player;

	/// <summary>
	/// The position is set before AddComponent, so any Awake or Start hook the component runs
	/// already sees it.
	/// </summary>
	public static T spawn<T>(float z, float y = 0) where T : Component, new()
	{
		var g = new GameObject();
		g.transform.position = new(0, y, z);
		return g.AddComponent<T>();
	}

	public static Controller fighter(float z, bool ai)
	{
		var g = spawn<CharacterInformation>(z).gameObject;
		g.AddComponent<HealthHandler>();
		g.AddComponent<Fighting>();
		var c = g.AddComponent<Controller>();
		// This assignment inside the condition stores isAI, and only AI fighters get an AI
		// component.
		if (c.isAI = ai)
			g.AddComponent<AI>();
		return c;
	}

	public static void fresh(botdifficulty difficulty)
	{
		foreach (var g in FindObjectsOfType<GameObject>())
			Destroy(g);
		(dabotmodsss.instance ?? new GameObject().AddComponent<dabotmodsss>()).howhard.Value = difficulty;
		bot = fighter(0, true);
		player = fighter(5, false);
	}

	public static void run(int frames)
	{
		// Each frame adds deltaTime to Time.time, so 60 frames advance 6 seconds, and calls Update
		// directly on every AI not destroyed.
		for (; frames > 0; frames--, Time.time += Time.deltaTime)
			foreach (var ai in FindObjectsOfType<AI>())
				ai.Update();
	}

	public static void Main(string[] args)
	{
		// args[0] must name a botdifficulty member, or Enum.Parse throws.
		fresh(Enum.Parse<botdifficulty>(args[0]));
		fighter(10, true);
		spawn<BlackHole>(7.5f);
		spawn<KillingFloor>(0, -2);
		spawn<RayCastForward>(-1);
		run(60);
		player.GetComponent<HealthHandler>().Die();
		run(60);
		foreach (var b in FindObjectsOfType<AI>())
			Console.WriteLine($"bot at {b.transform.position.z:0.0}: {b.GetComponent<Fighting>().attacks} attacks, alive: {!b.GetComponent<CharacterInformation>().isDead}");
	}
}
