/*
 * Serializable enum of three GUI sizes: Small, Medium and Large.
 */
using System;

[Serializable]
public enum GUISizes
{
    Small,
    Medium,
    Large,
}
