/*
 * Serializable enum of four main-menu choices, Start through Exit.
 */
using System;

[Serializable]
public enum MainMenuOptions
{
    Start,
    Options,
    Extras,
    Exit,
}
