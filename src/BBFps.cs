using UnityEngine;

public class BBFps : MonoBehaviour {
public float updateInterval = 0.5f;
public TextMesh textMesh;

public string version = "x";

float accum   = 0; // FPS accumulated over the interval
int   frames  = 0; // Frames drawn over the interval
float timeleft; // Left time for current interval

float currentFPS = 60f;

// Use this for initialization
void Start()
{
	if( textMesh == null )
	{
		print("FramesPerSecond needs a GUIText component!");
	}
	timeleft = updateInterval;  
}

// Update is called once per frame
void Update()
{
	timeleft -= Time.deltaTime;
	// Adds the per-frame rate scaled by timeScale.
	accum += Time.timeScale/Time.deltaTime;
	++frames;
	
	// Interval ended - update GUI text and start new interval
	if( timeleft <= 0.0 )
	{
		// display two fractional digits (f2 format)
		currentFPS = accum/frames;
		// If textMesh was not assigned, the warning above was printed and this line throws.
		textMesh.text = version + ":" + currentFPS.ToString("f2");
		timeleft = updateInterval;
		accum = 0.0F;
		frames = 0;
	}
}
}
