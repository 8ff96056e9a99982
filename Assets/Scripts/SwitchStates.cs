/*
 * Serializable enum of two switch states, with On as value 0.
 */
using System;

[Serializable]
public enum SwitchStates
{
    On,
    Off,
}
