/*
 * Rescales a GUITexture's pixel inset once, in Awake, from a 1280 by 800 design layout to the
 * current screen, also moving its offset to 0,0. Ordinary textures scale width and height
 * separately, buttons tagged UIBTN scale both by screen width to keep their shape, and a texture
 * with a 0 by 0 inset takes its size from the texture image.
 */
using UnityEngine;

public class GUISizeHandler : MonoBehaviour
{
	
	GUITexture _guiTexture;
	
	private float buildTexPageWidth = 1280;
	private float buildTexPageHeight = 800;

	
	void Awake ()
	{
		
		_guiTexture = GetComponent<GUITexture> ();
		
		// Example on a 1920 by 1080 screen: an inset of 128 by 80 becomes 192 by 108.
		if (_guiTexture != null && gameObject.tag != "UIBTN" && _guiTexture.pixelInset.width != 0) {
			
			GuiTextureSizer (_guiTexture.pixelInset.width, _guiTexture.pixelInset.height);
			
		} else if (_guiTexture != null && gameObject.tag ==
           
           "UIBTN") {
			
			// The same 128 by 80 button on 1920 by 1080 becomes 192 by 120, keeping its 1.6 ratio.
			GuiBTNSizer (_guiTexture.pixelInset.width,
           
               _guiTexture.pixelInset.height);
		} else if (_guiTexture != null) {
			
			// Reached only for a non-button inset of width 0, and acts only if the height is also
			// 0.
			if (_guiTexture.pixelInset.width == 0)
				
				if (_guiTexture.pixelInset.height == 0) {
					
					resizeTexture ();
				}
		}
	}
	
	void GuiTextureSizer (float textureWidth, float textureHeight)
	{
		
		_guiTexture.pixelInset = new Rect (0, 
                                
                                0, 
                                
                                Screen.width * (textureWidth / buildTexPageWidth), 
                                
                                Screen.height * (textureHeight / buildTexPageHeight));
		
	}

	void GuiBTNSizer (float textureWidth, float textureHeight)
	{
		_guiTexture.pixelInset = new Rect (0, 
			                                
			                                0, 
			                                
			                                Screen.width * (textureWidth / buildTexPageWidth), 
			                                
			                                Screen.width * (textureHeight / buildTexPageWidth));
		
	}
	
	void resizeTexture ()
	{
		
		_guiTexture.pixelInset = new Rect (0, 
                                       
                                       0, 
                                      
                                      _guiTexture.texture.width / buildTexPageWidth * Screen.width, 
                                       
                                       _guiTexture.texture.height / buildTexPageHeight * Screen.height);
		

	}
}
