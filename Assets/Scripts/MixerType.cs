/*
 * Serializable enum of two mixer kinds: Music and SFX.
 */
using System;

[Serializable]
public enum MixerType
{
    Music,
    SFX,
}
