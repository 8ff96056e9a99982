/*
 * Serializable enum of None plus four corner options.
 */
using System;

[Serializable]
public enum SpecialOptions
{
    None,
    TopLeft,
    TopRight,
    BottomLeft,
    BottomRight,
}
