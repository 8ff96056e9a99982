/*
 * Serializable enum of five vertical slots, First through Fifth.
 */
using System;

[Serializable]
public enum yAlignmentOptions
{
    First,
    Second,
    Third,
    Forth,
    Fifth,
}
