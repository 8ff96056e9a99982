/*
 * Serializable enum of five ordinal values, First through Fifth.
 */
using System;

[Serializable]
public enum Lives
{
    First,
    Second,
    Third,
    Fourth,
    Fifth,
}
