using UnityEngine;

/// <summary>
/// The player prefab the menu hands on (CameraControl.player, Buttons.player): the kitty tagged "Player"
/// with its body, its "NK_Armature" collider, the weapon collider, a weapon of each kind and tier, arm
/// pieces, fur and eyes, and the nine particle prefabs in CharacterClass's order. It is kept across
/// scene loads: the menu makes it before a level loads, and the level plays with it. Art is blank.
/// </summary>
public static class Player
{
	public static GameObject Prefab()
	{
		GameObject p = Build.Prefab("Player", "Player");
		p.Add<DontDestroy>();
		Rigidbody body = p.Add<Rigidbody>();
		body.freezeRotation = true;
		p.Add<BoxCollider>().size = new Vector3(0.6f, 1f, 0.6f);
		p.Add<Animation>();
		p.Add<AudioSource>();
		CharacterClass kitty = p.Add<CharacterClass>();
		kitty.GameAsset = Build.Character;
		kitty.characterSounds = Build.Obj("Sounds", p).Add<AudioSource>();
		GameObject armature = Build.Obj("NK_Armature", p);
		armature.Add<BoxCollider>().size = new Vector3(0.6f, 0.5f, 0.6f);
		GameObject weaponHolder = Build.Obj("Weapons", p);
		kitty.weapons = weaponHolder.Add<BoxCollider>();
		kitty.weapons.isTrigger = true;
		kitty.clawWeapons = Weapons("Claw", p);
		kitty.staffWeapons = Weapons("Staff", p);
		kitty.twinWeapons = Weapons("Twin", p);
		kitty.swordWeapons = Weapons("Sword", p);
		kitty.armPieces = new[] { Build.Quad("ArmPieceLeft", p), Build.Quad("ArmPieceRight", p) };
		kitty.mesh = Build.Quad("KittyMesh", p);
		kitty.kittyMesh = kitty.mesh;
		kitty.leftEye = Build.Quad("LeftEye", p);
		kitty.rightEye = Build.Quad("RightEye", p);
		kitty.spotlight = Build.Obj("Spotlight", p);
		kitty.trails = new[] { Build.Obj("Trail", p).Add<TrailRenderer>() };
		string[] effects = { "death", "hardland", "medland", "slide", "softland", "jump2", "jump1", "run", "armordeath" };
		kitty.particles = new ParticleSystem[effects.Length];
		// The running and sliding dust is kept and moved by CharacterClass itself: it loops.
		for (int i = 0; i < effects.Length; i++) kitty.particles[i] = Effect(effects[i]).GetComponent<ParticleSystem>();
		kitty.particles[3].loop = kitty.particles[7].loop = true;
		kitty.deathParticle = Effect("deathParticle");
		kitty.doubleJumpParticle = Effect("doubleJumpParticle");
		kitty.spawnParticle = Effect("spawnParticle");
		return p;
	}

	/// <summary>A particle effect prefab, with its sound, that removes itself (and what holds it) once it has played.</summary>
	public static GameObject Effect(string name, bool selfDestroy = true)
	{
		GameObject e = Build.Prefab(name);
		e.Add<ParticleSystem>();
		e.Add<AudioSource>().playOnAwake = false;
		if (selfDestroy) e.Add<ParticleSelfDestroy>();
		return e;
	}

	static GameObject[] Weapons(string kind, GameObject p)
	{
		GameObject[] tiers = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			tiers[i] = Build.Quad(kind + (i + 1), p, kind);
			tiers[i].renderer.enabled = false;
		}
		return tiers;
	}
}
