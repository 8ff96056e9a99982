/*
 * Serializable enum of horizontal alignments, with Center between Left and Right.
 */
using System;

[Serializable]
public enum xAlignmentOptions
{
    Left,
    Center,
    Right,
}
