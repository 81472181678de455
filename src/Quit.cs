/*
 * Exits the application one second after a tap on this object's GUI text or a click, first
 * replacing that text with a farewell.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class Quit : MonoBehaviour
{
    public virtual void Update()
    {
        Touch[] touches = Input.touches;
        int index = 0;
        while (index < touches.Length)
        {
            Touch touch = touches[index];
            if (touch.phase == TouchPhase.Began && guiText.HitTest(touch.position))
            {
                StartCoroutine(FQuit());
            }
            ++index;
        }
    }

    public virtual void OnMouseDown()
    {
        StartCoroutine(FQuit());
    }

    /// <summary>
    /// Every press starts its own FQuit, so repeated presses only rewrite the same text before
    /// Application.Quit.
    /// </summary>
    public virtual IEnumerator FQuit()
    {
        guiText.text = "B y e !";
        yield return new WaitForSeconds((float) 1);
        Application.Quit();
    }

    public virtual void Main()
    {
    }
}
