/*
 * Serializable enum of three crystal kinds: KeepPowerAfter, OneTimePowered, AlwaysPowerDown.
 */
using System;

[Serializable]
public enum CrystalType
{
    KeepPowerAfter,
    OneTimePowered,
    AlwaysPowerDown,
}
