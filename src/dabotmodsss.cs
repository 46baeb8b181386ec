/*
 * Plugin that changes how game AI bots behave according to a configurable difficulty, reading and
 * writing private AI fields through Traverse. Projectiles are registered into flying, which
 * dodgeorcatchh checks to make a bot jump or raise its hands. Raised hands stay in handsup until
 * beforedabotthinkk clears them, and caught reads that set. mayfirechargee stores an allowed
 * shooter in firing, which justfiredd turns into a cooldown timestamp, so these two must run in
 * that order. Hazards and killing floors are collected into lists that the movement checks scan
 * each time.
 */
using BepInEx;
using BepInEx.Configuration;
using HarmonyLib;
using UnityEngine;

namespace soloaibots
{
	public enum botdifficulty
	{
		easy = 0,
		normal = 1,
		hard = 2
	}

	[BepInPlugin("soloaibots", "StickBots", "1.0.0")]
	public class dabotmodsss : BaseUnityPlugin
	{
		public static dabotmodsss instance;
		public ConfigEntry<botdifficulty> howhard;
		Dictionary<Component, Controller> flying = new();
		HashSet<AI> handsup = new();
		Dictionary<Controller, float> lastshot = new();
		Controller firing;
		List<Component> hazards = new(), floors = new();

		void Awake()
		{
			instance = this;
			howhard = Config.Bind("bots", "difficulty", botdifficulty.normal);
			new Harmony("soloaibots").PatchAll();
		}

		/// <summary>
		/// Difficulty as an index 0 to 2, used to scale timings and pick from arrays.
		/// </summary>
		int hard => (int)howhard.Value;

		static Traverse brain(AI ai, string field) => Traverse.Create(ai).Field(field);

		static Component target(AI ai) => brain(ai, "targetInformation").GetValue<Component>();

		static bool near(Component thing, Vector3 spot) => (thing.transform.position - spot).magnitude < 3;

		/// <summary>
		/// Targets the nearest living character other than the bot itself, measured by
		/// straight-line distance.
		/// </summary>
		public void redodatarget(AI ai, ref CharacterInformation targetInformation) =>
			targetInformation = FindObjectsOfType<CharacterInformation>().Where(c => !c.isDead && c.gameObject != ai.gameObject)
				.MinBy(c => (c.transform.position - ai.transform.position).magnitude);

		public void somebodydied(Controller controller)
		{
			foreach (var ai in FindObjectsOfType<AI>().Where(ai => target(ai)?.gameObject == controller.gameObject))
			{
				brain(ai, "targetInformation").SetValue(null);
				brain(ai, "reactionCounter").SetValue(0f);
			}
		}

		/// <summary>
		/// Easy gives 0.8, normal 0.55 and hard 0.3, so harder bots react sooner.
		/// </summary>
		public void tunadabot(AI ai) => brain(ai, "reactionTime").SetValue(.8f - hard * .25f);

		public float howgooditisatmath(AI ai) => new[] { 1.5f, 1f, .7f }[hard];

		public void ohnoabulletsss(RayCastForward bullet) => flying[bullet] = null;
		/// <summary>
		/// The thrower is stored so the bot that threw a weapon cannot catch it.
		/// </summary>
		public void ohnoaweaponn(WeaponPickUp weapon, Controller thrower) => flying[weapon] = thrower;
		public void ohnoaspearr(ThrownWeapon spear) => flying[spear] = null;

		public void dodgeorcatchh(AI ai)
		{
			// Destroyed Unity objects test false and are pruned; ToList lets the dictionary change
			// during the loop.
			foreach (var thing in flying.Keys.ToList())
				if (!thing)
					flying.Remove(thing);
			var me = ai.GetComponent<Controller>();
			// Easy bots never react; a projectile within 3 units makes normal bots jump and hard
			// bots raise their hands.
			if (howhard.Value == botdifficulty.easy || !flying.Keys.Any(thing => near(thing, me.transform.position)))
				return;
			if (howhard.Value == botdifficulty.normal)
				me.Jump(false, true);
			else
				handsup.Add(ai);
		}

		public void beforedabotthinkk(AI ai) => handsup.Remove(ai);

		public bool catchtheweaponn(WeaponPickUp weapon, Collision collision) => caught(weapon, collision.gameObject);
		public bool catchthespearr(ThrownWeapon spear, RaycastHit hit) => caught(spear, hit.transform.gameObject);

		bool caught(Component thing, GameObject hit)
		{
			// A catch needs the hit object to have raised hands and not be the thrower; the thrown
			// object is then destroyed.
			if (!handsup.Contains(hit.GetComponent<AI>()) || flying.GetValueOrDefault(thing)?.gameObject == hit)
				return false;
			Destroy(thing.gameObject);
			return true;
		}

		public void afterdabotthinkk(AI ai, Transform aimer, Transform head)
		{
			if (target(ai))
				aimer.forward = (target(ai).transform.position - head.position).normalized;
		}

		public bool mayifiree(Fighting fighting)
		{
			var ai = fighting.GetComponent<AI>();
			// Non-AI fighters always fire; a bot fires only when its aim direction is within 0.2
			// of the unit vector toward its target.
			return !ai || target(ai) && (brain(ai, "aimer").GetValue<Transform>().forward - (target(ai).transform.position - brain(ai, "head").GetValue<Transform>().position).normalized).magnitude < .2f;
		}

		public bool mayfirechargee(Fighting fighting)
		{
			var me = fighting.GetComponent<Controller>();
			// Players always pass; bots wait 2/(hard+1) seconds, so 2 s on easy and about 0.67 s
			// on hard, and the -9 default lets a first shot through.
			return firing = !me.isAI || Time.time - lastshot.GetValueOrDefault(me, -9f) >= 2f / (hard + 1) ? me : null;
		}

		public void justfiredd()
		{
			if (firing)
				lastshot[firing] = Time.time;
			firing = null;
		}

		public void blackholesarenofun(BlackHole hole) => hazards.Add(hole);
		public void ohnoabombbb(BombSpawn bomb) => hazards.Add(bomb);
		public void ohnoaspikee(TriggerDamage spikes) => hazards.Add(spikes);
		public void ohnoalaserr(LaserRaycast laser) => hazards.Add(laser);

		public void stayawayfromhazardss(AI ai, float velocity)
		{
			var me = ai.transform.position;
			// A positive product means the bot is moving toward a hazard within 3 units along z,
			// so it reverses.
			if (hazards.Any(h => h && near(h, me) && (h.transform.position.z - me.z) * velocity > 0))
				ai.GetComponent<Controller>().Move(-velocity);
		}

		public void ohnothathurt(KillingFloor floor) => floors.Add(floor);

		public void stayoffthevoidd(AI ai, float velocity)
		{
			var me = ai.GetComponent<Controller>();
			// A killing floor 0 to 3 units below the bot makes it jump and reverse direction.
			if (floors.Any(f => f && me.transform.position.y - f.transform.position.y is > 0 and < 3))
			{
				me.Jump(false, true);
				me.Move(-velocity);
			}
		}
	}
}
