/*
 * Serializable enum of horizontal placements; Center is listed last, after Right.
 */
using System;

[Serializable]
public enum PlacementOptionsX
{
    Left,
    Right,
    Center,
}
