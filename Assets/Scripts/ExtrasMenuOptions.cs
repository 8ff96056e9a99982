/*
 * Serializable enum of five extras-menu choices, three of them separate back entries.
 */
using System;

[Serializable]
public enum ExtrasMenuOptions
{
    Cheats,
    Credits,
    Back,
    CheatsBack,
    MediaBack,
}
