/*
 * Serializable enum of four sector-select buttons: Left, Right, Select, Return.
 */
using System;

[Serializable]
public enum SectorSelectButtons
{
    Left,
    Right,
    Select,
    Return,
}
