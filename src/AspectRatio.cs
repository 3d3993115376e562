using UnityEngine;

public class AspectRatio : MonoBehaviour
{
   void Start()
   {
       //This sections is to help the Camera work on different
       //screen resolutions and kind of work for different devices.
       float targetAspect = 16f/ 9f;
    
       float windowaspect = (float)Screen.width / (float)Screen.height;
    
       // Ratio of the window's aspect to 16:9. Below 1 the window is taller than 16:9 and gets
       // bars top and bottom; at 1 or above it gets bars on the sides.
       float scaleheight = windowaspect / targetAspect;
    
       Camera camera = GetComponent<Camera>();
    
    
       // if scaled height is less than current height
       // add letterbox
       if (scaleheight < 1.0f)
       {
           Rect rect = camera.rect;
        
           rect.width = 1.0f;
           rect.height = scaleheight;
           rect.x = 0;
           // Centres the band vertically. Example: a 4:3 window gives scaleheight 0.75, so y is
           // 0.125.
           rect.y = (1.0f - scaleheight) / 2.0f;
        
           camera.rect = rect;
       }
       else // add pillarbox
       {
           float scalewidth = 1.0f / scaleheight;
        
           Rect rect = camera.rect;
        
           rect.width = scalewidth;
           rect.height = 1.0f;
           // For a 21:9 window, scaleheight is 1.3125 and scalewidth about 0.762, so x is about
           // 0.119.
           rect.x = (1.0f - scalewidth) / 2.0f;
           rect.y = 0;
        
           camera.rect = rect;
       }
   }
}
