/*
 * Serializable enum of five spawn points: Spawn, then First through Forth.
 */
using System;

[Serializable]
public enum Spawns
{
    Spawn,
    First,
    Second,
    Third,
    Forth,
}
