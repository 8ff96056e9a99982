/*
 * Serializable enum of four console choices: Left, Right, Play, Back.
 */
using System;

[Serializable]
public enum ConsoleOptions
{
    Left,
    Right,
    Play,
    Back,
}
