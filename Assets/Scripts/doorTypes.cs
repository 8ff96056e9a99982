/*
 * Serializable enum of two door types: Automatic and Manual.
 */
using System;

[Serializable]
public enum doorTypes
{
    Automatic,
    Manual,
}
