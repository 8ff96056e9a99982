/*
 * Serializable enum of two power states, with Off as value 0.
 */
using System;

[Serializable]
public enum PowerIs
{
    Off,
    On,
}
