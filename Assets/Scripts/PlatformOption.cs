/*
 * Serializable enum of three platform modes: BackAndForth, OneWay and OneShot.
 */
using System;

[Serializable]
public enum PlatformOption
{
    BackAndForth,
    OneWay,
    OneShot,
}
