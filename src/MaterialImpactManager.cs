using UnityEngine;

/// <summary>
/// The bullet hit sound of one physic material.
/// </summary>
[System.Serializable]
public class MaterialImpact
{
	public PhysicMaterial physicMaterial;
	public AudioClip bulletHitSound;
}

/// <summary>
/// Picks the sound a bullet makes on a material, from the manager placed in the scene.
/// </summary>
[System.Serializable]
public class MaterialImpactManager : MonoBehaviour
{
	public MaterialImpact[] materials;
	public AudioClip defaultBulletHitSound;

	public static AudioClip GetBulletHitSound(PhysicMaterial material)
	{
		MaterialImpactManager manager = (MaterialImpactManager)FindObjectOfType(typeof(MaterialImpactManager));
		if (!manager)
			return null;
		foreach (MaterialImpact impact in manager.materials)
		{
			if (impact.physicMaterial == material)
				return impact.bulletHitSound;
		}
		return manager.defaultBulletHitSound;
	}
}
