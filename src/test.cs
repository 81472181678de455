/*
 * Sets global time to run 3.1 times faster at start, which speeds physics for the whole scene. On
 * a click it pushes all Respawn-tagged rigidbodies the way Shake does, using a fixed speed of 2.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class test : MonoBehaviour
{
    public float power1;
    public AudioClip myClip;

    public test()
    {
        power1 = 100;
    }

    public virtual void Start()
    {
        Time.timeScale = 3.1f;
    }

    public virtual void OnMouseDown()
    {
        float speed = 2;
        GameObject[] gameObjectsWithTag = GameObject.FindGameObjectsWithTag("Respawn");
        Handheld.Vibrate();
        audio.PlayOneShot(myClip);
        int index = 0;
        GameObject[] gameObjectArray = gameObjectsWithTag;
        while (index < gameObjectArray.Length)
        {
            GameObject gameObject = gameObjectArray[index];
            // With power1 at 100, each push is 400 on y and z.
            gameObject.rigidbody.AddForce(new Vector3(0, Mathf.Abs(2) * speed * power1, Mathf.Abs(2) * speed * power1));
            gameObject.rigidbody.AddTorque(new Vector3(5500, 100, 5500));
            ++index;
        }
    }

    public virtual void Main()
    {
    }
}
