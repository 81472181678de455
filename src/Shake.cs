/*
 * Pushes every Respawn-tagged rigidbody along y and z, with vibration and a sound, when the
 * device's acceleration exceeds 2 g. This happens unless ShakeAllow has been turned off through
 * ToggleShakeAllow, which InitDices sends as a message.
 */
using System;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class Shake : MonoBehaviour
{
    public float power1;
    public AudioClip myClip;
    public bool ShakeAllow;

    public Shake()
    {
        power1 = 100f;
        ShakeAllow = true;
    }

    public virtual void Update()
    {
        Vector3 tilt = Vector3.zero;
        tilt.x = -Input.acceleration.y;
        tilt.z = Input.acceleration.x;
        if (!(tilt.sqrMagnitude <= 1))
        {
            tilt.Normalize();
        }
        tilt = tilt * Time.deltaTime;
        float speed = Input.acceleration.magnitude;
        // The test runs every frame, so a shake lasting several frames pushes repeatedly. Force
        // grows with the reading: a magnitude of 3 with power1 at 100 gives 600 on y and z.
        if (!(speed <= 2) && ShakeAllow)
        {
            GameObject[] gameObjectsWithTag = GameObject.FindGameObjectsWithTag("Respawn");
            Handheld.Vibrate();
            audio.PlayOneShot(myClip);
            int index = 0;
            GameObject[] gameObjectArray = gameObjectsWithTag;
            while (index < gameObjectArray.Length)
            {
                GameObject gameObject = gameObjectArray[index];
                if (ShakeAllow)
                {
                    gameObject.rigidbody.AddForce(new Vector3(0, Mathf.Abs(2) * speed * power1, Mathf.Abs(2) * speed * power1));
                    gameObject.rigidbody.AddTorque(new Vector3(5500, 100, 5500));
                }
                ++index;
            }
        }
    }

    public virtual void ToggleShakeAllow(bool valueX)
    {
        ShakeAllow = valueX;
    }

    public virtual void Main()
    {
    }
}
