/*
 * Serializable enum whose only value is Back.
 */
using System;

[Serializable]
public enum OptionsMenuOptions
{
    Back,
}
