/*
 * In portrait or on a square screen, the local scale is replaced by portraitScale; landscape keeps
 * its scale.
 */
using UnityEngine;

public class BBOrientationDimentions : MonoBehaviour
{
    public Vector3 portraitScale;

    void Start()
    {
        if (BBGameScreen.Height() < BBGameScreen.Width())
        {
            return;
        }

        transform.localScale = portraitScale;
    }
}
