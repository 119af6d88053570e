using UnityEngine;

public class BBDynamicTexture : MonoBehaviour {
public Color color1 = Color.blue;
public Color color2 = Color.red;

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
		// A new texture is made every frame and the old one is never destroyed. Point filtering
		// keeps the two colours as hard halves.
		var t = new Texture2D(2,2, TextureFormat.ARGB32, false);
		t.SetPixel(0,0,color1);
		t.SetPixel(0,1,color1);
		t.SetPixel(1,0,color2);
		t.SetPixel(1,1,color2);
		t.Apply();
		t.filterMode = FilterMode.Point;
		t.wrapMode = TextureWrapMode.Clamp;
		renderer.material.mainTexture = t;
	}
}
