/*
 * Holds this object still each frame once carControlls.TheifDied is set.
 */
using UnityEngine;

public class KillingThief : MonoBehaviour
{
    private Vector3 temForward;

    void Update()
    {
        if (carControlls.TheifDied)
        {
            rigidbody.velocity = Vector3.zero;
        }


    }
}
