/*
 * Lays out a row of page markers centred on this object and highlights the current one.
 * updateMarker creates markers only while fewer than pageCount exist, repositions the first
 * pageCount, and deactivates the rest. This lets pageCount shrink and grow between calls without
 * destroying markers.
 */
using System.Collections.Generic;
using UnityEngine;

public class BBPageMarkerController : MonoBehaviour
{
    public GameObject markerPrefab;
    public int pageCount = 5;
    /// <summary>
    /// This index is 1-based: the default 4 highlights the fourth marker, and 0 or a value above
    /// pageCount highlights none.
    /// </summary>
    public int markerIndex = 4;
    public float markerSpacing = 20;
    private List<BBPageMarker> markers = new List<BBPageMarker>();
    // Use this for initialization
    void Start()
    {
        updateMarker();
    }

    void OnDrawGizmos()
    {
        Gizmos.color = new Color(0.9f, 0.7f, 0.0f, 0.25f);
        // Draws only in the editor, showing a 500 by 12 box where the row sits.
        Gizmos.DrawCube(transform.position, new Vector3(500, 12, 1.0f));
        Gizmos.color = new Color(1.0f, 0.0f, 1.0f, 0.25f);
        Gizmos.DrawWireCube(transform.position, new Vector3(500, 12, 1.0f));
    }

    public void updateMarker()
    {
        while (markers.Count < pageCount)
        {
            GameObject marker = (GameObject)Instantiate(markerPrefab);
            marker.transform.parent = transform;
            BBPageMarker markerScript = marker.GetComponent(typeof(BBPageMarker)) as BBPageMarker;
            markers.Add(markerScript);
        }

        Vector3 pos = Vector3.zero;
        float spacing = markerSpacing;
        // When the row would be wider than the screen in pixels, the spacing shrinks so the gaps
        // span the width less 10. For example, 30 pages at 20 on a 320-wide screen get 310 / 29 ≈
        // 10.69.
        if (spacing * pageCount > BBGameScreen.Width())
        {
            spacing = (BBGameScreen.Width() - 10.0f) / (pageCount - 1);
            print("space "+spacing+" "+(spacing * pageCount)+" "+BBGameScreen.Width());
        }

        // Starting half the row's span to the left centres it; for example, 5 pages at 20 run from
        // -40 to 40.
        pos.x -= spacing * ((pageCount - 1) / 2f);
        for (int i = 0; i < pageCount; i++)
        {
            markers[i].gameObject.active = true;
            markers[i].gameObject.transform.localPosition = pos;
            pos.x += spacing;

            if (i == (markerIndex - 1))
            {
                markers[i].setIsMarker(true);
            }
            else
            {
                markers[i].setIsMarker(false);
            }
        }

        for (int i = pageCount; i < markers.Count; i++)
        {
            markers[i].gameObject.active = false;
        }
    }
}
