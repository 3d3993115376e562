using UnityEngine;

public class WordSpell : MonoBehaviour {

	public Settings gameSettings;
	public Alphabet alphabet;
	public Alphabet temp;
	public string word;
	
	private float scale;
	private float letter_scale;

	// Use this for initialization
	public void Start () {
		word = GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>().GetName();
		scale = 1.6f;
		letter_scale = 0.8f;
		
		if(word.Length < 15)
		{
			for(int i = 0; i < word.Length;i++)
			{
				// Letters are spaced 1/1.6 = 0.625 apart, so the letter at i = 4 sits 2.5 units
				// right of the template.
				Vector3 here = new Vector3(alphabet.transform.position.x + i/scale,alphabet.transform.position.y, 
					alphabet.transform.position.z);
				temp = Instantiate(alphabet, here, alphabet.transform.localRotation) as Alphabet;
				// Only letters inside the world X window 34–44 are drawn, so the part of a long
				// line past it is invisible.
				if(temp.transform.position.x > 44f || temp.transform.position.x < 34f)
				{
					temp.renderer.enabled = false;
				}
				else
				{
					temp.renderer.enabled = true;
				}
				// The letters are made almost flat, with a depth of 0.01.
				temp.transform.localScale = new Vector3(letter_scale,letter_scale,.01f);
				temp.setChar(word[i]);
				
			}
		}
		else
		{
			for(int i = 0; i < 15;i++)
			{
				Vector3 here = new Vector3(alphabet.transform.position.x + i/scale,alphabet.transform.position.y + 0.4f, 
					alphabet.transform.position.z);
				temp = Instantiate(alphabet, here, alphabet.transform.localRotation) as Alphabet;
				if(temp.transform.position.x > 44f || temp.transform.position.x < 34f)
				{
					temp.renderer.enabled = false;
				}
				else
				{
					temp.renderer.enabled = true;
				}
				temp.transform.localScale = new Vector3(letter_scale,letter_scale,.01f);
				temp.setChar(word[i]);
				
			}
			// The second line starts again at the template's X, using i - 15 as its position.
			for(int i = 15; i < word.Length;i++)
			{
				Vector3 here = new Vector3(alphabet.transform.position.x + (i - 15)/scale,alphabet.transform.position.y - 0.4f, 
					alphabet.transform.position.z);
				temp = Instantiate(alphabet, here, alphabet.transform.localRotation) as Alphabet;
				if(temp.transform.position.x > 44f || temp.transform.position.x < 34f)
				{
					temp.renderer.enabled = false;
				}
				else
				{
					temp.renderer.enabled = true;
				}
				temp.transform.localScale = new Vector3(letter_scale,letter_scale,.01f);
				temp.setChar(word[i]);
				
			}
		}
	}
}
