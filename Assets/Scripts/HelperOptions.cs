/*
 * Serializable enum of three lower-case helper options: move, collider, power.
 */
using System;

[Serializable]
public enum HelperOptions
{
    move,
    collider,
    power,
}
