using UnityEngine;

public class Alphabet : MonoBehaviour
{
    //The Font this class works off of.
    public Material[] alphabet;
    
    private int convert;
    
    //This is used on alphabet blocks so that they can choose the correct texture
    //to display, just takes a character, converts into all lowercase so
    //that an ascii to index to correct character + color works
    //proper, dependa on theh alphabet selected.
    public void setChar(char character)
    {
        //lowercase it for ascii conversions
        character = char.ToLower(character);
        
        if (character != ' ')
        {
            convert = character;
            // The index is the character code minus 97, so 'a' is 0. Anything other than a letter
            // or a space gives an index outside the array.
            GetComponent<Renderer>().material = alphabet[convert - 97];
        }
        else
        {
            //White space - hide the block.
            GetComponent<Renderer>().enabled = false;
        }
    }
}
