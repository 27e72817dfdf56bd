using UnityEngine;

/// <summary>
/// Grows the texture from a zero-size point at its centre up to its editor-set inset whenever the
/// object is enabled.
/// </summary>
public class GuiPopOutScript : MonoBehaviour {
	Rect ActualSize ; //to store the size it needs to pop out to.
	float xOffset;
	float yOffset;

	bool popOut;

	public float popingSpeed = 10;

	// Use this for initialization
	void Start () {
		ActualSize = guiTexture.pixelInset;
		//here we decide the scaling and position of the popping element
		
		Rect newSize = guiTexture.pixelInset;
		// Centre of the inset, e.g. x 100 and width 50 give 125, so growth spreads outward evenly.
		xOffset = newSize.x + newSize.width / 2; //initial x pos to expand from
		yOffset = newSize.y + newSize.height / 2; //initial y pos to expand from
		
		//set the guitexture to all 0, scaling is set to 0 so will be invisible
		newSize = new Rect(xOffset,yOffset,0,0); 
		guiTexture.pixelInset = newSize;
	}
	
	// Update is called once per frame
	void Update () {
		if (popOut) {
			
			Rect newSize = guiTexture.pixelInset;
			
			//uses Lerp to scale the object from min scale to max scale over time
			newSize.x		= Mathf.Lerp (guiTexture.pixelInset.x, ActualSize.x, Time.deltaTime*popingSpeed);
			newSize.y		= Mathf.Lerp (guiTexture.pixelInset.y, ActualSize.y, Time.deltaTime*popingSpeed);
			newSize.height	= Mathf.Lerp (guiTexture.pixelInset.height, ActualSize.height , Time.deltaTime * popingSpeed);
			newSize.width	= Mathf.Lerp (guiTexture.pixelInset.width, ActualSize.width , Time.deltaTime * popingSpeed);
			
			guiTexture.pixelInset = newSize;
		}
	}
	/// <summary>
	/// OnEnable runs before Start, so popOut is already set when Start collapses the inset.
	/// </summary>
	void OnEnable () {
		popOut = true; //triggers popping
		if (ActualSize.width > 0) { //enabled again after Start: collapse so it pops out anew
			guiTexture.pixelInset = new Rect(xOffset,yOffset,0,0);
		}
	}
}
