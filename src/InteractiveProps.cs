using UnityEngine;

/// <summary>
/// A breakable prop of the backdrop; ChangeWinMaterial adds it to each child it matches by name.
/// </summary>
public class InteractiveProps : MonoBehaviour {

	private bool broken;

	// Windows, plants, cats and birds have trigger colliders.
	void OnTriggerEnter(Collider other)
	{
		Hit(other.gameObject);
	}
	
	// The bucket's collider is solid.
	void OnCollisionEnter(Collision collision)
	{
		Hit(collision.gameObject);
	}
	
	void Hit(GameObject ball)
	{
		// Only a PlayerBall breaks a prop, and only once.
		if(broken || !ball.CompareTag("PlayerBall"))
			return;
		
		string propName = gameObject.name;
		// Buckets and scooters take the hit without breaking.
		if(!propName.Contains("win") && !propName.Contains("plant") && !propName.Contains("cat") && !propName.Contains("bird"))
			return;
		
		broken = true;
		ChangeWinMaterial props = transform.parent.gameObject.GetComponent<ChangeWinMaterial>();
		GameObject particle = props.birdParticle;
		if(propName.Contains("win"))
			particle = props.glassParticle;
		else if(propName.Contains("plant"))
			particle = props.potParticle;
		else if(propName.Contains("cat"))
			particle = props.catParticle;
		
		Instantiate(particle, transform.position, Quaternion.identity);
		renderer.enabled = false;
		
		AchievementController achievements = GameObject.FindGameObjectWithTag("AchievementsController").GetComponent<AchievementController>();
		if(propName.Contains("bird"))
		{
			achievements.SetCurrentAchievementStatus("Birdie", 1);
			achievements.SetCurrentAchievementStatus("WingsOnFire", 1);
		}
		if(propName.Contains("cat"))
		{
			achievements.SetCurrentAchievementStatus("BatACat", 1);
			achievements.SetCurrentAchievementStatus("CatLover", 1);
		}
	}
}
