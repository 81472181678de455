/*
 * Opens the address held in StrX when a touch begins inside this object's GUI texture or when it
 * is clicked; each qualifying touch opens it again.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class OpenUrlSt : MonoBehaviour
{
    public string StrX;

    public OpenUrlSt()
    {
        StrX = string.Empty;
    }

    public virtual void Update()
    {
        Touch[] touches = Input.touches;
        int index = 0;
        while (index < touches.Length)
        {
            Touch touch = touches[index];
            if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
            {
                Application.OpenURL(StrX);
            }
            ++index;
        }
    }

    public virtual void OnMouseDown()
    {
        Application.OpenURL(StrX);
    }

    public virtual void Main()
    {
    }
}
