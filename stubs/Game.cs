// Stand-in for Stick Fight: The Game.
using UnityEngine;

public class Controller : Component
{
	public bool isAI;
	public void Move(float direction) => transform.position.z += direction * Time.deltaTime;
	public void Jump(bool held, bool force) => transform.position.y++;
}

public class CharacterInformation : Component { public bool isDead; }
public class HealthHandler : Component { public void Die() => GetComponent<CharacterInformation>().isDead = true; }
public class Fighting : Component { public int attacks; public void Attack() => attacks++; }

public class AI : Component
{
	CharacterInformation targetInformation;
	Transform aimer, head;
	float reactionTime, reactionCounter, velocity;

	void Start() { head = transform; aimer = new(); SetStats(); }

	void SetStats() { }

	public void Update()
	{
		if (!targetInformation)
			return;
		velocity = Math.Sign(targetInformation.transform.position.z - transform.position.z);
		GetComponent<Controller>().Move(velocity);
		if ((reactionCounter += Time.deltaTime) < reactionTime)
			return;
		GetComponent<Fighting>().Attack();
		reactionCounter = 0;
	}
}

public class RayCastForward : Component { void Start() { } }
public class ThrownWeapon : Component { void Start() { } public void Stick(RaycastHit hit) => hit.transform.GetComponent<HealthHandler>().Die(); }
public class WeaponPickUp : Component { public void Throw(Controller d) { } public void OnCollisionEnter(Collision collision) => collision.gameObject.GetComponent<HealthHandler>().Die(); }
public class BlackHole : Component { void Start() { } }
public class BombSpawn : Component { void Start() { } }
public class LaserRaycast : Component { void Start() { } }
public class KillingFloor : Component { void Start() { } }
public class TriggerDamage : Component { void Awake() { } }
