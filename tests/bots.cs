/*
 * Drives the bot plugin through the stub arena: each test starts from fresh(normal), with the bot
 * at z 0 and the player at 5, steps AI updates by hand and asserts on moves, attack counts and
 * deaths. Time.time keeps rising across tests.
 */
using Xunit;
using static arena;
using static soloaibots.botdifficulty;

public class bots
{
	public bots() => fresh(normal);

	[Fact]
	public void targeting()
	{
		var near = fighter(-2, true);
		run(2);
		Assert.True(bot.transform.position.z < 0);
		near.GetComponent<HealthHandler>().Die();
		run(3);
		Assert.True(bot.transform.position.z > 0);
	}

	[Fact]
	public void difficulty()
	{
		int first(soloaibots.botdifficulty difficulty)
		{
			fresh(difficulty);
			int frame = 0;
			// Counts frames until the first attack; this returns 1 if the first frame attacks, and
			// 51 when no attack comes within 50.
			while (bot.GetComponent<Fighting>().attacks == 0 && frame++ < 50)
				run(1);
			return frame;
		}
		Assert.True(first(hard) < first(normal) && first(normal) < first(easy));
	}

	[Fact]
	public void dodging()
	{
		spawn<RayCastForward>(1);
		run(1);
		Assert.True(bot.transform.position.y > 0);
		fresh(hard);
		var weapon = spawn<WeaponPickUp>(1);
		var spear = spawn<ThrownWeapon>(1);
		weapon.Throw(player);
		run(1);
		spear.Stick(new() { transform = player.transform });
		spear.Stick(new() { transform = bot.transform });
		weapon.OnCollisionEnter(new() { gameObject = bot.gameObject });
		Assert.True(player.GetComponent<CharacterInformation>().isDead && !spear && !weapon);
	}

	[Fact]
	public void aiming()
	{
		var gun = bot.GetComponent<Fighting>();
		gun.Attack();
		UnityEngine.Time.time += 2;
		run(1);
		gun.Attack();
		gun.Attack();
		UnityEngine.Time.time += 2;
		gun.Attack();
		Assert.Equal(2, gun.attacks);
		gun = player.GetComponent<Fighting>();
		gun.Attack();
		gun.Attack();
		Assert.Equal(2, gun.attacks);
	}

	[Fact]
	public void hazards()
	{
		spawn<BlackHole>(2);
		spawn<KillingFloor>(0, -2);
		// Move steps at most 0.1 per frame, so 30 frames could carry the bot up to 3 units, past
		// the black hole at z 2.
		run(30);
		Assert.True(bot.transform.position.z < 2 && bot.transform.position.y > 0);
	}
}
