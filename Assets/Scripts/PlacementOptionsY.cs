/*
 * Serializable enum of five placements: three ordinals and two bottom corners.
 */
using System;

[Serializable]
public enum PlacementOptionsY
{
    First,
    Second,
    Third,
    BottomLeft,
    BottomRight,
}
