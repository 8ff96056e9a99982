/*
 * Serializable enum of three lock types: None, Power and AccessKey.
 */
using System;

[Serializable]
public enum lockTypes
{
    None,
    Power,
    AccessKey,
}
