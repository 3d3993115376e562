/*
 * Switches the map selection by name: the matching MapSelect gets Select and shows its button with
 * its down material, while the other four get Deselect and have their mouseClicked flags cleared.
 * Names are compared exactly, and a name matching none of the five changes nothing.
 */
using UnityEngine;

public class MapControl : MonoBehaviour {
    public MapSelect bamboo;
    public MapSelect dojo;
    public MapSelect midnight;
    public MapSelect cave;
    public MapSelect volcano;

    /// <summary>
    /// The chosen selector's own mouseClicked flag is left as it is; MapSelect sets it in Start and
    /// OnMouseDown, but PickThisMap does not.
    /// </summary>
    public void Select(string name){
        // this is ugly.
        if (name == "Bamboo") {
            bamboo.Select();
            // Deselect hides an unlocked selector's button but shows a locked one with its locked
            // material.
            dojo.Deselect();
            midnight.Deselect();
            cave.Deselect();
            volcano.Deselect();
            // Set after Select because Select only enables the renderer, so this gives the chosen
            // button its pressed look.
            bamboo.button.renderer.material = bamboo.down;
            // Clearing the others' flags lets their hover and exit handlers show and hide their
            // buttons again.
            volcano.mouseClicked = false;
            cave.mouseClicked = false;
            midnight.mouseClicked = false;
            dojo.mouseClicked = false;
        }
        // The later blocks repeat the same pattern for their own names; the ifs are not chained,
        // but at most one can match a given name.
        if (name == "Dojo"){
            bamboo.Deselect();
            dojo.Select();
            midnight.Deselect();
            cave.Deselect();
            volcano.Deselect();
            dojo.button.renderer.material = dojo.down;
            volcano.mouseClicked = false;
            cave.mouseClicked = false;
            midnight.mouseClicked = false;
            bamboo.mouseClicked = false;
        }
        if (name == "Midnight"){
            bamboo.Deselect();
            dojo.Deselect();
            midnight.Select();
            cave.Deselect();
            volcano.Deselect();
            midnight.button.renderer.material = midnight.down;
            volcano.mouseClicked = false;
            cave.mouseClicked = false;
            bamboo.mouseClicked = false;
            dojo.mouseClicked = false;
        }
        if (name == "Cave") {
            bamboo.Deselect();
            dojo.Deselect();
            midnight.Deselect();
            cave.Select();
            volcano.Deselect();
            cave.button.renderer.material = cave.down;
            volcano.mouseClicked = false;
            bamboo.mouseClicked = false;
            midnight.mouseClicked = false;
            dojo.mouseClicked = false;
        }
        if (name == "Volcano") {
            bamboo.Deselect();
            dojo.Deselect();
            midnight.Deselect();
            cave.Deselect();
            volcano.Select();
            volcano.button.renderer.material = volcano.down;
            bamboo.mouseClicked = false;
            cave.mouseClicked = false;
            midnight.mouseClicked = false;
            dojo.mouseClicked = false;
        }
    }
}
