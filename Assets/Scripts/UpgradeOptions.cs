/*
 * Serializable enum of three upgrade choices: GA, CL and Both.
 */
using System;

[Serializable]
public enum UpgradeOptions
{
    GA,
    CL,
    Both,
}
