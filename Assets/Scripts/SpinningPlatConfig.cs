/*
 * Holds the spin rate in degrees per second for each axis, 10 around y by default.
 */
using System;
using UnityEngine;

[Serializable]
public class SpinningPlatConfig : MonoBehaviour
{
    public Vector3 spinSpeed = new Vector3(0, 10, 0);
}
