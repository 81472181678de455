/*
 * Resets a dice throw when its GUI element is tapped or clicked. Objects tagged Finish are
 * destroyed, and the InstantD coroutine spawns Cnt copies of the Dice prefab one after another. A
 * tap also asks the object named Main Camera to turn shaking off. InstantD turns it back on after
 * its last spawn, so any ToggleShakeAllow receiver there stays off until the drop finishes.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class InitDices : MonoBehaviour
{
    public int Cnt;
    public GameObject Dice;

    /// <summary>
    /// Each touch that begins inside this object's GUI texture restarts the drop, so two such
    /// touches in one frame restart it twice.
    /// </summary>
    public virtual void Update()
    {
        Touch[] touches = Input.touches;
        int index = 0;
        while (index < touches.Length)
        {
            Touch touch = touches[index];
            if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
            {
                // Shaking is turned off for the reset; InstantD turns it back on once every die is
                // spawned.
                GameObject.Find("Main Camera").SendMessage("ToggleShakeAllow", false, SendMessageOptions.DontRequireReceiver);
                // Stopping first ends a drop still in progress. StartCoroutine runs InstantD up to
                // its first yield at once, so the first new die appears in this same call, after
                // DestroyD has already collected its list.
                StopAllCoroutines();
                this.DestroyD();
                StartCoroutine(this.InstantD());
            }
            ++index;
        }
    }

    public virtual void OnMouseEnter()
    {
        // Hovering widens the inset to 60 pixels, and OnMouseExit restores it to 50.
        Rect inset = guiTexture.pixelInset;
        float num = (float) 60;
        inset.width = num;
        Rect rect3 = guiTexture.pixelInset = inset;
        Rect rect4 = guiTexture.pixelInset;
        float num2 = (float) 60;
        rect4.width = num2;
        Rect rect5 = guiTexture.pixelInset = rect4;
    }

    public virtual void OnMouseExit()
    {
        Rect inset = guiTexture.pixelInset;
        float num = (float) 50;
        inset.width = num;
        Rect rect3 = guiTexture.pixelInset = inset;
        Rect rect4 = guiTexture.pixelInset;
        float num2 = (float) 50;
        rect4.width = num2;
        Rect rect5 = guiTexture.pixelInset = rect4;
    }

    public virtual void OnMouseDown()
    {
        StopAllCoroutines();
        this.DestroyD();
        StartCoroutine(this.InstantD());
    }

    /// <summary>
    /// Spawns Cnt dice 0.1 s apart at one fixed point; staggering keeps them from overlapping at
    /// spawn. Cnt of zero or less spawns none. A new press stops the drop still running.
    /// </summary>
    public virtual IEnumerator InstantD()
    {
        // With Cnt of 3, dice spawn at 0, 0.1 and 0.2 s, and shaking is re-enabled after one more
        // 0.1 s wait.
        int c = 1;
        Vector3 pos = new Vector3(15, 56.30719f, -14);
        while (c <= Cnt)
        {
            Instantiate(Dice, pos, transform.rotation);
            yield return new WaitForSeconds(0.1f);
            c++;
        }
        GameObject.Find("Main Camera").SendMessage("ToggleShakeAllow", true, SendMessageOptions.DontRequireReceiver);
    }

    public virtual void DestroyD()
    {
        GameObject[] gameObjectsWithTag = GameObject.FindGameObjectsWithTag("Finish");
        int index = 0;
        while (index < gameObjectsWithTag.Length)
        {
            GameObject gameObject = gameObjectsWithTag[index];
            Destroy(gameObject);
            ++index;
        }
    }

    public virtual void Main()
    {
    }
}
