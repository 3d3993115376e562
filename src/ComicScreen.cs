/*
 * Each frame the renderer shows comic[count]; NextComic and PrevComic step count while keeping it
 * inside the array.
 */
using UnityEngine;

public class ComicScreen : MonoBehaviour {
	public Material[] comic;
	public int count;
	public void NextComic(){
		if(count < comic.Length - 1)
			count++;
	}

	public void PrevComic(){
		if(count > 0)
			count--;
	}

	// Update is called once per frame
	void Update () {
		renderer.material = comic[count];
	}
	
}
