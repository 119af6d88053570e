using UnityEngine;

public class BBDynamicTexture : MonoBehaviour {
public Color color1 = Color.blue;
public Color color2 = Color.red;
Texture2D diceTexture;

	// Use this for initialization
	void Start () {
		changeDiceColor(color1, color2);
	}
	
	// Update is called once per frame
	void Update () {
		changeDiceColor(color1, color2);
		transform.Rotate(Vector3.one*(25*Time.deltaTime));
	}
	
	void changeDiceColor(Color color1, Color color2)
	{
		// One texture is made and its pixels are set again each frame. Point filtering keeps the
		// two colours as hard halves.
		if(diceTexture == null) {
			diceTexture = new Texture2D(2,2, TextureFormat.ARGB32, false);
		}
		diceTexture.SetPixel(0,0,color1);
		diceTexture.SetPixel(0,1,color1);
		diceTexture.SetPixel(1,0,color2);
		diceTexture.SetPixel(1,1,color2);
		diceTexture.Apply();
		diceTexture.filterMode = FilterMode.Point;
		diceTexture.wrapMode = TextureWrapMode.Clamp;
		renderer.material.mainTexture = diceTexture;
	}
}
