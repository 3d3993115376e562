/*
 * Moves and grows a wave object. Setup must run first: it places the wave at source and picks a
 * target 0.125 further along the player's path. Each Wave call moves the wave toward that target
 * and starts a scale-up. FullWave grows it larger, and Destroy removes it.
 */
using UnityEngine;

public class WaveAttack : MonoBehaviour {
	public Transform source;
	public CharacterClass playerOne;
	public Transform target;
	private Vector3 targetOnPath;
	public bool isInitial;
	private float speed = 3.0f;
	
	void Start()
	{
		if(audio.clip != null && !isInitial)
			audio.Play();
	}
	
	public void Setup()
	{
		playerOne = FindObjectOfType(typeof(CharacterClass)) as CharacterClass;
		transform.position = source.transform.position;
		// The target is fixed at Setup time and does not follow the player afterward.
		targetOnPath = iTween.PointOnPath(playerOne.controlsPath, playerOne.pathPercent + 0.125f);
	}
	
	public void Wave()
	{
		transform.LookAt(targetOnPath);
		// Each call covers 1.5 × deltaTime of the distance that remains, so the wave slows as it
		// gets closer.
		transform.position = Vector3.Lerp(transform.position, targetOnPath, Time.deltaTime * 1.5f);
		// Each call starts a new ScaleTo from the current scale: ×2 on X and Z and ×1.5 on Y over
		// 3 s.
		iTween.ScaleTo(gameObject, new Vector3(gameObject.transform.localScale.x * 2, gameObject.transform.localScale.y*1.5f, gameObject.transform.localScale.z * 2), speed);
	}
	
	public void FullWave()
	{
		iTween.ScaleTo(gameObject, new Vector3(gameObject.transform.localScale.x * 5, gameObject.transform.localScale.y * 5, gameObject.transform.localScale.z *5), speed*2);
	}
	
	public void Destroy()
	{
		Destroy(gameObject);
	}
}
